using System.Linq;
using System.Windows.Forms;
using ConfigLoader;
using Xunit;
using ZendeZo.UserControls;
using ZendeZo.UserControls.LogControls;
using static Tests.ZendeZo.ConfiguratorApp;

namespace Tests.ZendeZoForms
{
    public class DataLogTests : House
    {
        static string[] Offered(LogSignalAddForm dlg)
        {
            return Find<ListView>(dlg, "list_Signals").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>
        /// Data logger > Add signal: the dialog lists the loggable signals and functions not yet
        /// logged; the one added is logged, saved and loaded back, shows in the log report and is
        /// not offered again.
        /// </summary>
        [Fact]
        public void DataLoggerAddsASignalAndSavesItInTheProject()
        {
            string[] offered = null;
            Answer<LogSignalAddForm>(dlg =>
            {
                offered = Offered(dlg);
                Find<ListView>(dlg, "list_Signals").Items.Cast<ListViewItem>().Single(i => i.Text == "Hall button").Selected = true;
                Find<Button>(dlg, "btn_Add").PerformClick();
                Find<Button>(dlg, "btn_Close").PerformClick();
            });
            UC_DataLog page = Ui(() => Shown(new UC_DataLog()));
            Ui(() => Raise(page, "m_AddSignal_Click", page));

            Assert.Contains("Hall lamp", offered);
            Assert.Contains(offered, n => n.EndsWith("Hall toggle"));
            Assert.Equal("Hall button", Assert.Single(Fx_DataLog.GetConfig().DataToLog).ToLog.SignalName);

            SaveAndLoad();
            LogInformation loaded = Assert.Single(Fx_DataLog.GetConfig().DataToLog);
            Assert.Equal("Hall button", loaded.ToLog.SignalName);
            Assert.Equal(DataLogType.Digital, loaded.SignalType);
            Assert.Contains("Hall button", Ui(() => new UC_DataLog().GetHtmlConfig()));

            Answer<LogSignalAddForm>(dlg => { offered = Offered(dlg); dlg.Close(); });
            Ui(() => Raise(page, "m_AddSignal_Click", page));
            Assert.DoesNotContain("Hall button", offered);
            Assert.Contains("Hall lamp", offered);
        }
    }
}
