namespace Entity
{
    /// <summary>A profile as the facades read and write it.</summary>
    public class User : Profile
    {
    }
}
