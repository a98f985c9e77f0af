using System.Linq;
using System.Windows.Forms;
using ConfigLoader;
using Xunit;
using ZendeZo.UserControls;
using ZendeZo.UserControls.LogControls;

namespace Tests.ZendeZoForms
{
    public class DataLogTests : House
    {
        /// <summary>
        /// Data logger > Add signal: the dialog lists the loggable signals and functions not yet
        /// logged; the one added is logged, saved and loaded back, and shows in the log report.
        /// </summary>
        [Fact]
        public void DataLoggerAddsASignalAndSavesItInTheProject()
        {
            UC_DataLog page = new UC_DataLog();
            string[] offered = null;
            WhenShown<LogSignalAddForm>(dlg =>
            {
                ListView list = Find<ListView>(dlg, "list_Signals");
                offered = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                list.Items.Cast<ListViewItem>().Single(i => i.Text == "Hall button").Selected = true;
                Find<Button>(dlg, "btn_Add").PerformClick();
                Find<Button>(dlg, "btn_Close").PerformClick();
            });
            Raise(page, "m_AddSignal_Click", page);

            Assert.Contains("Hall lamp", offered);
            Assert.Contains(offered, n => n.EndsWith("Hall toggle"));
            Fx_DataLog log = Fx_DataLog.GetConfig();
            Assert.Equal("Hall button", Assert.Single(log.DataToLog).ToLog.SignalName);

            SaveAndLoad();
            LogInformation loaded = Assert.Single(Fx_DataLog.GetConfig().DataToLog);
            Assert.Equal("Hall button", loaded.ToLog.SignalName);
            Assert.Equal(DataLogType.Digital, loaded.SignalType);
            Assert.Contains("Hall button", new UC_DataLog().GetHtmlConfig());

            // A logged signal is not offered again.
            WhenShown<LogSignalAddForm>(dlg =>
            {
                offered = Find<ListView>(dlg, "list_Signals").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                Find<Button>(dlg, "btn_Close").PerformClick();
            });
            Raise(page, "m_AddSignal_Click", page);
            Assert.DoesNotContain("Hall button", offered);
            Assert.Contains("Hall lamp", offered);
        }
    }
}
