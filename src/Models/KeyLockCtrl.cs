using System.Collections.Generic;
using TelriVex.Cloud;

namespace TelriVex.Models
{
    /// <summary>
    /// A door lock: its cloud configuration and the trigger actions configured for it.
    /// </summary>
    public class KeyLockCtrl
    {
        public CloudKeyLockCtrl cloudKeyLockCtrl { get; set; }
        public List<TriggerEventCnf> triggerEventCfg { get; set; }

        public KeyLockCtrl()
        {
            triggerEventCfg = new List<TriggerEventCnf>();
        }
    }
}
