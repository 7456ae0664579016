namespace TelriVex.Model.Authorization
{
    /// <summary>
    /// The language of a text the account service sends, e.g. of a rule violation.
    /// </summary>
    public enum Languages
    {
        EN
    }
}
