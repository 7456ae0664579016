using System.Collections.Generic;

namespace TelriVex.Model.Authorization.DTO
{
    /// <summary>
    /// A change to the user account UserId: ServiceIds replaces the services it has access to.
    /// </summary>
    public class UserEditDTO
    {
        public int UserId { get; set; }
        public List<ScServiceDTO> ServiceIds { get; set; }
    }
}
