using System.Collections.Generic;
using System.Windows.Forms;
using TelriVex.Cloud;
using TelriVex.GuiComponents;
using TelriVex.Models;
using Xunit;

namespace TelriVex.Tests
{
    /// <summary>
    /// Rules of the meter panels and the ZigBee dialogs that the device pages do not reach.
    /// </summary>
    [Collection("Dialogs")]
    public class MeterAndZigBeeTests
    {
        static PowerMeterGUI VirtualPowerMeter(ValmeRaSystem sys, string mac)
        {
            var panel = new PowerMeterGUI(1, true) { ValmeRaSystem = sys };
            Ui.Find<TextBox>(panel, "textBoxMacAddress").Text = mac;
            return panel;
        }

        [Fact]
        public void PowerMeter_VirtualInstallationReadsOnTheRs485OfItsMac()
        {
            var sys = new ValmeRaSystem();
            CloudRS485 rs485 = VirtualPowerMeter(sys, "a9:b7:c5:d3:e1:f0").PowerMeter.RS485;

            Assert.Equal("A9B7C5D3E1F0", rs485.MacAddress);
            Assert.Same(rs485, VirtualPowerMeter(sys, "A9-B7-C5-D3-E1-F0").PowerMeter.RS485);
            Assert.Null(VirtualPowerMeter(sys, "A9:B7:C5").PowerMeter.RS485);
            Assert.Single(sys.rs485s);
        }

        [Fact]
        public void EnergyMeter_StoredTypeComesBackThroughTheTypeList()
        {
            var panel = new EnergyMeterGUI(1);
            panel.type = panel.GetListTypeIdx(10);
            Assert.Equal(10, panel.GetDbTypeIdx());
            panel.type = panel.GetListTypeIdx(7);
            Assert.Equal(20, panel.GetDbTypeIdx());
        }
    }
}
