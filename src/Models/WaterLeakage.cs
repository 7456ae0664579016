using TelriVex.Cloud;

namespace TelriVex.Models
{
    /// <summary>
    /// Class which describes a WaterLeakage detector
    /// </summary>
    public class WaterLeakage
    {
        /// <summary>
        /// True if the waterleakage should be deleted
        /// </summary>
        public bool Delete { get; set; }
        /// <summary>
        /// The configuration of the temperature sensor on the water leakage detectors
        /// </summary>
        public TempSens5Item Temperature { get; set; }
        /// <summary>
        /// The configuration of the waterleakage detector on cloud
        /// </summary>
        public CloudWaterLeakage cloudWaterLeakage { get; set; }
    }
}
