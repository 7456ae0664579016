using System.Collections.Generic;
using TelriVex.Cloud;

namespace TelriVex.Models
{
    /// <summary>
    /// A solar surplus controller: the power meter it reads, the power it may buy from the grid
    /// (W), its loads and the trigger actions configured for it.
    /// </summary>
    public class SurplusCtrl
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public float AllowedPurchase { get; set; }
        public SurplusCtrlType Type { get; set; }
        public string Config { get; set; }
        public PowerMeter PowerMeter { get; set; }
        public List<CloudSurplusLoad> SurplusLoads { get; set; }
        public List<TriggerEventCnf> TriggerEventCnf { get; set; }

        public SurplusCtrl()
        {
            SurplusLoads = new List<CloudSurplusLoad>();
            TriggerEventCnf = new List<TriggerEventCnf>();
        }
    }
}
