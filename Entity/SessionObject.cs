namespace Entity
{
    /// <summary>The signed-in staff profile.</summary>
    public class SessionObject : Profile
    {
    }
}
