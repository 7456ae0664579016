using System.Collections.Generic;

namespace TelriVex.Models
{
    /// <summary>
    /// A heat zone: temperature and humidity inputs, heating and cooling outputs, extra outputs
    /// and sensors as index lists, and the trigger actions configured for it.
    /// </summary>
    public class HeatCtrl
    {
        public int cloudId { get; set; }
        public string name { get; set; }
        public int tempInput { get; set; }
        public int humidInput { get; set; }
        public int tempOutput { get; set; }
        public int coolOutput { get; set; }
        public int timedOnOutput { get; set; }
        public int type { get; set; }
        public int regMode { get; set; }
        public List<int> extraOutput { get; set; }
        public List<int> extraTempSens { get; set; }
        public List<TriggerEventCnf> triggerEventCfg { get; set; }

        public HeatCtrl()
        {
            extraOutput = new List<int>();
            extraTempSens = new List<int>();
            triggerEventCfg = new List<TriggerEventCnf>();
        }
    }
}
