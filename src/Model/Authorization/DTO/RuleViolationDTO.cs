namespace TelriVex.Model.Authorization.DTO
{
    /// <summary>
    /// Why the account service refused a request (e.g. a user name already taken), in one language.
    /// </summary>
    public class RuleViolationDTO
    {
        public Languages Language { get; set; }
        public string HumanReadable { get; set; }
    }
}
