using System;
using System.Collections.Generic;

namespace TelriVex.Cloud
{
    /// <summary>
    /// The installation's controller (SC.CC.01 or SC.CC.03 by Type) and its MAC address.
    /// </summary>
    public class CloudSccG120
    {
        public int Id { get; set; }
        public string MacAddress { get; set; }
        public int Type { get; set; }
        public CloudDevice Device { get; set; }
    }

    /// <summary>
    /// The controller's configuration: the number of SC.IM.01 boards and the RS485 setting
    /// (null when none is set).
    /// </summary>
    public class CloudSccCnf
    {
        public int Id { get; set; }
        public CloudSccG120 scc { get; set; }
        public int Hc5mrCnt { get; set; }
        public string Rs485Config { get; set; }
    }

    /// <summary>
    /// An I/O module on the controller's bus. Type is a CloudSccIoModuleType code, Index its
    /// 1-based slot, which places its channels at 10000 + (Index - 1) * 100.
    /// </summary>
    public class CloudSccIoModules
    {
        public int Id { get; set; }
        public int Type { get; set; }
        public int Index { get; set; }
        public string Name { get; set; }
        public int Address { get; set; }
        public int Cnf1 { get; set; }
        public int Cnf2 { get; set; }
        public List<CloudSccIOList> SccIOList { get; set; }
        public CloudSccG120 SccG120 { get; set; }

        /// <summary>
        /// The copy gets its own channel list, so renaming a channel of one leaves the other as it
        /// was; the controller stays shared.
        /// </summary>
        public CloudSccIoModules Clone()
        {
            CloudSccIoModules other = (CloudSccIoModules)MemberwiseClone();
            other.SccIOList = SccIOList?.ConvertAll(c => new CloudSccIOList { Id = c.Id, Index = c.Index, Name = c.Name, Type = c.Type, LastChanged = c.LastChanged });
            return other;
        }
    }

    /// <summary>
    /// One channel of an I/O module: Type 0 is an output, 1 an input. Id -1 marks a channel not
    /// stored yet.
    /// </summary>
    public class CloudSccIOList
    {
        public int Id { get; set; }
        public int Index { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public DateTime LastChanged { get; set; }
    }

    /// <summary>
    /// I/O module type codes, as the module panel maps them (3 is RESI 2RTD).
    /// </summary>
    public enum CloudSccIoModuleType
    {
        SC_RM_01 = 1,
        SC_SS_01 = 2,
        SC_GC_01 = 4,
        LCF02 = 5,
        MCMRAOP4 = 6,
        SC_HM_01 = 7,
        WWF06INC = 8,
        AERMEC_VMF = 9
    }

    /// <summary>
    /// An EnOcean device configured on the controller.
    /// </summary>
    public class EnoceanScc
    {
        public int cnf { get; set; }
        public int enoceanId { get; set; }
        public int idx { get; set; }
        public string Name { get; set; }
        public int type { get; set; }
        public CloudSccG120 scc { get; set; }
    }

    /// <summary>
    /// An EnOcean device as the cloud holds it, with its Id.
    /// </summary>
    public class CloudEnoceanScc : EnoceanScc
    {
        public int Id { get; set; }
    }

    public class CloudEnOceanRelay
    {
        public int Id { get; set; }
        public int idx { get; set; }
        public string Name { get; set; }
    }
}
