namespace TelriVex.Model.Authorization
{
    /// <summary>
    /// The services a user can be given access to; the account service knows each by its name in
    /// lower case (ScServiceDTO.ServiceId).
    /// </summary>
    public enum ZenvaZaRoles
    {
        ValmeRa
    }
}
