/*
 * Plain account record with user name, display name, cell phone, email and password strings.
 */
namespace TelriVex.Models
{
    public class User
    {
        public string userName { get; set; }
        public string name { get; set; }
        public string cellPhone { get; set; }
        public string eMail { get; set; }
        public string password { get; set; }
    }
}
