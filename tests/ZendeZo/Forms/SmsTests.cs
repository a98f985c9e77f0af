using System.Linq;
using System.Windows.Forms;
using ConfigDataLoader;
using ConfigLoader;
using Xunit;
using ZendeZo.UserControls;
using static Tests.ZendeZo.ConfiguratorApp;
using static Tests.ProjectParts;

namespace Tests.ZendeZoForms
{
    public class SmsTests : House
    {
        /// <summary>
        /// SMS setup in the main window: a phone number entered with its country code in its own
        /// box (a number without one is refused), then an incoming command from that number that
        /// switches the toggle, and an outgoing one that a PIR of the hall sends, each added
        /// through its list's menu (the outgoing signal picked among the project's inputs); all
        /// are saved, loaded back and shown in the SMS report.
        /// </summary>
        [Fact]
        public void SmsSetupAddsAPhoneNumberAndACommand()
        {
            Fx_Signal pir = Ui(() => AddSignal(ModuleConfig.GetInstance().Add_Module(new ModuleLocation { Building = "Home", Floor = "Ground", Room = "Hall" }, "BEL-PIR90"), "BEL-PIR90", 1, 0, "Hall PIR"));
            OpenProject();
            Click(Field<Button>(Main, "Btn_Sms"));
            UserControl_SMS page = Field<UserControl_SMS>(Main, "uc_SMS");
            Messages.Clear();
            Choose(Ui(() => Find<ListBox>(page, "list_Phonenumbers")), "m_Add", Answering<Pu_SMSnumber>(dlg =>
            {
                Find<TextBox>(dlg, "txt_Number").Text = "12 34 56 78";
                // Posted, so that the harness (whose answer this is) can close the message box.
                dlg.BeginInvoke((MethodInvoker)(() =>
                {
                    Find<Button>(dlg, "button_ok").PerformClick();
                    Find<TextBox>(dlg, "txt_CountryCode").Text = "45";
                    Find<Button>(dlg, "button_ok").PerformClick();
                }));
            }));
            Assert.Equal(new[] { "Not a valid number" }, Messages.ToArray());
            Assert.Equal(new[] { "+4512345678" }, Ui(() => Find<ListBox>(page, "list_Phonenumbers").Items.Cast<string>().ToArray()));

            Choose(Ui(() => Find<ListBox>(page, "list_Incomming")), "m_Add", Answering<PU_SMSInOut>(dlg =>
            {
                Find<ComboBox>(dlg, "cbo_Number").SelectedItem = "+4512345678";
                Find<TextBox>(dlg, "txt_smsTxt").Text = "hall on";
                ComboBox signal = Find<ComboBox>(dlg, "cbo_Signal");
                signal.SelectedItem = signal.Items.Cast<string>().Single(s => s.EndsWith("Hall toggle"));
                Find<Button>(dlg, "button_ok").PerformClick();
            }));

            string[] offered = null;
            Choose(Ui(() => Find<ListBox>(page, "list_OutGoing")), "m_Add", Answering<PU_SMSInOut>(dlg =>
            {
                Find<ComboBox>(dlg, "cbo_Number").SelectedItem = "+4512345678";
                Find<TextBox>(dlg, "txt_smsTxt").Text = "MOTION ALERT";
                ComboBox signal = Find<ComboBox>(dlg, "cbo_Signal");
                offered = signal.Items.Cast<string>().ToArray();
                signal.SelectedItem = "Hall PIR";
                Find<Button>(dlg, offered.Contains("Hall PIR") ? "button_ok" : "button_cancel").PerformClick();
            }));
            Assert.Contains("Hall PIR", offered);
            Assert.Contains("Hall button", offered);

            SaveAndLoad();
            GsmConfig gsm = GsmConfig.GetInstance();
            SmsNumber number = Assert.Single(gsm.SMSsettings.PhoneNumners);
            Assert.Equal("+4512345678", number.Number);
            SmsCommand command = Assert.Single(gsm.SMSincomming);
            Assert.Equal("hall on", command.Text);
            Assert.Equal(ToggleId, command.Signal.Fx_ID);
            Assert.Equal(number.index, command.NumberImdex);
            SmsCommand alert = Assert.Single(gsm.SMSoutgoing);
            Assert.Equal("MOTION ALERT", alert.Text);
            Assert.Equal(pir.Fx_ID, alert.Signal.Fx_ID);

            // An outgoing command left on all numbers shows that caption in the report.
            Choose(Ui(() => Find<ListBox>(page, "list_OutGoing")), "m_Add", Answering<PU_SMSInOut>(dlg =>
            {
                Find<TextBox>(dlg, "txt_smsTxt").Text = "BUTTON PRESSED";
                Find<ComboBox>(dlg, "cbo_Signal").SelectedItem = "Hall button";
                Find<Button>(dlg, "button_ok").PerformClick();
            }));
            string report = Ui(() => new UserControl_SMS().ViewSmsSetup());
            Assert.Contains("<td><b>All Number on list</b></td><td>BUTTON PRESSED</td>", report);
            Assert.Contains("+4512345678", report);
            Assert.Contains("hall on", report);
            Assert.Contains("MOTION ALERT", report);
        }
    }
}
