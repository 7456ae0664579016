using System.Collections.Generic;

namespace TelriVex.Models
{
    /// <summary>
    /// A stage component (generic, door or window contact) and the trigger actions configured for
    /// it.
    /// </summary>
    public class StageComponent
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public List<TriggerEventCnf> TriggerEventCfg { get; set; }

        public StageComponent()
        {
            TriggerEventCfg = new List<TriggerEventCnf>();
        }
    }
}
