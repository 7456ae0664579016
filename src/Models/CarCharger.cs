/*
 * Describes a charger by id, name, device type, address, identifier and power-meter id; a second
 * class groups a current limit, two timing values, a cloud installation, two power meters and a
 * functions value.
 */
using System.Security.Cryptography;
using System.Windows.Forms;

namespace TelriVex.Models
{
    public class CarCharger
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public CarChargerDevTypes.CarChargerDevType Type { get; set; }
        public int Address { get; set; }
        public string Identifier { get; set; }
        public int PowerMeterId { get; set; }

        /// <summary>
        /// Lets list controls such as ComboBox show the charger by Name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    public class CarChargerCommon
    {
        public int Id { get; set; }
        public float CurrentMax { get; set; }
        public int TimePreventStart { get; set; }
        public int TimePreventStop { get; set; }
        public Cloud.CloudInstallation Installation { get; set; }
        public PowerMeter PowerSun { get; set; }
        public PowerMeter PowerTotal { get; set; }
        public int Functions { get; set; }
    }
}
