using System.Collections.Generic;

namespace TelriVex.Model.Authorization.DTO
{
    /// <summary>
    /// The account service's answer: Success with Data, or the rule violations that refused the
    /// request (a text may come in several languages).
    /// </summary>
    public class ResultDTO<T>
    {
        public bool Success { get; set; }
        public T Data { get; set; }
        public List<RuleViolationDTO> RuleViolation { get; set; }
    }
}
