/*
 * Ventilation unit record with index, cloud id, name, type, address and its trigger
 * configurations.
 */
using System.Collections.Generic;

namespace TelriVex.Models
{
    public class Ventilation
    {
        public int idx { get; set; }
        public int cloudId { get; set; }
        public string name { get; set; }
        public int type { get; set; }
        public int address { get; set; }
        public List<TriggerEventCnf> triggerEventCfg { get; set; }

        /// <summary>
        /// The list starts empty, so callers can add configurations without a null check.
        /// </summary>
        public Ventilation()
        {
            this.triggerEventCfg = new List<TriggerEventCnf>();
        }
    }
}
