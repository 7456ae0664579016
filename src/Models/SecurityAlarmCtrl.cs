using System.Collections.Generic;

namespace TelriVex.Models
{
    /// <summary>
    /// A security alarm zone: its output, the arm delay in seconds and the trigger actions
    /// configured for it.
    /// </summary>
    public class SecurityAlarmCtrl
    {
        public int cloudId { get; set; }
        public string name { get; set; }
        public int output { get; set; }
        public int DelayTime { get; set; }
        public List<TriggerEventCnf> triggerEventCfg { get; set; }

        public SecurityAlarmCtrl()
        {
            triggerEventCfg = new List<TriggerEventCnf>();
        }
    }
}
