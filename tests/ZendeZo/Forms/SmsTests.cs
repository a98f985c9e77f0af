using System.Linq;
using System.Windows.Forms;
using ConfigLoader;
using Xunit;
using ZendeZo.UserControls;

namespace Tests.ZendeZoForms
{
    public class SmsTests : House
    {
        /// <summary>
        /// SMS setup: a phone number entered with its country code in its own box, then an
        /// incoming command for that number that switches the toggle; both are saved, loaded back
        /// and shown in the SMS report. A number without country code is refused.
        /// </summary>
        [Fact]
        public void SmsSetupAddsAPhoneNumberAndACommand()
        {
            UserControl_SMS page = Shown(new UserControl_SMS());
            ListBox numbers = Find<ListBox>(page, "list_Phonenumbers");
            Raise(page, "common_List_Click_Enter_Hover", numbers);
            bool refused = false;
            WhenShown<Pu_SMSnumber>(dlg =>
            {
                Find<TextBox>(dlg, "txt_Number").Text = "12 34 56 78";
                WhenMessageBox(msg => { refused = true; msg.Close(); });
                Find<Button>(dlg, "button_ok").PerformClick();
                Find<TextBox>(dlg, "txt_CountryCode").Text = "45";
                Find<Button>(dlg, "button_ok").PerformClick();
            });
            Raise(page, "m_Add_Click", page);
            Assert.True(refused);
            Assert.Equal(new[] { "+4512345678" }, numbers.Items.Cast<string>().ToArray());

            ListBox incoming = Find<ListBox>(page, "list_Incomming");
            Raise(page, "common_List_Click_Enter_Hover", incoming);
            WhenShown<PU_SMSInOut>(dlg =>
            {
                Find<ComboBox>(dlg, "cbo_Number").SelectedItem = "+4512345678";
                Find<TextBox>(dlg, "txt_smsTxt").Text = "hall on";
                ComboBox signal = Find<ComboBox>(dlg, "cbo_Signal");
                signal.SelectedItem = signal.Items.Cast<string>().Single(s => s.EndsWith("Hall toggle"));
                Find<Button>(dlg, "button_ok").PerformClick();
            });
            Raise(page, "m_Add_Click", page);

            SaveAndLoad();
            GsmConfig gsm = GsmConfig.GetInstance();
            SmsNumber number = Assert.Single(gsm.SMSsettings.PhoneNumners);
            Assert.Equal("+4512345678", number.Number);
            SmsCommand command = Assert.Single(gsm.SMSincomming);
            Assert.Equal("hall on", command.Text);
            Assert.Equal(ToggleId, command.Signal.Fx_ID);
            Assert.Equal(number.index, command.NumberImdex);
            string report = new UserControl_SMS().ViewSmsSetup();
            Assert.Contains("+4512345678", report);
            Assert.Contains("hall on", report);
        }
    }
}
