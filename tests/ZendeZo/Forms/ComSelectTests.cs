/*
 * Checks ComSelect.showme against the controller list that StartForm.myCommands holds. The test
 * subscribes to Comm_Command_Irq and records each queued command as a pair of command number and
 * target. It fills the list with AddNewUdp, opens the dialog on the UI thread, and answers it with
 * House.Answer or leaves it unanswered. The finally block unsubscribes and clears the list, so
 * later tests see neither.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;
using ZendeZo;
using ZendeZo.Communication;
using static Tests.ZendeZo.ConfiguratorApp;

namespace Tests.ZendeZoForms
{
    public class ComSelectTests
    {
        /// <summary>
        /// The controllers that answered the search (as the worker records them) are offered; the
        /// one chosen, the second by address, is queued to the worker as its target by index and
        /// named for the status bar. A single answer is taken without asking.
        /// </summary>
        [Fact]
        public void TheChosenControllerBecomesTheTarget()
        {
            // Each queued command is stored as {CommandNumber, Target}.
            List<int[]> queued = new List<int[]>();
            ComCommandCenter.commandDelegate record = (s, c) => queued.Add(new[] { c.CommandNumber, c.Target });
            StartForm.myCommands.Comm_Command_Irq += record;
            try
            {
                string[] offered = null;
                House.Answer<ComSelect>(dlg =>
                {
                    ListView list = House.Find<ListView>(dlg, "list_Controllers");
                    offered = list.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text + " " + i.SubItems[2].Text + " " + i.SubItems[3].Text).ToArray();
                    // The second row is Kitchen. The expected target is 1, its row position, not
                    // its insertion position 0.
                    list.Items[1].Selected = true;
                    House.Find<Button>(dlg, "btn_Connect").PerformClick();
                });
                DialogResult chosen = Ui(() =>
                {
                    // The list is cleared first, so only these two controllers are offered.
                    StartForm.myCommands.ClearUdpList();
                    StartForm.myCommands.AddNewUdp("Kitchen", "00-11-22-33-44-66", "3.02.04", "DHCP", new IPEndPoint(IPAddress.Parse("127.0.0.3"), 48006));
                    StartForm.myCommands.AddNewUdp("Hall", "00-11-22-33-44-55", "3.02.04", "DHCP", new IPEndPoint(IPAddress.Parse("127.0.0.2"), 48006));
                    return ComSelect.showme("Select one of the controllers on the list.", "Connect", "Cancel", "Refresh", "Controllers", "IP Address", "Name");
                });
                Assert.Equal(DialogResult.OK, chosen);
                Assert.Equal(new[] { "127.0.0.2 Hall 00:11:22:33:44:55 3.02.04", "127.0.0.3 Kitchen 00:11:22:33:44:66 3.02.04" }, offered);
                Assert.Equal(new[] { (int)ComandList.Select_Target, 1 }, Assert.Single(queued));
                Assert.Equal("Kitchen", ComSelect.controllerName);

                queued.Clear();
                // The hook declines every form, so the OK result must come without the dialog
                // being answered.
                OnDialog = f => false;
                chosen = Ui(() =>
                {
                    StartForm.myCommands.ClearUdpList();
                    StartForm.myCommands.AddNewUdp("Hall", "00-11-22-33-44-55", "3.02.04", "DHCP", new IPEndPoint(IPAddress.Parse("127.0.0.2"), 48006));
                    return ComSelect.showme("", "", "", "", "", "", "");
                });
                Assert.Equal(DialogResult.OK, chosen);
                Assert.Equal(new[] { (int)ComandList.Select_Target, 0 }, Assert.Single(queued));
                Assert.Equal("Hall", ComSelect.controllerName);
            }
            finally
            {
                StartForm.myCommands.Comm_Command_Irq -= record;
                // The list is cleared through Ui, on the UI thread, like the calls that filled it.
                Ui(() => StartForm.myCommands.ClearUdpList());
            }
        }
    }
}
