/*
 * Settings for a group of power inverters behind a main meter. It holds export, import and export
 * price limits, each paired with its own enabled flag.
 */
using TelriVex.Cloud;
using System.Collections.Generic;

namespace TelriVex.Models
{
    public class VirtualPowerPlant
    {
        public int Id { get; set; }
        public PowerMeter MainPowerMeter { get; set; }
        public List<CloudPowerInverter> PowerInverters { get; set; }
        public int ExportLimit { get; set; }
        public bool ExportLimitEnabled { get; set; }
        public int ImportLimit { get; set; }
        public bool ImportLimitEnabled { get; set; }
        public int ExportPriceLimit { get; set; }
        public bool ExportPriceLimitEnabled { get; set; }
        public int ActivePowerSetting { get; set; } = -1; // No Power Grid Setting

        /// <summary>
        /// PowerInverters starts as an empty list, while MainPowerMeter stays null until assigned.
        /// </summary>
        public VirtualPowerPlant()
        {
            PowerInverters = new List<CloudPowerInverter>();
        }
    }
}
