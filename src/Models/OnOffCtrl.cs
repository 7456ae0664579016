using System.Collections.Generic;

namespace TelriVex.Models
{
    /// <summary>
    /// An on/off control of one or two outputs, with an optional condition and the trigger
    /// actions configured for it.
    /// </summary>
    public class OnOffCtrl
    {
        public int cloudId { get; set; }
        public string name { get; set; }
        public int output1 { get; set; }
        public int output2 { get; set; }
        public uint unitAdr { get; set; }
        public int type { get; set; }
        public int timeAutoOff { get; set; }
        public float conditionLimit { get; set; }
        public int conditionSelection { get; set; }
        public int conditionSelectionIdx { get; set; }
        public int conditionDirection { get; set; }
        public List<TriggerEventCnf> triggerEventCfg { get; set; }

        public OnOffCtrl()
        {
            triggerEventCfg = new List<TriggerEventCnf>();
        }
    }
}
