using System.Collections.Generic;
using System.Linq;
using TelriVex.Cloud;
using TelriVex.GuiComponents;
using TelriVex.Models;

namespace TelriVex
{
    /// <summary>
    /// Builds the tree of trigger events of one ValmeRaSystem: the inputs of the I/O modules, the
    /// buttons of the SC.SS.01 touch panels, EnOcean switches and ZigBee buttons and sensors.
    /// Each event has an index that is unique in the system, in the device's range: I/O modules
    /// 10000 + (Index - 1) * 100, EnOcean 1000 + idx, ZigBee 2000000 + idx * 100. Controls
    /// refer to an event by that index (TriggerEventCnf.idx), and the cloud stores it as the
    /// event number.
    /// </summary>
    public class TriggerHnd
    {
        ValmeRaSystem chSys;

        /// <summary>
        /// The events of a button, at button index + 0, 1 and 2: a press, a press held down, and
        /// letting go after it.
        /// </summary>
        static readonly string[] buttonEvents = { "Press", "Long press", "Release" };

        static readonly Dictionary<ZigBeeDevTypes.ZbType, int> zbButtonCnt = new Dictionary<ZigBeeDevTypes.ZbType, int>
        {
            { ZigBeeDevTypes.ZbType.BUTTON_AQARA_MINI_SWITCH_1, 1 },
            { ZigBeeDevTypes.ZbType.BUTTON_AQARA_OPPLE_2, 2 },
            { ZigBeeDevTypes.ZbType.BUTTON_AQARA_OPPLE_4, 4 },
            { ZigBeeDevTypes.ZbType.BUTTON_AQARA_OPPLE_6, 6 }
        };

        public TriggerHnd(ValmeRaSystem sys)
        {
            this.chSys = sys;
        }

        /// <summary>
        /// Builds the tree from the current system on each call. Folder nodes group the events by
        /// device kind, device and button; each leaf carries one event. Under "SC.SS.01" the tree
        /// is panel -> button -> event, which the customer report relies on.
        /// </summary>
        public List<TriggerNode> GetTriggers()
        {
            return new List<TriggerNode>
            {
                GetIoInputs("SC.IM.04", CloudSccIoModuleType.SC_RM_01, 13, IOModuleType.SC_IM_04),
                GetIoInputs("SC.GC.01", CloudSccIoModuleType.SC_GC_01, 6, IOModuleType.SC_GC_01),
                Get_SC_SS_01(),
                GetEnOceans(),
                GetZigBees()
            };
        }

        /// <summary>
        /// All events of the tree, in tree order.
        /// </summary>
        public List<TriggerEvent> GetTriggerEvents()
        {
            List<TriggerEvent> events = new List<TriggerEvent>();
            foreach (TriggerNode node in GetTriggers())
            {
                CollectEvents(node, events);
            }
            return events;
        }

        /// <summary>
        /// The long name of the event with index idx, or "?" when no device has it any more.
        /// </summary>
        public string GetTriggerName(int idx)
        {
            TriggerEvent te = GetTriggerEvents().FirstOrDefault(e => e.idx == idx);
            return te != null ? te.name : "?";
        }

        void CollectEvents(TriggerNode tn, List<TriggerEvent> events)
        {
            if (tn.type == 1)
                events.Add(tn.te);
            foreach (TriggerNode child in tn.child)
            {
                CollectEvents(child, events);
            }
        }

        /// <summary>
        /// One event per digital input; input i of module Index 2 gets 10100 + i.
        /// </summary>
        TriggerNode GetIoInputs(string name, CloudSccIoModuleType type, int inputCnt, IOModuleType ioType)
        {
            TriggerNode tn = new TriggerNode(name);
            foreach (CloudSccIoModules m in chSys.im04Modules.Where(c => c.Type == (int)type))
            {
                TriggerNode mod = new TriggerNode(m.Name);
                List<string> inputs = InputNames(m, inputCnt, "In ");
                for (int i = 0; i < inputCnt; i++)
                {
                    AddEvent(mod, inputs[i], string.Format("{0}: {1} -> {2}", name, m.Name, inputs[i]), 10000 + (m.Index - 1) * 100 + i, i + 1, ioType, m.Name);
                }
                tn.child.Add(mod);
            }
            return tn;
        }

        /// <summary>
        /// Each touch panel has four buttons (its inputs); button b gets the events at
        /// 10000 + (Index - 1) * 100 + b * 10.
        /// </summary>
        TriggerNode Get_SC_SS_01()
        {
            TriggerNode tn = new TriggerNode("SC.SS.01");
            foreach (CloudSccIoModules m in chSys.im04Modules.Where(c => c.Type == (int)CloudSccIoModuleType.SC_SS_01))
            {
                TriggerNode panel = new TriggerNode(m.Name);
                AddButtons(panel, InputNames(m, 4, "Button "), 10000 + (m.Index - 1) * 100, "SC.SS.01: " + m.Name, IOModuleType.SC_SS_01, m.Name);
                tn.child.Add(panel);
            }
            return tn;
        }

        /// <summary>
        /// EnOcean switches (type 4) take four consecutive indexes, one per button; a button sends
        /// only its press, so each has one event.
        /// </summary>
        TriggerNode GetEnOceans()
        {
            TriggerNode tn = new TriggerNode("EnOcean");
            foreach (EnOceanDevices dev in chSys.enOceans.Where(c => c.type == 4).OrderBy(o => o.name))
            {
                TriggerNode device = new TriggerNode(dev.name);
                for (int b = 0; b < 4; b++)
                {
                    string button = "Button " + (b + 1);
                    AddEvent(device, button, "EnOcean: " + dev.name + " -> " + button, 1000 + dev.idx + b, b + 1, IOModuleType.none, dev.name);
                }
                tn.child.Add(device);
            }
            return tn;
        }

        /// <summary>
        /// ZigBee buttons have the button events at 2000000 + idx * 100 + b * 10; a motion sensor
        /// has "Motion" and a window sensor "Open" and "Closed" at the device's base index.
        /// </summary>
        TriggerNode GetZigBees()
        {
            TriggerNode tn = new TriggerNode("ZigBee");
            foreach (ZigBeeDevice zb in chSys.zbDevices)
            {
                TriggerNode device = new TriggerNode(zb.name);
                int baseIdx = 2000000 + zb.idx * 100;
                string longName = "ZigBee: " + zb.name;
                ZigBeeDevTypes.ZbType type = zb.devType.id;
                if (zbButtonCnt.TryGetValue(type, out int buttons))
                {
                    AddButtons(device, ButtonNames(buttons), baseIdx, longName, IOModuleType.none, zb.name);
                }
                else if (type == ZigBeeDevTypes.ZbType.AQARA_MOTION_SENSOR || type == ZigBeeDevTypes.ZbType.DEVELCO_MOTION_SENSOR)
                {
                    AddEvent(device, "Motion", longName + " -> Motion", baseIdx, 1, IOModuleType.none, zb.name);
                }
                else if (type == ZigBeeDevTypes.ZbType.AQARA_WINDOW_SENSOR || type == ZigBeeDevTypes.ZbType.DEVELCO_WINDOW_SENSOR)
                {
                    AddEvent(device, "Open", longName + " -> Open", baseIdx, 1, IOModuleType.none, zb.name);
                    AddEvent(device, "Closed", longName + " -> Closed", baseIdx + 1, 1, IOModuleType.none, zb.name);
                }
                else
                {
                    continue;
                }
                tn.child.Add(device);
            }
            return tn;
        }

        /// <summary>
        /// One folder per button, holding the button events; button b (from 0) uses
        /// baseIdx + b * 10 onwards.
        /// </summary>
        void AddButtons(TriggerNode parent, List<string> buttons, int baseIdx, string longName, IOModuleType ioType, string panel)
        {
            for (int b = 0; b < buttons.Count; b++)
            {
                TriggerNode button = new TriggerNode(buttons[b]);
                for (int e = 0; e < buttonEvents.Length; e++)
                {
                    AddEvent(button, buttonEvents[e], longName + " -> " + buttons[b] + " -> " + buttonEvents[e], baseIdx + b * 10 + e, b + 1, ioType, panel);
                }
                parent.child.Add(button);
            }
        }

        void AddEvent(TriggerNode parent, string name, string longName, int idx, int pin, IOModuleType ioType, string panel)
        {
            parent.AddTriggerNode(new TriggerEvent
            {
                idx = idx,
                name = longName,
                pin = pin,
                IOMoudelType = ioType,
                panelname = panel
            }, name);
        }

        /// <summary>
        /// The names of a module's inputs: the stored channel names when the module has all
        /// inputCnt of them (as GetDigOuts does for outputs), else prefix + 1, 2, ...
        /// </summary>
        static List<string> InputNames(CloudSccIoModules m, int inputCnt, string prefix)
        {
            List<string> stored = m.SccIOList?.Where(c => c.Type == 1).Select(c => prefix + c.Name).ToList();
            if (stored != null && stored.Count == inputCnt)
                return stored;
            return ButtonNames(inputCnt, prefix);
        }

        static List<string> ButtonNames(int cnt, string prefix = "Button ")
        {
            return Enumerable.Range(1, cnt).Select(i => prefix + i).ToList();
        }
    }
}
