namespace Entity
{
    /// <summary>A buyer's or seller's profile.</summary>
    public class Client : Profile
    {
    }
}
