using System.Linq;
using System.Windows.Forms;
using ConfigLoader;
using Xunit;
using ZendeZo.UserControls;
using static Tests.ZendeZo.ConfiguratorApp;

namespace Tests.ZendeZoForms
{
    public class SmsTests : House
    {
        /// <summary>
        /// SMS setup: a phone number entered with its country code in its own box (a number
        /// without one is refused), then an incoming command from that number that switches the
        /// toggle; both are saved, loaded back and shown in the SMS report.
        /// </summary>
        [Fact]
        public void SmsSetupAddsAPhoneNumberAndACommand()
        {
            UserControl_SMS page = Ui(() => Shown(new UserControl_SMS()));
            Messages.Clear();
            Answer<Pu_SMSnumber>(dlg =>
            {
                Find<TextBox>(dlg, "txt_Number").Text = "12 34 56 78";
                // Posted, so that the harness (whose answer this is) can close the message box.
                dlg.BeginInvoke((MethodInvoker)(() =>
                {
                    Find<Button>(dlg, "button_ok").PerformClick();
                    Find<TextBox>(dlg, "txt_CountryCode").Text = "45";
                    Find<Button>(dlg, "button_ok").PerformClick();
                }));
            });
            Ui(() =>
            {
                Raise(page, "common_List_Click_Enter_Hover", Find<ListBox>(page, "list_Phonenumbers"));
                Raise(page, "m_Add_Click", page);
            });
            Assert.Equal(new[] { "Not a valid number" }, Messages.ToArray());
            Assert.Equal(new[] { "+4512345678" }, Ui(() => Find<ListBox>(page, "list_Phonenumbers").Items.Cast<string>().ToArray()));

            Answer<PU_SMSInOut>(dlg =>
            {
                Find<ComboBox>(dlg, "cbo_Number").SelectedItem = "+4512345678";
                Find<TextBox>(dlg, "txt_smsTxt").Text = "hall on";
                ComboBox signal = Find<ComboBox>(dlg, "cbo_Signal");
                signal.SelectedItem = signal.Items.Cast<string>().Single(s => s.EndsWith("Hall toggle"));
                Find<Button>(dlg, "button_ok").PerformClick();
            });
            Ui(() =>
            {
                Raise(page, "common_List_Click_Enter_Hover", Find<ListBox>(page, "list_Incomming"));
                Raise(page, "m_Add_Click", page);
            });

            SaveAndLoad();
            GsmConfig gsm = GsmConfig.GetInstance();
            SmsNumber number = Assert.Single(gsm.SMSsettings.PhoneNumners);
            Assert.Equal("+4512345678", number.Number);
            SmsCommand command = Assert.Single(gsm.SMSincomming);
            Assert.Equal("hall on", command.Text);
            Assert.Equal(ToggleId, command.Signal.Fx_ID);
            Assert.Equal(number.index, command.NumberImdex);
            string report = Ui(() => new UserControl_SMS().ViewSmsSetup());
            Assert.Contains("+4512345678", report);
            Assert.Contains("hall on", report);
        }
    }
}
