/*
 * Builds a tree of the temperature sensors that one ValmeRaSystem offers and looks sensors up in
 * it by numeric index. GetTempSensors assembles root groups from the system's module and device
 * lists, and each leaf gets an index computed from a fixed base plus module or device numbers. The
 * tree is stored in nodes, and each lookup method builds it first if it is still null. Lookups
 * walk the roots in build order, go depth first, and stop at the first leaf whose idx matches, so
 * an index that appears twice resolves to the earlier leaf.
 */
using TelriVex.GuiComponents;
using System;
using System.Collections.Generic;
using TelriVex.Models;
using TelriVex.Cloud;
using System.Linq;

namespace TelriVex
{
    /// <summary>
    /// Builds and searches a tree of the temperature sensors available in one ValmeRaSystem.
    /// Leaves carry a numeric index that is unique within each range used here.
    /// </summary>
    public class TempSensHnd
    {
        /// <summary>
        /// Source system whose counts, module list and device lists are read every time the tree is
        /// built.
        /// </summary>
        ValmeRaSystem chSys;

        public TempSensHnd(ValmeRaSystem sys)
        {
            this.chSys = sys;
        }

        /// <summary>
        /// Null until the tree is first built. After that it holds the roots until the next
        /// GetTempSensors call replaces them, so later changes to chSys only show after a rebuild.
        /// </summary>
        List<TempSensNode> nodes;

        /// <summary>
        /// Build up tree structure for temp sensors
        /// </summary>
        /// <returns></returns>
        public List<TempSensNode> GetTempSensors()
        {
            // Each call makes a new list rather than adding to the old one, so calling it again
            // does not duplicate groups.
            nodes = new List<TempSensNode>();
            // Root order sets search precedence: a shared index resolves in Misc first, then
            // SC.CC.01, and so on down the list.
            nodes.Add(GetMisc());
            nodes.Add(Get_SC_CC_01());
            nodes.Add(Get_SC_IM_01());
            nodes.Add(Get_SC_IM_04());
            nodes.Add(Get_SC_SS_01());
            nodes.Add(Get_SC_SM_02());
            nodes.Add(Get_WRF06INC());
            nodes.Add(Get_AERMEC_VMF());
            nodes.Add(GetEnOceans());
            nodes.Add(GetZigBees());
            // Only LCF02 and RESI 2RTD are dropped when they have no sensors. Every other root
            // group is kept even when empty.
            var x = Get_LCF02();
            if (x.child.Count > 0)
                nodes.Add(x);
            x = Get_R2RTD();
            if (x.child.Count > 0)
                nodes.Add(x);

            return nodes;
        }

        /// <summary>
        /// Returns temp sensor given index
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public TemperatureSensor GetTempSensor(int idx)
        {
            // Lazy build, so a lookup works without a prior call to GetTempSensors.
            if (nodes == null)
                GetTempSensors();

            TemperatureSensor ret = null;
            // Stops at the first root that yields a match and returns null if none does.
            foreach (var nd in nodes)
            {
                var x = FindTempSensor(nd, idx);
                if (x != null)
                {
                    ret = x;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Recursive function to find temp sensor
        /// </summary>
        /// <param name="tn"></param>
        /// <param name="idx"></param>
        /// <returns></returns>
        TemperatureSensor FindTempSensor(TempSensNode tn, int idx)
        {
            TemperatureSensor ret = null;

            // Only nodes without children are compared, so a group node never matches, whatever
            // its idx.
            if (tn.child.Count > 0)
            {
                foreach (var nd in tn.child)
                {
                    var x = FindTempSensor(nd, idx);
                    if (x != null)
                    {
                        ret = x;
                        break;
                    }
                }
            }
            else
            {
                if (tn.idx == idx)
                {
                    // Returns a new TemperatureSensor holding the leaf's idx, name and nameLong,
                    // not the node itself.
                    ret = new TemperatureSensor()
                    {
                        idx = tn.idx,
                        name = tn.name,
                        nameLong = tn.nameLong
                    };
                }
            }

            return ret;
        }

        /// <summary>
        /// Find temp sensor name by index
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public string GetTempSensName(int idx)
        {
            if (nodes==null)
                GetTempSensors();

            // Fallback label when no leaf carries this index.
            string ret = "Custom";
            foreach (var nd in nodes)
            {
                var x = FindTempSensName(nd, idx);
                if (x != null)
                {
                    ret = x;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Find temp sensor node by index
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public TempSensNode GetTempSensNodeByIdx(int idx)
        {
            if (nodes == null)
                GetTempSensors();

            TempSensNode ret = null;
            foreach (var nd in nodes)
            {
                // Same walk as GetTempSensor, but it returns the tree node itself, so changes to
                // it affect the cached tree.
                var x = FindTempSensNode(nd, idx);
                if (x != null)
                {
                    ret = x;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Recursive function to find temp sensor node by index
        /// </summary>
        /// <param name="tn"></param>
        /// <returns></returns>
        TempSensNode FindTempSensNode(TempSensNode tn, int idx)
        {
            TempSensNode ret = null;

            if (tn.child.Count > 0)
            {
                foreach (var nd in tn.child)
                {
                    var x = FindTempSensNode(nd, idx);
                    if (x != null)
                    {
                        ret = x;
                        break;
                    }
                }
            }
            else
            {
                // Leaf test as in FindTempSensor. A node with children is never returned.
                if (tn.idx == idx)
                    ret = tn;
            }

            return ret;
        }

        /// <summary>
        /// Recursive function to find temp sensor name
        /// </summary>
        /// <param name="tn"></param>
        /// <returns></returns>
        string FindTempSensName(TempSensNode tn, int idx)
        {
            string ret = null;

            if (tn.child.Count > 0)
            {
                foreach (var nd in tn.child)
                {
                    var x = FindTempSensName(nd, idx);
                    if (x != null)
                    {
                        ret = x;
                        break;
                    }
                }
            }
            else
            {
                // A matching leaf whose nameLong is null is treated as no match, so the search
                // goes on to later leaves and may end at "Custom".
                if (tn.idx==idx)
                    ret = tn.nameLong;
            }

            return ret;
        }

        TempSensNode Get_SC_CC_01()
        {
            // A single group labelled from chSys.g120string, holding one sensor with index 1.
            var tn = new TempSensNode(chSys.g120string);
            tn.AddTempSensNode("T1", chSys.g120string + " -> T1", 1, IOModuleType.none, 1, "");
            return tn;
        }

        TempSensNode Get_SC_IM_01()
        {
            var tn = new TempSensNode("SC.IM.01");
            // One child group per unit up to chSys.hc5mCnt, each with five sensors. A count of
            // zero leaves the group empty.
            for (int i=0;i< chSys.hc5mCnt; i++)
            {
                var ch = new TempSensNode(string.Format("No {0}", i + 1));
                for (int j=0; j< 5; j++)
                {
                    // Index is 2001 + j + i*5. For example, the second unit (i=1) at T3 (j=2)
                    // gives 2001+2+5 = 2008, so n units cover 2001 to 2000+5n.
                    ch.AddTempSensNode(string.Format("T{0}", j + 1), string.Format("SC.IM.01: No {0} -> T{1}", i + 1, j + 1), 2001 + j + i * 5, IOModuleType.none, j + 1, "");
                }
                tn.child.Add(ch);
            }

            return tn;
        }

        TempSensNode Get_SC_IM_04()
        {
            var tn = new TempSensNode("SC.IM.04");

            // Only modules whose Type equals SC_RM_01 are listed under this group. Each gets five
            // channels of twenty sensors.
            foreach (var imMod in chSys.im04Modules.Where(c => c.Type == (int)CloudSccIoModuleType.SC_RM_01))
            {
                var ioMod = new TempSensNode(imMod.Name);
                for (int ch = 0; ch < 5; ch++)
                {
                    var chl = new TempSensNode( string.Format("Channel {0}",ch + 1));
                    ioMod.child.Add(chl);

                    for (int t = 0; t < 20; t++)
                    {
                        // Index is 10000 + (Index-1)*100 + t*5 + ch, with the channel varying
                        // fastest. For example, module Index 2, Channel 2 (ch=1), T4 (t=3) gives
                        // 10000+100+15+1 = 10116. Per module the offset runs from 0 to 19*5+4 =
                        // 99.
                        chl.AddTempSensNode(string.Format("T{0}", t + 1), string.Format("SC.IM.04: {0} -> T{1}.{2}", imMod.Name, ch + 1, t + 1), 10000 + (imMod.Index - 1) * 100 + t * 5 + ch, IOModuleType.SC_IM_04, ch + 1, imMod.Name);
                    }
                }

                tn.child.Add(ioMod);
            }

            return tn;
        }

        TempSensNode Get_SC_SM_02()
        {
            var tn = new TempSensNode("SC.SM.02");

            foreach (var imMod in chSys.im04Modules.Where(c => c.Type == (int)CloudSccIoModuleType.SC_HM_01))
            {
                // One sensor per SC_HM_01 module at that module's base index, 10000 +
                // (Index-1)*100. For example, Index 1 gives 10000.
                tn.AddTempSensNode(imMod.Name,"SC.SM.02: " + imMod.Name, 10000 + (imMod.Index - 1) * 100, IOModuleType.SC_SM_02, 0, "");
            }

            return tn;
        }

        TempSensNode Get_WRF06INC()
        {
            var tn = new TempSensNode("WRF06INC");

            foreach (var imMod in chSys.im04Modules.Where(c => c.Type == (int)CloudSccIoModuleType.WWF06INC))
            {
                // One sensor per WWF06INC module, using the same base index formula as the
                // SC.SM.02 group.
                tn.AddTempSensNode(imMod.Name, "WRF06INC: " + imMod.Name, 10000 + (imMod.Index - 1) * 100, IOModuleType.WRF06INC, 0, "");
            }

            return tn;
        }

        TempSensNode Get_AERMEC_VMF()
        {
            var tn = new TempSensNode("Aermec VMF");

            foreach (var imMod in chSys.im04Modules.Where(c => c.Type == (int)CloudSccIoModuleType.AERMEC_VMF))
            {
                // One sensor per Aermec VMF module at its base index 10000 + (Index-1)*100.
                tn.AddTempSensNode(imMod.Name, "Aermec VMF: " + imMod.Name, 10000 + (imMod.Index - 1) * 100, IOModuleType.AERMEC_VMF, 0, "");
            }

            return tn;
        }

        TempSensNode Get_SC_SS_01()
        {
            var tn = new TempSensNode("SC.SS.01");

            foreach (var imMod in chSys.im04Modules.Where(c => c.Type == (int)CloudSccIoModuleType.SC_SS_01))
            {
                // One sensor per SC_SS_01 module at its base index 10000 + (Index-1)*100.
                tn.AddTempSensNode(imMod.Name, "SC.SS.01: " + imMod.Name, 10000 + (imMod.Index - 1)*100, IOModuleType.SC_SS_01, 0, "");
            }

            return tn;
        }

        TempSensNode Get_LCF02()
        {
            var tn = new TempSensNode("LCF02");

            foreach (var imMod in chSys.im04Modules.Where(c => c.Type == (int)CloudSccIoModuleType.LCF02))
            {
                // Each LCF02 module yields two sensors: "(int)" at its base index and "(ext)" at
                // base+1. For example, Index 3 gives 10200 and 10201.
                tn.AddTempSensNode(imMod.Name + " (int)", "LCF02: " + imMod.Name + " (int) ", 10000 + (imMod.Index - 1) * 100, IOModuleType.none, 0, "");
                tn.AddTempSensNode(imMod.Name + " (ext)", "LCF02: " + imMod.Name + " (ext) ", 10001 + (imMod.Index - 1) * 100, IOModuleType.none, 0, "");
            }

            return tn;
        }

        TempSensNode Get_R2RTD()
        {
            var tn = new TempSensNode("RESI 2RTD");

            //contains 2RTD
            foreach (var imMod in chSys.im04Modules.Where(c => c.Type == 3))
            {
                // One child group per module whose Type equals 3, holding T1 at base 10000 +
                // (Index-1)*100 and T2 at base+1.
                var nd = new TempSensNode(imMod.Name);
                nd.AddTempSensNode("T1", "2RTD: " + imMod.Name + " -> T1", 10000 + (imMod.Index - 1) * 100, IOModuleType.none, 0, "");
                nd.AddTempSensNode("T2", "2RTD: " + imMod.Name + " -> T2", 10001 + (imMod.Index - 1) * 100, IOModuleType.none, 0, "");
                tn.child.Add(nd);
            }

            return tn;
        }

        TempSensNode GetEnOceans()
        {
            var tn = new TempSensNode("EnOcean");

            // Devices are listed in name order. Only those whose type is one of the listed values
            // become sensors.
            foreach (var dev in chSys.enOceans.OrderBy(o => o.name))
            {
                // Index is 1000 + dev.idx. For example, dev.idx 7 gives 1007.
                if(dev.type == 1 || dev.type == 2 || dev.type == 3 || dev.type == 8 || dev.type == 9|| dev.type == 12 || dev.type == 17 || dev.type == 19 || dev.type == 20)
                    tn.AddTempSensNode(dev.name, "EnOcean: " + dev.name, 1000 + dev.idx, IOModuleType.none, 0, "");
            }

            return tn;
        }

        TempSensNode GetZigBees()
        {
            var tn = new TempSensNode("ZigBee");

            var x = new TempSensNode("Aqara Weather");
            // Each ZigBee subgroup filters zbDevices by devType.id. Every sensor gets index
            // 2000000 + idx*100, so device idx 4 gives 2000400.
            var xs = chSys.zbDevices.Where(c => c.devType.id == ZigBeeDevTypes.ZbType.AQARA_WEATHER);
            foreach (var cs in xs)
            {
                x.AddTempSensNode(cs.name, "ZigBee Aqara Weather: " + cs.name, 2000000 + cs.idx * 100, IOModuleType.none, 0, "");
            }
            // Subgroups are attached even when no device matches, so empty ZigBee branches still
            // appear in the tree.
            tn.child.Add(x);

            x = new TempSensNode("Aqara Window Sensor");
            xs = chSys.zbDevices.Where(c => c.devType.id == ZigBeeDevTypes.ZbType.AQARA_WINDOW_SENSOR);
            foreach (var cs in xs)
            {
                x.AddTempSensNode(cs.name, "ZigBee Aqara Window Sensor: " + cs.name, 2000000 + cs.idx * 100, IOModuleType.none, 0, "");
            }
            tn.child.Add(x);

            // Same pattern and index formula as the Aqara groups, for DANFOSS_ALLY devices.
            x = new TempSensNode("Danfoss Ally");
            xs = chSys.zbDevices.Where(c => c.devType.id == ZigBeeDevTypes.ZbType.DANFOSS_ALLY);
            foreach (var cs in xs)
            {
                x.AddTempSensNode(cs.name, "ZigBee Danfoss Ally: " + cs.name, 2000000 + cs.idx * 100, IOModuleType.none, 0, "");
            }
            tn.child.Add(x);

            // Same pattern and index formula as above, for DEVELCO_WINDOW_SENSOR devices.
            x = new TempSensNode("Develco Window Sensor");
            xs = chSys.zbDevices.Where(c => c.devType.id == ZigBeeDevTypes.ZbType.DEVELCO_WINDOW_SENSOR);
            foreach (var cs in xs)
            {
                x.AddTempSensNode(cs.name, "ZigBee Develco Window Sensor: " + cs.name, 2000000 + cs.idx * 100, IOModuleType.none, 0, "");
            }
            tn.child.Add(x);

            return tn;
        }

        TempSensNode GetMisc()
        {
            var tn = new TempSensNode("Misc");

            // Index 0 is the "None" choice. It sits in the first root, so any other leaf with
            // index 0 is found after it.
            tn.AddTempSensNode("None", "None", 0, IOModuleType.none, 0, "");
            // The fixed 20°C choice uses index 50000, and it too wins any index tie because Misc
            // is searched first.
            tn.AddTempSensNode("Fixed 20°C", "Fixed 20°C", 50000, IOModuleType.none, 0, "");

            return tn;
        }
    }
}
