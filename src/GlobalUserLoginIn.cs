namespace TelriVex
{
    /// <summary>
    /// The user logged in to the cloud. TokenId stays "" until a login, and the cloud calls then
    /// send an empty or token-less key.
    /// </summary>
    public static class GlobalUserLoginIn
    {
        public static string userName { get; set; } = "";
        public static string TokenId { get; set; } = "";
        public static string[] Roles { get; set; } = new string[0];
    }
}
