namespace TelriVex.Models
{
    /// <summary>
    /// An EnOcean device: its radio id (enoId), its index in the controller (idx), its type code
    /// (see EnOceanType) and its configuration number.
    /// </summary>
    public class EnOceanDevices
    {
        public int id { get; set; }
        public int enoId { get; set; }
        public int idx { get; set; }
        public int cnf { get; set; }
        public int type { get; set; }
        public string name { get; set; }
    }
}
