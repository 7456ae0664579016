/*
 * Builds a tree of sensor nodes from the system's EnOcean devices and looks up a sensor's long
 * name by index. GetSensors rebuilds the cached node list with a single EnOcean root; GetSensName
 * builds that list on first use, then searches the leaves depth-first and keeps the first match.
 */
using System.Collections.Generic;
using System.Linq;
using TelriVex.Models;
using TelriVex.GuiComponents;


namespace TelriVex
{
    public class CO2SensHnd
    {
        private ValmeRaSystem chSys;
        /// <summary>
        /// Cached list that each GetSensors call replaces; it stays null until GetSensors or
        /// GetSensName first runs.
        /// </summary>
        List<TempSensNode> nodes;
        public CO2SensHnd(ValmeRaSystem sys)
        {
            this.chSys = sys;
        }

        public List<TempSensNode> GetSensors()
        {
            nodes = new List<TempSensNode>();
            nodes.Add(GetEnOceans());
            return nodes;
        }

        public string GetSensName(int idx)
        {
            if (nodes == null)
                GetSensors();

            // Returned when no leaf in any tree has the requested index.
            string enoceanName = "Custom";
            foreach (TempSensNode node in nodes)
            {
                string ret = FindSensName( node, idx);
                if(ret != null)
                {
                    enoceanName = ret;
                    break;
                }
            }
            return enoceanName;
        }

        private string FindSensName(TempSensNode tn, int idx)
        {
            string retVal = null;
            // Only leaves are compared by idx, so a branch node's own idx never matches.
            if (tn.child.Count > 0)
            {
                foreach (TempSensNode child in tn.child)
                {
                    string ret = FindSensName( child, idx);
                    if (ret != null)
                    {
                        retVal = ret;
                        break;
                    }
                }
            }
            else
            {
                if (tn.idx == idx)
                    retVal = tn.nameLong;
            }
            return retVal;
        }

        private TempSensNode GetEnOceans()
        {
            TempSensNode znode = new TempSensNode("EnOcean");

            foreach (EnOceanDevices enOcean in chSys.enOceans.OrderBy(o => o.name))
            {
                // Only devices of type 20 are added, with their index offset by 1000: device idx 5
                // becomes node idx 1005, so GetSensName(1005) finds it.
                if (enOcean.type == 20)
                    znode.AddTempSensNode(enOcean.name, "EnOcean: " + enOcean.name, 1000 + enOcean.idx, IOModuleType.none, 0, "");
            }
            return znode;
        }
    }
}
