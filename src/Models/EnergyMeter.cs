namespace TelriVex.Models
{
    /// <summary>
    /// A heat (energy) meter, read on the bus by its serial number.
    /// </summary>
    public class EnergyMeter
    {
        public int cloudId { get; set; }
        public string name { get; set; }
        public int type { get; set; }
        public uint serial { get; set; }
    }
}
