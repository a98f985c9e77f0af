using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZendeZo;

namespace Tests.ZendeZoForms
{
    public class ComSelectTests
    {
        static string Status(string label)
        {
            return ((ToolStripItem)typeof(StartForm).GetField(label, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Configurator.Form)).Text;
        }

        /// <summary>
        /// Two controllers on this machine answer the running configurator's search; it asks which
        /// one to use, and the one chosen (the second by address) becomes the worker's target,
        /// named in the status bar.
        /// </summary>
        [Fact]
        public void TheChosenControllerBecomesTheTarget()
        {
            StartForm main = Configurator.Form;
            bool answering = true;
            int kitchenPort = 0;
            Thread controllers = new Thread(() =>
            {
                using (UdpClient hall = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.2"), 0)))
                using (UdpClient kitchen = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.3"), 0)))
                {
                    kitchenPort = ((IPEndPoint)kitchen.Client.LocalEndPoint).Port;
                    IPEndPoint tool = new IPEndPoint(IPAddress.Loopback, 48006);
                    byte[] a = Encoding.ASCII.GetBytes("ZendeZo:Hall:00-11-22-33-44-55:3.02.04:DHCP");
                    byte[] b = Encoding.ASCII.GetBytes("ZendeZo:Kitchen:00-11-22-33-44-66:3.02.04:DHCP");
                    while (answering)
                    {
                        hall.Send(a, a.Length, tool);
                        kitchen.Send(b, b.Length, tool);
                        // One answer per search, as a controller gives; the worker ends its search
                        // after a quiet half second.
                        Thread.Sleep(3000);
                    }
                }
            });
            controllers.IsBackground = true;
            controllers.Start();

            string[] offered = null;
            bool chosen = false;
            House.WhenShown<Form>(f => f.GetType().Name == "ComSelect", dlg =>
            {
                ListView list = House.Find<ListView>(dlg, "list_Controllers");
                offered = list.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text + " " + i.SubItems[2].Text).ToArray();
                list.Items[1].Selected = true;
                House.Find<Button>(dlg, "btn_Connect").PerformClick();
                answering = false;
                chosen = true;
            });
            DateTime until = DateTime.Now.AddSeconds(30);
            while (!(chosen && Status("TS_IpPort").Contains("127.0.0.3")) && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            answering = false;

            Assert.Equal(new[] { "127.0.0.2 Hall 00:11:22:33:44:55", "127.0.0.3 Kitchen 00:11:22:33:44:66" }, offered);
            Assert.Equal("Ip: 127.0.0.3:" + kitchenPort, Status("TS_IpPort"));
            Assert.Equal("Kitchen", Status("ControllerNameText"));
        }
    }
}
