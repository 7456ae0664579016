namespace TelriVex.Model.Authorization
{
    /// <summary>
    /// The state a user account is created in at the account service.
    /// </summary>
    public enum UserStates
    {
        Active
    }
}
