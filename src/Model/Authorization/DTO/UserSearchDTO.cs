namespace TelriVex.Model.Authorization.DTO
{
    /// <summary>
    /// Finds the user accounts whose user name contains Username.
    /// </summary>
    public class UserSearchDTO
    {
        public string Username { get; set; }
    }
}
