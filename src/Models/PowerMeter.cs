using TelriVex.Cloud;

namespace TelriVex.Models
{
    /// <summary>
    /// A power meter of the installation: a pulse meter on an input, an RS485 meter at an
    /// address, or the meter of a car charger or power inverter.
    /// </summary>
    public class PowerMeter
    {
        public int cloudId { get; set; }
        public string name { get; set; }
        public int type { get; set; }
        public int adr { get; set; }
        public int input { get; set; }
        public double pulseScale { get; set; }
        public int cnf1 { get; set; }
        public CloudRS485 RS485 { get; set; }
        public CarCharger carCharger { get; set; }
        public CloudPowerInverter powerInverter { get; set; }

        /// <summary>
        /// The power meter lists are combo boxes that show each item's ToString, so this is the
        /// meter's name.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }
}
