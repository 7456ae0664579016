namespace TelriVex.Models
{
    /// <summary>
    /// An EnOcean relay output at a raw index of the controller.
    /// </summary>
    public class EnOceanRelay
    {
        public int id { get; set; }
        public int idx { get; set; }
        public string name { get; set; }
    }
}
