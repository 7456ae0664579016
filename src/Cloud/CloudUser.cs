namespace TelriVex.Cloud
{
    /// <summary>
    /// The user a login answers with: the plain user name, the session token, the roles and the
    /// user's installation.
    /// </summary>
    public class CloudUser
    {
        public string UserName { get; set; }
        public string TokenId { get; set; }
        public string[] Roles { get; set; }
        public int InstallationId { get; set; }
    }
}
