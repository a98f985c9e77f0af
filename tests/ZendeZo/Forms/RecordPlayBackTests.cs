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
        /// <summary>
        /// Simulated occupation in the main window: the button starts playback and the toggle is
        /// recorded, each ticked in the signal picker that its list's menu opens; the pickers
        /// offer bus inputs and functions to start with and only recordable functions to record;
        /// both lists are saved, loaded back and shown again.
        /// </summary>
        [Fact]
        public void SimulatedOccupationRecordsItsSettingsInTheProject()
        {
            OpenProject();
            Click(Field<Button>(Main, "btn_RecPb"));
            Mf_RecordPlayBack page = Field<Mf_RecordPlayBack>(Main, "uc_RecordPlayBack");
            string[] startOffered = PickSignal(Ui(() => Find<ListBox>(page, "list_RecordStart")), "Hall button", "m_Add");
            string[] recordOffered = PickSignal(Ui(() => Find<ListBox>(page, "list_SignalToRecord")), "Hall toggle", "m_Add");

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
            Click(Field<Button>(Main, "Btn_Sms"));
            Click(Field<Button>(Main, "btn_RecPb"));
            Assert.Equal(new[] { 1, 1 }, Ui(() => new[] { Find<ListBox>(page, "list_RecordStart").Items.Count, Find<ListBox>(page, "list_SignalToRecord").Items.Count }));
        }
    }
}
