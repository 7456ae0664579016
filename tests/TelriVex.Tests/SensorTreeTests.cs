/*
 * Builds one system with IO modules, EnOcean and ZigBee devices, then checks the temperature,
 * humidity and CO2 sensor trees it yields. Leaves flattens each tree so leaf indices and long
 * names can be compared. After the tree checks, each test looks the same indices up through the
 * matching handler. An index that no sensor has gives the "Custom" name, and the temperature
 * handler also returns null for it.
 */
using System.Collections.Generic;
using System.Linq;
using TelriVex.Cloud;
using TelriVex.Models;
using Xunit;

namespace TelriVex.Tests
{
    /// <summary>
    /// The temperature, humidity and CO2 sensor trees the sensor pickers show, and the names the
    /// panels look up by index.
    /// </summary>
    public class SensorTreeTests
    {
        /// <summary>
        /// Flattens a tree recursively. A node with children is replaced by the leaves below it,
        /// and a childless node is kept only when its type is 1, so childless nodes of any other
        /// type drop out.
        /// </summary>
        static IEnumerable<TempSensNode> Leaves(IEnumerable<TempSensNode> nodes)
        {
            return nodes.SelectMany(n => n.child.Count > 0 ? Leaves(n.child) : n.type == 1 ? new[] { n } : new TempSensNode[0]);
        }

        static ValmeRaSystem SystemWithSensors()
        {
            // One hc5mCnt unit; the temperature test expects its sensor T5 under SC.IM.01 at index
            // 2005.
            var sys = new ValmeRaSystem { hc5mCnt = 1 };
            // Module Index n places its sensors from 10000 + (n - 1) * 100. This module starts at
            // 10100, the panel at 10200, the LCF02 module at 10300 and the SC_HM_01 module at
            // 10400, as the assertions below expect.
            ModelTests.AddModule(sys, CloudSccIoModuleType.SC_RM_01, 2, "IM");
            ModelTests.AddModule(sys, CloudSccIoModuleType.SC_SS_01, 3, "Panel");
            sys.im04Modules.Add(new CloudSccIoModules { Type = (int)CloudSccIoModuleType.LCF02, Index = 4, Name = "Floor" });
            sys.im04Modules.Add(new CloudSccIoModules { Type = (int)CloudSccIoModuleType.SC_HM_01, Index = 5, Name = "Hum" });
            // EnOcean idx n is looked up as 1000 + n: Wall is 1005, Dry 1006 and Air 1007.
            sys.enOceans.Add(new EnOceanDevices { idx = 5, name = "Wall", type = (int)EnOceanType.ENOCEAN_TEMP_HYG_SENSOR });
            sys.enOceans.Add(new EnOceanDevices { idx = 6, name = "Dry", type = (int)EnOceanType.ENOCEAN_HYG_SENSOR });
            // The type is given as a plain number; the CO2 test expects this device at 1007 and
            // the temperature tree lists it too.
            sys.enOceans.Add(new EnOceanDevices { idx = 7, name = "Air", type = 20 });
            // ZigBee idx 3 is expected at 2000300, which is 2000000 plus idx times 100.
            sys.zbDevices.Add(new ZigBeeDevice { idx = 3, name = "Weather", devType = ZigBeeDevTypes.zbDevTypes[(int)ZigBeeDevTypes.ZbType.AQARA_WEATHER] });
            return sys;
        }

        [Fact]
        public void TemperatureTree_IndexesFollowTheDeviceRanges()
        {
            var sys = SystemWithSensors();
            var tree = sys.GetTempSensors();
            // ToDictionary throws on a repeated idx, so building it also asserts that leaf indices
            // are unique across the whole tree.
            var names = Leaves(tree).ToDictionary(n => n.idx, n => n.nameLong);

            // The root nodes are the group headers in this order.
            Assert.Equal(new[] { "Misc", "SC.CC.01", "SC.IM.01", "SC.IM.04", "SC.SS.01", "SC.SM.02", "WRF06INC", "Aermec VMF", "EnOcean", "ZigBee", "LCF02" },
                tree.Select(n => n.name));
            Assert.Equal("SC.IM.01: No 1 -> T5", names[2005]);
            // Module Index 2, channel 3, sensor T4: 10000 + 100 + 3 * 5 + 2.
            Assert.Equal("SC.IM.04: IM -> T3.4", names[10117]);
            // The single SC_RM_01 module yields 100 temperature leaves.
            Assert.Equal(100, Leaves(tree.Where(n => n.name == "SC.IM.04")).Count());
            Assert.Equal("SC.SS.01: Panel", names[10200]);
            Assert.Equal(new[] { 10300, 10301 }, Leaves(tree.Where(n => n.name == "LCF02")).Select(n => n.idx));
            Assert.Equal("SC.SM.02: Hum", names[10400]);
            // EnOcean sensors are listed by name.
            Assert.Equal(new[] { 1007, 1005 }, Leaves(tree.Where(n => n.name == "EnOcean")).Select(n => n.idx));
            // Leaf names join the group, the device and, where present, the sensor with ": " and "
            // -> ".
            Assert.Equal("ZigBee Aqara Weather: Weather", names[2000300]);

            Assert.Equal("SC.IM.04: IM -> T3.4", sys.tempSensHandler.GetTempSensor(10117).nameLong);
            // An index outside every device range gives null from the handler.
            Assert.Null(sys.tempSensHandler.GetTempSensor(12345));
            Assert.Equal("Custom", sys.tempSensHandler.GetTempSensName(12345));
        }

        [Fact]
        public void HumidityTree_HoldsTheHumiditySensorsOfTheSystem()
        {
            var sys = SystemWithSensors();

            var leaves = Leaves(sys.GetHumiditySensorNodes()).ToList();

            // Compares the tree with the flat sensor list, ignoring entries with idx 0 and sorting
            // both sides, so order does not count.
            Assert.Equal(sys.GetHumiditySensors().Where(s => s.idx != 0).Select(s => s.idx).OrderBy(i => i),
                leaves.Select(n => n.idx).OrderBy(i => i));
            Assert.Equal("EnOcean: Dry", sys.humSensHandler.GetSensName(1006));
            Assert.Equal("ZigBee Aqara Weather: Weather", sys.humSensHandler.GetSensName(2000300));
            Assert.Equal("SC.SM.02: Hum", sys.humSensHandler.GetSensName(10400));
            // 1105 belongs to no sensor, so the name falls back to "Custom".
            Assert.Equal("Custom", sys.humSensHandler.GetSensName(1005 + 100));

            // A sensor added later is found by the next lookup.
            sys.enOceans.Add(new EnOceanDevices { idx = 9, name = "Bath", type = (int)EnOceanType.ENOCEAN_TEMP_HYG_SENSOR_2 });
            // The handler is not fixed when the system is built: EnOcean idx 9 appears as 1009
            // without rebuilding anything.
            Assert.Equal("EnOcean: Bath", sys.humSensHandler.GetSensName(1009));
        }

        [Fact]
        public void Co2Tree_HoldsOnlyTheCo2Sensors()
        {
            var sys = SystemWithSensors();

            // Only Air qualifies, although Wall and Dry are EnOcean sensors too.
            Assert.Equal(new[] { 1007 }, Leaves(sys.GetCO2SensorNodes()).Select(n => n.idx));
            Assert.Equal("EnOcean: Air", sys.co2SensHandler.GetSensName(1007));
            // 1005 is the Wall sensor, which has no CO2 reading, so the CO2 handler answers
            // "Custom".
            Assert.Equal("Custom", sys.co2SensHandler.GetSensName(1005));
        }
    }
}
