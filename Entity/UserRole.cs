namespace Entity
{
    /// <summary>A row of table user_roles.</summary>
    public class UserRole
    {
        public int roleID { get; set; }
        public string roleName { get; set; }
        public bool isActive { get; set; }
    }
}
