using System.Collections.Generic;
using System.Linq;
using TelriVex.Models;
using TelriVex.GuiComponents;
using TelriVex.Cloud;

namespace TelriVex
{
    /// <summary>
    /// Builds and searches a tree of the humidity sensors in one ValmeRaSystem, with the indexes
    /// of ValmeRaSystem.GetHumiditySensors: EnOcean 1000 + idx, ZigBee 2000000 + idx * 100 and
    /// I/O modules 10000 + (Index - 1) * 100.
    /// </summary>
    public class HumiditySensHnd
    {
        private ValmeRaSystem chSys;
        public HumiditySensHnd(ValmeRaSystem sys)
        {
            this.chSys = sys;
        }

        public List<TempSensNode> GetSensors()
        {
            return new List<TempSensNode> { GetEnOceans(), GetZigBees(), Get_SC_SM_02() };
        }

        /// <summary>
        /// The long name of the sensor at idx, or "Custom" for an index not in the tree. The tree
        /// is built from the system as it is now.
        /// </summary>
        public string GetSensName(int idx)
        {
            foreach (TempSensNode node in GetSensors())
            {
                string ret = FindSensName(node, idx);
                if (ret != null)
                    return ret;
            }
            return "Custom";
        }

        private string FindSensName(TempSensNode tn, int idx)
        {
            if (tn.child.Count == 0)
                return tn.idx == idx ? tn.nameLong : null;

            foreach (TempSensNode child in tn.child)
            {
                string ret = FindSensName(child, idx);
                if (ret != null)
                    return ret;
            }
            return null;
        }

        private TempSensNode GetEnOceans()
        {
            TempSensNode tn = new TempSensNode("EnOcean");
            foreach (EnOceanDevices dev in chSys.enOceans.OrderBy(o => o.name))
            {
                if (dev.type == (int)EnOceanType.ENOCEAN_TEMP_HYG_SENSOR ||
                    dev.type == (int)EnOceanType.ENOCEAN_TEMP_HYG_SENSOR_2 ||
                    dev.type == (int)EnOceanType.ENOCEAN_HYG_SENSOR)
                    tn.AddTempSensNode(dev.name, "EnOcean: " + dev.name, 1000 + dev.idx, IOModuleType.none, 0, "");
            }
            return tn;
        }

        private TempSensNode GetZigBees()
        {
            TempSensNode tn = new TempSensNode("ZigBee");
            foreach (ZigBeeDevice dev in chSys.zbDevices.Where(c => c.devType.id == ZigBeeDevTypes.ZbType.AQARA_WEATHER))
            {
                tn.AddTempSensNode(dev.name, "ZigBee Aqara Weather: " + dev.name, 2000000 + dev.idx * 100, IOModuleType.none, 0, "");
            }
            return tn;
        }

        private TempSensNode Get_SC_SM_02()
        {
            TempSensNode tn = new TempSensNode("SC.SM.02");
            foreach (CloudSccIoModules m in chSys.im04Modules.Where(c => c.Type == (int)CloudSccIoModuleType.SC_HM_01))
            {
                tn.AddTempSensNode(m.Name, "SC.SM.02: " + m.Name, 10000 + (m.Index - 1) * 100, IOModuleType.SC_SM_02, 0, "");
            }
            return tn;
        }
    }
}
