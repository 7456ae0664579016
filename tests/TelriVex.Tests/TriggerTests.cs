/*
 * Checks the trigger tree that GetTriggers builds from touch panels, IO modules, EnOcean buttons
 * and ZigBee devices. The test reads its group order and its node names, and the TriggerEvent on
 * each leaf with its idx, pin, module type and long name. It also checks that triggerHandler lists
 * every event exactly once. Finally, GetTriggerName finds names by idx from the current devices
 * and answers "?" for an idx it does not know.
 */
using System.Collections.Generic;
using System.Linq;
using TelriVex.Cloud;
using TelriVex.GuiComponents;
using TelriVex.Models;
using Xunit;

namespace TelriVex.Tests
{
    /// <summary>
    /// The trigger tree the event dialogs and the customer report read, and the events that are
    /// created in the cloud.
    /// </summary>
    public class TriggerTests
    {
        /// <summary>
        /// Single throws unless exactly one child has the name, so each lookup also asserts that
        /// sibling names are unique.
        /// </summary>
        static TriggerNode Child(TriggerNode node, string name)
        {
            return node.child.Single(c => c.name == name);
        }

        [Fact]
        public void TriggerTree_TouchPanelEnOceanAndZigBeeButtons()
        {
            var sys = new ValmeRaSystem();
            // Renaming the first IO of the panel at Index 2 makes its first button "Button Light";
            // the others keep their numbered names.
            ModelTests.AddModule(sys, CloudSccIoModuleType.SC_SS_01, 2, "Hall").SccIOList[0].Name = "Light";
            // EnOcean type 4 at idx 7 gives four button events, 1007 to 1010, while the wall
            // thermostat adds no node (Assert.Single below).
            sys.enOceans.Add(new EnOceanDevices { idx = 7, name = "Kitchen", type = 4 });
            sys.enOceans.Add(new EnOceanDevices { idx = 11, name = "Thermostat", type = (int)EnOceanType.ENOCEAN_WALL_THERMOSTAT });
            sys.zbDevices.Add(new ZigBeeDevice { idx = 3, name = "Bed", devType = ZigBeeDevTypes.zbDevTypes[(int)ZigBeeDevTypes.ZbType.BUTTON_AQARA_OPPLE_2] });
            sys.zbDevices.Add(new ZigBeeDevice { idx = 4, name = "Door", devType = ZigBeeDevTypes.zbDevTypes[(int)ZigBeeDevTypes.ZbType.AQARA_WINDOW_SENSOR] });
            sys.zbDevices.Add(new ZigBeeDevice { idx = 5, name = "Ally", devType = ZigBeeDevTypes.zbDevTypes[(int)ZigBeeDevTypes.ZbType.DANFOSS_ALLY] });

            List<TriggerNode> tree = sys.GetTriggers();

            // Groups appear even for module types this system lacks, such as SC.IM.04 and
            // SC.GC.01.
            Assert.Equal(new[] { "SC.IM.04", "SC.GC.01", "SC.SS.01", "EnOcean", "ZigBee" }, tree.Select(n => n.name));
            // Touch panel -> button -> event, the layout the customer report reads.
            TriggerNode panel = Child(tree[2], "Hall");
            Assert.Equal(new[] { "Button Light", "Button 2", "Button 3", "Button 4" }, panel.child.Select(b => b.name));
            // Button 2's long press carries pin 2 and idx 10111, inside the 10100 block of the
            // module at Index 2.
            TriggerNode longPress = Child(panel.child[1], "Long press");
            Assert.Equal((1, 10111, 2, IOModuleType.SC_SS_01, "Hall"), (longPress.type, longPress.te.idx, longPress.te.pin, longPress.te.IOMoudelType, longPress.te.panelname));
            Assert.Equal("SC.SS.01: Hall -> Button 2 -> Long press", longPress.te.name);

            TriggerNode kitchen = Child(tree[3], "Kitchen");
            Assert.Single(tree[3].child);
            Assert.Equal(new[] { 1007, 1008, 1009, 1010 }, kitchen.child.Select(b => b.te.idx));
            Assert.Equal(new[] { "Bed", "Door" }, tree[4].child.Select(d => d.name));
            // Button 2's Release on ZigBee idx 3 sits 12 above the device base 2000300.
            Assert.Equal(2000300 + 10 + 2, Child(Child(tree[4].child[0], "Button 2"), "Release").te.idx);
            // The window sensor gives two events; 2000401 is named Closed below.
            Assert.Equal(new[] { 2000400, 2000401 }, tree[4].child[1].child.Select(e => e.te.idx));

            List<TriggerEvent> events = sys.triggerHandler.GetTriggerEvents();
            // 24 events: 4 panel buttons with 3 events each, 4 EnOcean buttons, 2 ZigBee buttons
            // with 3 events each and 2 window sensor events.
            Assert.Equal(4 * 3 + 4 + 2 * 3 + 2, events.Count);
            // Every event idx is distinct.
            Assert.Equal(events.Count, events.Select(e => e.idx).Distinct().Count());
            Assert.Equal("EnOcean: Kitchen -> Button 4", sys.GetTriggerName(1010));
            Assert.Equal("ZigBee: Door -> Closed", sys.GetTriggerName(2000401));
            // 1011 is past the kitchen's four buttons, so no event matches.
            Assert.Equal("?", sys.GetTriggerName(1011));
        }

        [Fact]
        public void TriggerTree_IoModuleInputsAreOneEventEach()
        {
            var sys = new ValmeRaSystem();
            // IO entry 8 of the list is input 1 of the module: it shows as "In Door bell" with pin
            // 1.
            ModelTests.AddModule(sys, CloudSccIoModuleType.SC_RM_01, 1, "IM").SccIOList[8].Name = "Door bell";
            ModelTests.AddModule(sys, CloudSccIoModuleType.SC_GC_01, 3, "GC");

            List<TriggerNode> tree = sys.GetTriggers();

            TriggerNode im = Child(tree[0], "IM");
            // The module at Index 1 gives 13 inputs, 10000 to 10012, one event each.
            Assert.Equal(Enumerable.Range(10000, 13), im.child.Select(i => i.te.idx));
            Assert.Equal(("In Door bell", 1, IOModuleType.SC_IM_04), (im.child[0].name, im.child[0].te.pin, im.child[0].te.IOMoudelType));
            Assert.Equal("SC.IM.04: IM -> In 13", im.child[12].te.name);
            // The SC_GC_01 module at Index 3 gives 6 inputs from 10200.
            Assert.Equal(Enumerable.Range(10200, 6), Child(tree[1], "GC").child.Select(i => i.te.idx));
            Assert.Equal(IOModuleType.SC_GC_01, Child(tree[1], "GC").child[5].te.IOMoudelType);

            // A module added later is part of the next tree.
            ModelTests.AddModule(sys, CloudSccIoModuleType.SC_RM_01, 2, "IM2");
            // GetTriggerName sees the module added after GetTriggers ran: Index 2 puts "In 1" at
            // 10100.
            Assert.Equal("SC.IM.04: IM2 -> In 1", sys.GetTriggerName(10100));
        }
    }
}
