using System.Collections.Generic;

namespace TelriVex.Models
{
    /// <summary>
    /// The EnOcean device types the wizard offers, in the order of the EnOcean page's type combo
    /// box, and their names.
    /// </summary>
    public static class EnoceanDefs
    {
        /// <summary>
        /// Every type code, 1 to 20 without 16. The type combo box lists them in this order, so
        /// the positions of the paired (Smart Ack) types 11 and 18 are 10 and 16.
        /// </summary>
        public static readonly List<int> EnoceanTypesAll = new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 17, 18, 19, 20 };

        private static readonly Dictionary<int, string> typeNames = new Dictionary<int, string>
        {
            { 1, "Temperature sensor" },
            { 2, "Temperature and humidity sensor" },
            { 3, "Wall thermostat" },
            { 4, "Switch, 4 buttons" },
            { 5, "Relay" },
            { 6, "Window relay" },
            { 7, "Humidity sensor" },
            { 8, "Temperature sensor, big display" },
            { 9, "Kiessling contactor C1" },
            { 10, "Light sensor" },
            { 11, "Smart Ack device" },
            { 12, "Kiessling contactor C2" },
            { 13, "Humidity, temperature and light sensor" },
            { 14, "Multiple output relay" },
            { 15, "Temperature, humidity and light sensor" },
            { 17, "Wall thermostat 2" },
            { 18, "Binary relay" },
            { 19, "Temperature and humidity sensor 2" },
            { 20, "CO2 sensor" }
        };

        /// <summary>
        /// The name of a type code; "Unknown" for a code the wizard does not offer.
        /// </summary>
        public static string typeString(int type)
        {
            return typeNames.TryGetValue(type, out string name) ? name : "Unknown";
        }

        /// <summary>
        /// The type code at a position of the type combo box.
        /// </summary>
        public static int idxToType(int idx)
        {
            return EnoceanTypesAll[idx];
        }
    }
}
