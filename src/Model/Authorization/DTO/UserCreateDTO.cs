using System.Collections.Generic;

namespace TelriVex.Model.Authorization.DTO
{
    /// <summary>
    /// A new user account and the services it has access to. CountryCode is the dial code (e.g.
    /// "+45"), PhoneNumber the number within that country.
    /// </summary>
    public class UserCreateDTO
    {
        public List<ScServiceDTO> ServiceIds { get; set; }
        public string CountryCode { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        public string Username { get; set; }
        public string Fullname { get; set; }
        public string Password { get; set; }
        public UserStates State { get; set; }
    }
}
