using System.Collections.Generic;

namespace TelriVex.Model.Authorization.DTO
{
    /// <summary>
    /// A user account as the account service returns it.
    /// </summary>
    public class UserDTO
    {
        public int UserId { get; set; }
        public string Username { get; set; }
        public List<ScServiceDTO> ServiceIds { get; set; }
    }
}
