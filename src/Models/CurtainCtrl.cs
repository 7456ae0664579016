using System.Collections.Generic;
using TelriVex.Cloud;

namespace TelriVex.Models
{
    /// <summary>
    /// A curtain or blind control: its cloud configuration and the trigger actions configured for
    /// it.
    /// </summary>
    public class CurtainCtrl
    {
        public CloudCurtainCtrl cloudCurtainCtrl { get; set; }
        public List<TriggerEventCnf> triggerEventCfg { get; set; }

        public CurtainCtrl()
        {
            triggerEventCfg = new List<TriggerEventCnf>();
        }
    }
}
