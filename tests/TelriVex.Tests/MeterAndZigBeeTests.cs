/*
 * Tests panel and dialog rules reached directly, without the wizard. They cover how a power meter
 * panel finds or adds the RS485 entry for the MAC address typed, how EnergyMeterGUI maps stored
 * type numbers to list positions and back, that the ZigBee device dialog refuses an EUI already
 * used by another device, and which devices a new ZigBee group may take. The dialogs are shown for
 * real, and their results are checked through DialogResult and the lists they return.
 */
using System.Collections.Generic;
using System.Linq;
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
            // The panel gets the system so that typing a MAC can look up or add an entry in
            // sys.rs485s.
            var panel = new PowerMeterGUI(1, true) { ValmeRaSystem = sys };
            Ui.Find<TextBox>(panel, "textBoxMacAddress").Text = mac;
            return panel;
        }

        [Fact]
        public void PowerMeter_VirtualInstallationReadsOnTheRs485OfItsMac()
        {
            var sys = new ValmeRaSystem();
            // Lower case with colons is turned into upper-case hex without separators:
            // a9:b7:c5:d3:e1:f0 becomes A9B7C5D3E1F0.
            CloudRS485 rs485 = VirtualPowerMeter(sys, "a9:b7:c5:d3:e1:f0").PowerMeter.RS485;

            Assert.Equal("A9B7C5D3E1F0", rs485.MacAddress);
            // The same address written with dashes finds the existing entry, and a three-byte
            // address gets none, so the system still holds a single RS485.
            Assert.Same(rs485, VirtualPowerMeter(sys, "A9-B7-C5-D3-E1-F0").PowerMeter.RS485);
            Assert.Null(VirtualPowerMeter(sys, "A9:B7:C5").PowerMeter.RS485);
            Assert.Single(sys.rs485s);
        }

        [Fact]
        public void EnergyMeter_StoredTypeComesBackThroughTheTypeList()
        {
            var panel = new EnergyMeterGUI(1);
            // Stored type 10 comes back as 10 through the list position, while 7 comes back as 20.
            panel.type = panel.GetListTypeIdx(10);
            Assert.Equal(10, panel.GetDbTypeIdx());
            panel.type = panel.GetListTypeIdx(7);
            Assert.Equal(20, panel.GetDbTypeIdx());
        }

        [Fact]
        public void ZigBeeDevice_EuiOfAnotherDeviceIsRefused()
        {
            var other = new ZigBeeDevice { eui = "00112233445566AA" };
            var edited = new ZigBeeDevice { eui = "00112233445566BB" };
            using (var form = new FormZigBeeDev(new List<ZigBeeDevice> { other, edited }))
            {
                form.SetSquidLinks(new List<CloudSquidLink>());
                // The dialog edits the second device, so its own EUI is accepted while the first
                // device's is not.
                form.Id = edited.Id;
                form.Show();
                // Lower case shows that the comparison with the other device's EUI ignores case.
                form.eui = other.eui.ToLower();
                using (Ui.When<Form>(message => { }))
                {
                    Ui.Click(form, "buttonOk");
                }
                // A refused EUI leaves DialogResult at None, so the dialog stays open.
                Assert.Equal(DialogResult.None, form.DialogResult);

                form.eui = edited.eui;
                Ui.Click(form, "buttonOk");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void ZigbeeGroup_NewGroupTakesOnlyUngroupedDevicesOfItsGateway()
        {
            CloudSquidLink gateway = new CloudSquidLink { Device = new CloudDevice { Name = "GH 1" } };
            CloudSquidLink otherGateway = new CloudSquidLink { Device = new CloudDevice { Name = "GH 2" } };
            var grouped = new ZigBeeDevice { name = "Grouped", cloudSquidLink = gateway };
            var free = new ZigBeeDevice { name = "Free", cloudSquidLink = gateway };
            var elsewhere = new ZigBeeDevice { name = "Elsewhere", cloudSquidLink = otherGateway };
            // given already holds grouped, so the new group on the same gateway can only be
            // offered free; elsewhere belongs to the other gateway.
            var given = new ZigBeeGroup { Name = "Living", Squidlink = gateway, SquidLinkDevice = { grouped } };
            using (var form = new FormZigbeeGroup())
            {
                form.Init(new List<ZigBeeDevice> { grouped, free, elsewhere }, new List<ZigBeeGroup> { given }, new List<CloudSquidLink> { gateway, otherGateway });
                form.Show();
                // Group 0 is selected before the name is typed, so the name Lounge goes to that
                // group, as the asserts below show.
                Ui.Find<ListBox>(form, "listBoxGroups").SelectedIndex = 0;
                Ui.Find<TextBox>(form, "textBoxName").Text = "Lounge";
                Ui.Click(form, "buttonNewGroup");
                var devices = Ui.Find<CheckedListBox>(form, "checkedListBoxDevices");
                Assert.Equal(new[] { "Free" }, devices.Items.Cast<string>());
                devices.SetItemChecked(0, true);

                // The groups returned are new objects: the first keeps given's Id but has the name
                // typed, while given itself still reads Living; the second is the new group with
                // the checked device and the gateway.
                List<ZigBeeGroup> groups = form.GetZigBeeGroups();
                Assert.Equal("Living", given.Name);
                Assert.Equal((given.Id, "Lounge"), (groups[0].Id, groups[0].Name));
                Assert.Equal(new[] { free }, groups[1].SquidLinkDevice);
                Assert.Same(gateway, groups[1].Squidlink);
            }
        }
    }
}
