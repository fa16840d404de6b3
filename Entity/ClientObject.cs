namespace Entity
{
    /// <summary>The signed-in buyer or seller.</summary>
    public class ClientObject : Profile
    {
    }
}
