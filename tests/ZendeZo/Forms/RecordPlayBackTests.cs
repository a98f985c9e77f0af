using System.Data;
using System.Linq;
using System.Windows.Forms;
using ConfigLoader;
using Xunit;
using ZendeZo.UserControls;
using static Tests.ZendeZo.ConfiguratorApp;

namespace Tests.ZendeZoForms
{
    public class RecordPlayBackTests : House
    {
        /// <summary>Ticks the signal of that name in the signal picker and closes it with OK.</summary>
        static string[] Pick(PopUp_FxSignalEntry dlg, string name)
        {
            DataGridView grid = Find<DataGridView>(dlg, "dtgSignals");
            object source = ((BindingSource)grid.DataSource).DataSource;
            DataTable rows = source is DataView ? ((DataView)source).Table : ((DataSet)source).Tables["dtFxSignal"];
            string[] offered = rows.Rows.Cast<DataRow>().Select(r => (string)r["SignalName"]).ToArray();
            rows.Rows.Cast<DataRow>().Single(r => ((string)r["SignalName"]).EndsWith(name))["IsSelected"] = true;
            Find<Button>(dlg, "button_ok").PerformClick();
            return offered;
        }

        /// <summary>
        /// Simulated occupation: the button starts playback and the toggle is recorded; the
        /// pickers offer bus inputs and functions to start with and only recordable functions to
        /// record; both lists are saved and loaded back.
        /// </summary>
        [Fact]
        public void SimulatedOccupationRecordsItsSettingsInTheProject()
        {
            Mf_RecordPlayBack page = Ui(() => Shown(new Mf_RecordPlayBack()));
            string[] startOffered = null, recordOffered = null;

            Answer<PopUp_FxSignalEntry>(dlg => startOffered = Pick(dlg, "Hall button"));
            Ui(() =>
            {
                Raise(page, "common_List_Click_Enter_Hover", Find<ListBox>(page, "list_RecordStart"));
                Raise(page, "m_Add_Click", page);
            });
            Answer<PopUp_FxSignalEntry>(dlg => recordOffered = Pick(dlg, "Hall toggle"));
            Ui(() =>
            {
                Raise(page, "common_List_Click_Enter_Hover", Find<ListBox>(page, "list_SignalToRecord"));
                Raise(page, "m_Add_Click", page);
            });

            Assert.Contains(startOffered, n => n.EndsWith("Hall toggle"));
            Assert.DoesNotContain("Hall lamp", startOffered);
            Assert.DoesNotContain("Hall button", recordOffered);

            SaveAndLoad();
            RecordPlayback rec = RecordPlayback.GetInstance();
            Fx_Signal start = Assert.Single(rec.RecordStart);
            Assert.Equal(Button.Fx_ID, start.Fx_ID);
            Assert.Equal(0, start.Signal_Origin);
            Fx_Signal recorded = Assert.Single(rec.SignalToRecord);
            Assert.Equal(ToggleId, recorded.Fx_ID);
            Assert.Equal(1, recorded.Signal_Origin);
            int[] shown = Ui(() =>
            {
                Mf_RecordPlayBack reopened = Shown(new Mf_RecordPlayBack());
                return new[] { Find<ListBox>(reopened, "list_RecordStart").Items.Count, Find<ListBox>(reopened, "list_SignalToRecord").Items.Count };
            });
            Assert.Equal(new[] { 1, 1 }, shown);
        }
    }
}
