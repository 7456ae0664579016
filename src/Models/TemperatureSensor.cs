namespace TelriVex.Models
{
    /// <summary>
    /// A temperature sensor that a control can read, by index.
    /// </summary>
    public class TemperatureSensor
    {
        public int idx { get; set; }
        public string name { get; set; }
        public string nameLong { get; set; }
    }
}
