/*
 * Tests ValmeRaSystem's rules for I/O module channels and the lists of digital outputs that device
 * pages offer, using systems built in memory without the server. AddModule passes a module through
 * CreateIO_SC_IM_04_SC_GC_01, which fills its channel list from its type, and then adds the result
 * to im04Modules, the list GetDigOuts reads. The output tests check the fixed entries at the
 * start, the index each module, EnOcean device, ZigBee device and group gets, and how the argument
 * of GetDigOuts picks among them.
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
    /// ValmeRaSystem's rules for I/O module channels and the outputs the device pages offer.
    /// </summary>
    public class ModelTests
    {
        internal static CloudSccIoModules AddModule(ValmeRaSystem sys, CloudSccIoModuleType type, int index, string name)
        {
            // The object CreateIO returns is the one added, so callers edit the channel list the
            // system holds.
            var m = sys.CreateIO_SC_IM_04_SC_GC_01(new CloudSccIoModules { Type = (int)type, Index = index, Name = name });
            sys.im04Modules.Add(m);
            return m;
        }

        [Theory]
        [InlineData(CloudSccIoModuleType.SC_RM_01, 8, 13)]
        [InlineData(CloudSccIoModuleType.SC_GC_01, 96, 6)]
        [InlineData(CloudSccIoModuleType.SC_SS_01, 0, 4)]
        public void IoModules_GetTheChannelLayoutOfTheirType(CloudSccIoModuleType type, int outputs, int inputs)
        {
            var m = AddModule(new ValmeRaSystem(), type, 3, "M");

            // Type 0 counts as an output channel and type 1 as an input, e.g. SC_RM_01 gets 8
            // outputs and 13 inputs.
            Assert.Equal(outputs, m.SccIOList.Count(c => c.Type == 0));
            Assert.Equal(inputs, m.SccIOList.Count(c => c.Type == 1));
            // Every channel starts with Id -1 and carries the module's index, 3 here.
            Assert.All(m.SccIOList, c => Assert.Equal((-1, 3), (c.Id, c.Index)));
            // Outputs come first, then the inputs, each numbered from 1.
            Assert.Equal("1", m.SccIOList[outputs].Name);
        }

        [Fact]
        public void IoModules_KeepANamedListOfTheRightLengthAndRebuildOthers()
        {
            var sys = new ValmeRaSystem();
            var named = AddModule(sys, CloudSccIoModuleType.SC_RM_01, 1, "IM");
            named.SccIOList[0].Name = "Pump";
            var list = named.SccIOList;
            // A list whose length already fits the type, 21 for SC_RM_01 (8 + 13), is kept as the
            // same object, names included.
            Assert.Same(list, sys.CreateIO_SC_IM_04_SC_GC_01(named).SccIOList);
            Assert.Equal("Pump", named.SccIOList[0].Name);

            var wrong = new CloudSccIoModules { Type = (int)CloudSccIoModuleType.SC_RM_01, Index = 2, SccIOList = new List<CloudSccIOList> { new CloudSccIOList() } };
            // A one-entry list has the wrong length, so it is replaced by the full 21 channels.
            Assert.Equal(21, sys.CreateIO_SC_IM_04_SC_GC_01(wrong).SccIOList.Count);

            var lcf = new CloudSccIoModules { Type = (int)CloudSccIoModuleType.LCF02, Index = 3 };
            // An LCF02 module gets no channel list at all.
            Assert.Null(sys.CreateIO_SC_IM_04_SC_GC_01(lcf).SccIOList);
        }

        [Fact]
        public void DigOuts_IoModuleOutputsSitInTheModulesBlockWithTheirStoredNames()
        {
            var sys = new ValmeRaSystem { hc5mCnt = 1 };
            AddModule(sys, CloudSccIoModuleType.SC_RM_01, 2, "IM").SccIOList[1].Name = "Pump";
            AddModule(sys, CloudSccIoModuleType.SC_GC_01, 3, "GC");
            sys.cardReaders.Add(new CloudCardReader { Idx = 3, Name = "Door" });

            var outs = sys.GetDigOuts();

            // The list starts with the fixed entries -1, 0, 1 and 2, whatever modules follow.
            Assert.Equal(new[] { -1, 0, 1, 2 }, outs.Take(4).Select(o => o.idx));
            // With hc5mCnt 1 the list holds entries named for SC.IM.01 No 1, e.g. idx 2005 for Out
            // 5.
            Assert.Equal("SC.IM.01. No 1 Out 5", outs.Single(o => o.idx == 2005).name);
            // Channel 1 of the SC_RM_01 module at index 2 is offered as idx 10101, pin 2, with the
            // stored name Pump; only that module's 8 outputs appear, not its inputs.
            var pump = outs.Single(o => o.idx == 10101);
            Assert.Equal(("SC.IM.04: IM Out Pump", "Pump", 2, IOModuleType.SC_IM_04, "IM"), (pump.name, pump.IO, pump.pin, pump.IOMoudelType, pump.Ioname));
            Assert.Equal(8, outs.Count(o => o.IOMoudelType == IOModuleType.SC_IM_04));
            Assert.Equal(96, outs.Count(o => o.IOMoudelType == IOModuleType.SC_GC_01));
            // The SC_GC_01 output with pin 3 sits at 10200 + 8 + 2 = 10210.
            Assert.Equal(3, outs.Single(o => o.idx == 10200 + 8 + 2).pin);
            // The card reader with Idx 3 adds two outputs named CL.IM.01, idx 4007 and 4008.
            Assert.Equal(new[] { 4007, 4008 }, outs.Where(o => o.name.StartsWith("CL.IM.01")).Select(o => o.idx));
        }

        [Fact]
        public void DigOuts_TheUseSelectsContactorsLocksGroupsAndValves()
        {
            var sys = new ValmeRaSystem();
            sys.enOceans.Add(new EnOceanDevices { idx = 4, name = "Contactor", type = (int)EnOceanType.ENOCEAN_KIESSLING_CONTACTOR_C1 });
            sys.enOceans.Add(new EnOceanDevices { idx = 6, name = "Relay", type = (int)EnOceanType.ENOCEAN_BINARY_RLAY });
            sys.zbDevices.Add(new ZigBeeDevice { idx = 1, name = "Lock", devType = ZigBeeDevTypes.zbDevTypes[(int)ZigBeeDevTypes.ZbType.DANALOCK] });
            sys.zbDevices.Add(new ZigBeeDevice { idx = 2, name = "Valve", devType = ZigBeeDevTypes.zbDevTypes[(int)ZigBeeDevTypes.ZbType.DANFOSS_ALLY] });
            sys.zbGroups.Add(new ZigBeeGroup { Idx = 5, Name = "Lights" });

            // Extra drops the fixed entries up to idx 2 and sorts the rest, so only the device
            // outputs are compared.
            int[] Extra(List<DigOut> outs) => outs.Where(o => o.idx > 2).Select(o => o.idx).OrderBy(i => i).ToArray();

            // 6 and 7 appear for every use; 2000100 and 3000500 for uses 0 and 1; 3004 only for
            // use 1; 2000200 for uses 1 and 2.
            Assert.Equal(new[] { 6, 7, 2000100, 3000500 }, Extra(sys.GetDigOuts(0)));
            Assert.Equal(new[] { 6, 7, 3004, 2000100, 2000200, 3000500 }, Extra(sys.GetDigOuts(1)));
            Assert.Equal(new[] { 6, 7, 2000200 }, Extra(sys.GetDigOuts(2)));
        }

        [Fact]
        public void DigOuts_ASurplusControllerGetsTheOnOffOutputsAndTheAnalogOutputs()
        {
            var sys = new ValmeRaSystem();
            sys.enOceans.Add(new EnOceanDevices { idx = 4, name = "Contactor", type = (int)EnOceanType.ENOCEAN_KIESSLING_CONTACTOR_C2 });
            sys.im04Modules.Add(new CloudSccIoModules { Type = (int)CloudSccIoModuleType.MCMRAOP4, Index = 3, Name = "AOP" });

            // The module is added without CreateIO, so it has no channel list, yet it still gives
            // four analog outputs.
            var outs = sys.GetDigOuts(DigOutType.SurplusController);

            // A surplus controller's list is the use-1 list followed by the four analog outputs,
            // so all but the last 4 entries match GetDigOuts(1).
            Assert.Equal(sys.GetDigOuts(1).Select(o => o.idx), outs.Take(outs.Count - 4).Select(o => o.idx));
            var analog = outs.Where(o => o.IOMoudelType == IOModuleType.MCMRAOP4).ToList();
            Assert.Equal(new[] { 10200, 10201, 10202, 10203 }, analog.Select(o => o.idx));
            // The module at Index 3 gives idx 10200 to 10203, named Out 1 to Out 4.
            Assert.Equal("MC.MR.AOP4: AOP Out 4", analog[3].name);
        }
    }
}
