namespace TelriVex.Models
{
    /// <summary>
    /// A heat pump; idx is its brand type, address its bus address.
    /// </summary>
    public class HeatPump
    {
        public int idx { get; set; }
        public int cloudId { get; set; }
        public string name { get; set; }
        public int address { get; set; }
    }
}
