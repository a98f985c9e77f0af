/*
 * Carries an incoming SMS's sender number, text and password to event handlers. Its fields are
 * public and can be filled by either constructor or by the Set methods.
 */
using System;

namespace GsmModemUnit
{
    public class SmsInEventArgs : System.EventArgs 
    { 
        public string m_PhoneNumberString = "";
        public string m_SmsEventText = "";
        public string m_ReceivedPassword = "";

        public SmsInEventArgs()
        {
        }

        public SmsInEventArgs(string PhoneNumberString, string SmsEventText, string SmsPassword)
        {
            m_PhoneNumberString = PhoneNumberString;
            m_SmsEventText = SmsEventText;
            m_ReceivedPassword = SmsPassword;
        }

        /// <summary>
        /// Each setter ignores an empty string and keeps the previous value. Null is not equal to
        /// the empty string, so it passes the check and is stored.
        /// </summary>
        public void SetPhoneNumberString(string PhoneNumber)
        {
            if (PhoneNumber != "")
            {
                m_PhoneNumberString = PhoneNumber;
            }
        }

        public void SetSmsEventString(string SmsEventString)
        {
            if (SmsEventString != "")
            {
                m_SmsEventText = SmsEventString;
            }
        }

        public void SetSmsPassword(string Password)
        {
            if (Password != "")
            {
                m_ReceivedPassword = Password;
            }
        }
    }
}
