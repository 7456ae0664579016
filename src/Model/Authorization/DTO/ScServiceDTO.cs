using System.Collections.Generic;

namespace TelriVex.Model.Authorization.DTO
{
    /// <summary>
    /// A user's access to one service: ServiceId names the service (e.g. "valmera"), Identifier the
    /// installation, Role the access given.
    /// </summary>
    public class ScServiceDTO
    {
        public string ServiceId { get; set; }
        public string Identifier { get; set; }
        public int Role { get; set; }
        public List<ParameterDTO> Parameters { get; set; }
    }
}
