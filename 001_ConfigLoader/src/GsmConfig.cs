/*
 * Reads and writes the SMS section of a configuration text: phone numbers with indices, SMS
 * settings, and lists of incoming and outgoing SMS commands. ParseConfig is fed one tokenized line
 * at a time and waits for the [SMS SETUP] start tag before reading setting keys. Between an SMSin
 * or SMSout marker and its END marker it hands each line to the SmsCommand held in SMSIO, which is
 * added to SMSincomming or SMSoutgoing when the END marker arrives. GetSccConfig and GetDupConfig
 * write the same data back out in two formats, and both produce output only when the global
 * configuration reports a GSM modem. The phone helpers look up, add, replace and remove numbers by
 * their text or index.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ConfigDataLoader.ErrorHandler;
using ProductDataLoader;

namespace ConfigLoader
{
    public class GsmConfig
    {
        //Constant config descriptions
        private const string CrLf = "\r\n";
        private const string eq = "=";
        private const string tab = "\t";
        
        /// <summary>
        /// Section markers; ParseConfig compares them against a line that consists of a single
        /// token.
        /// </summary>
        private const string sSMSStartTag = "[SMS SETUP]";
        private const string sSMSEndTag = "[END SMS SETUP]";

        private const string sEraseSim = "EraseSim";
        private const string sMakeVoiceCall = "VoiceCall";
        private const string sChkPassw = "ChkPass";
        private const string sLeadText = "LeadText";
        private const string sNoCount = "PhoneIndex";
        private const string sPhoneNo = "PhoneNo";
        private const string sPassw = "PassW";
        private const string sReceivedUnknownSms = "ReceivedUnknownSms";

        /// <summary>
        /// Markers that open and close one outgoing or incoming command block; the SCC writer emits
        /// them bare, while the DUP writer uses bracketed literals instead.
        /// </summary>
        private const string sSMSOut = "SMSout";
        private const string sSMSENDOut = "END SMSout";
        private const string sSMSIn = "SMSin";
        private const string sSMSENDIn = "END SMSin";

        private static object syncLock = new object();
        private static GsmConfig instance;
        /// <summary>
        /// Lazily creates the shared instance; the lock with a second null check keeps two threads
        /// from both constructing it. The constructor is public as well, so objects made with new
        /// are independent of this one.
        /// </summary>
        public static GsmConfig GetInstance()
        {
            if (instance == null)
            {
                lock (syncLock)
                {
                    if (instance == null)
                    {
                        instance = new GsmConfig();
                    }
                }
            }
            return instance;
        }

        /// <summary>
        /// Shared global settings; its GSMmodem flag decides whether either writer produces any
        /// output.
        /// </summary>
        private GlobalConfiguration myGlobalConfig = GlobalConfiguration.GetInstance();
        /// <summary>
        /// Command currently being filled between an SMSin or SMSout marker and its END marker; a
        /// fresh object replaces it at each opening marker.
        /// </summary>
        private SmsCommand SMSIO = new SmsCommand();
        public List<SmsCommand> SMSincomming = new List<SmsCommand>();
        public List<SmsCommand> SMSoutgoing = new List<SmsCommand>();
        public GsmConfig()
        {
            ResetConfig();
        }
        public SMSsetup SMSsettings = new SMSsetup();
        /// <summary>
        /// Clears the settings, both command lists and the start-tag flag, so a new parse starts
        /// outside the section; GetIn, GetOut and SMSIO keep their values.
        /// </summary>
        public void ResetConfig()
        {
            SMSsettings = new SMSsetup();
            SMSincomming = new List<SmsCommand>();
            SMSoutgoing = new List<SmsCommand>();
            StartTagFound = false;
        }

        /// <summary>
        /// Tmp is only checked for null; the answer then depends on whether this instance holds at
        /// least one incoming or outgoing command. Phone numbers and settings alone give false.
        /// </summary>
        public bool HoldsConfig(GsmConfig Tmp)
        {
            if (Tmp != null)
            {
                if (SMSincomming.Count > 0 || SMSoutgoing.Count > 0)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Searches incoming and then outgoing commands for a signal whose CompareTo with fxs
        /// returns 0, stopping at the first match.
        /// </summary>
        public bool HasSignal(Fx_Signal fxs)
        {
            foreach (SmsCommand sInc in SMSincomming)
            {
                if (sInc.Signal.CompareTo(fxs) == 0)
                {
                    return true;
                }
            }
            foreach (SmsCommand sOut in SMSoutgoing)
            {
                if (sOut.Signal.CompareTo(fxs) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the index of the first entry whose number text matches exactly, or -1 if none
        /// does.
        /// </summary>
        public int GetPhoneNoIndex(string No)
        {
            foreach (SmsNumber tel in SMSsettings.PhoneNumners)
            {
                if (tel.Number == No)
                    return tel.index;
            }
            return -1;
        }
        /// <summary>
        /// Returns null when no entry has the given index.
        /// </summary>
        public string GetPhoneNo(int Index)
        {
            foreach (SmsNumber tel in SMSsettings.PhoneNumners)
            {
                if (tel.index == Index)
                    return tel.Number;
            }
            return null;
        }
        /// <summary>
        /// When nothing matches, a new SmsNumber is returned rather than null, so callers must
        /// inspect its fields to detect a miss.
        /// </summary>
        public SmsNumber GetPhoneNo(string No)
        {
            foreach (SmsNumber tel in SMSsettings.PhoneNumners)
            {
                if (tel.Number == No)
                    return tel;
            }
            return new SmsNumber();
        }
        /// <summary>
        /// Replaces the stored entry that has the same index as No; with several such entries the
        /// last one is replaced. An index that is not present adds nothing, so new entries must go
        /// through AddPhoneNo.
        /// </summary>
        public void InsertSmsNumber(SmsNumber No)
        {
            bool Found = false;
            int i = 0;
            int ix = 0;
            foreach (SmsNumber SN in SMSsettings.PhoneNumners)
            {
                if (SN.index == No.index)
                {
                    Found = true;
                    ix = i;
                }
                i++;
            }
            if (Found)
            {
                SMSsettings.PhoneNumners[ix] = No;
            }
        }
        /// <summary>
        /// Gives the number the lowest index from 1 to NoCount that no entry uses, or NoCount + 1
        /// when all are taken, then appends it and raises NoCount. Example: NoCount 3 with indices
        /// 1 and 3 gives index 2; indices 1, 2 and 3 give 4; NoCount 0 skips the loop and keeps 1.
        /// </summary>
        public void AddPhoneNo(string No)
        {
            SmsNumber Tel = new SmsNumber();
            Tel.Number = No;
            Tel.index = 1;
            bool inside = false;
            for (int i = 1; i < SMSsettings.NoCount + 1; i++)
            {
                inside = false;
                foreach (SmsNumber s in SMSsettings.PhoneNumners)
                {
                    if (s.index == i)
                    {
                        inside = true;
                        break;
                    }
                }
                if (!inside)
                {
                    Tel.index = i;
                    // Setting i to NoCount makes the loop's increment end it, keeping the free
                    // index just found.
                    i = SMSsettings.NoCount;
                }
                else
                {
                    // Provisional value, used if every later index is also taken.
                    Tel.index = i + 1;
                }
            }
            SMSsettings.PhoneNumners.Add(Tel);
            SMSsettings.NoCount++;
        }
        /// <summary>
        /// Removes the first entry with this exact number text; NoCount is decremented on every
        /// call.
        /// </summary>
        public void RemovePhoneNo(string No)
        {
            SmsNumber Tel = new SmsNumber();
            foreach (SmsNumber stel in SMSsettings.PhoneNumners)
            {
                if (stel.Number == No)
                {
                    Tel = stel;
                    break;
                }
            }
            SMSsettings.PhoneNumners.Remove(Tel);
            SMSsettings.NoCount--;
        }

        /// <summary>
        /// Text written under the ReceivedUnknownSms key in the DUP format only.
        /// </summary>
        protected String m_ReceivedUnknownSmsText;
        public String SMSReceivedUnknownSms
        {
            get { return m_ReceivedUnknownSmsText; }
            set { m_ReceivedUnknownSmsText = value; }
        }

        //SCC File Format
        public string GetSccConfig()
        {
            // Builds the SCC text: settings as key=value lines with booleans written as True or
            // False, which ParseConfig reads back, then PhoneIndex, one PhoneNo=number,index line
            // per number, and each command between its marker lines. Returns an empty string when
            // GSMmodem is false or when the settings or the phone list is null.
            String Result = "";
            if (myGlobalConfig.GSMmodem)
            {
                if (SMSsettings != null)
                {
                    if (SMSsettings.PhoneNumners != null)
                    {
                        Result += sSMSStartTag + CrLf;
                        Result += sEraseSim + eq + SMSsettings.EraseSimByStartup + CrLf;
                        Result += sMakeVoiceCall + eq + SMSsettings.MakeVoiceCallBeforeSms + CrLf;
                        Result += sChkPassw + eq + SMSsettings.CheckPassword + CrLf;
                        Result += sLeadText + eq + SMSsettings.SMS_LeadText + CrLf;
                        Result += sPassw + eq + SMSsettings.SMSPassWord + CrLf;
                        Result += sNoCount + eq + SMSsettings.NoCount.ToString() + CrLf;
                        if (SMSsettings.PhoneNumners.Count > 0)
                        {
                            foreach (SmsNumber tel in SMSsettings.PhoneNumners)
                            {
                                // Entries with null or empty number text are left out, though
                                // PhoneIndex still reports NoCount.
                                if (tel.Number != null && tel.Number != "")
                                {
                                    Result += sPhoneNo + eq + tel.Number + "," + tel.index.ToString() + CrLf;
                                }
                            }
                        }
                        if (SMSincomming != null)//Incomming start
                        {
                            if (SMSincomming.Count > 0)
                            {
                                foreach (SmsCommand Sio in SMSincomming)
                                {
                                    Result += sSMSIn + CrLf;
                                    // Incoming commands are written with OutGoing false, which
                                    // gives Target, Action, FromNumber and Command keys; the
                                    // outgoing ones below use Source, Event, ToNumber and Text.
                                    Result += Sio.GetSccConfig(Sio, false);
                                    Result += sSMSENDIn + CrLf;
                                }
                            }
                        }//Incomming end
                        if (SMSoutgoing != null)
                        {
                            if (SMSoutgoing.Count > 0)
                            {
                                foreach (SmsCommand Sio in SMSoutgoing)
                                {
                                    Result += sSMSOut + CrLf;
                                    Result += Sio.GetSccConfig(Sio, true);
                                    Result += sSMSENDOut + CrLf;
                                }
                            }
                        }
                        // The section ends with a blank line after the end tag.
                        Result += sSMSEndTag + CrLf + CrLf;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Builds the DUP format: booleans as 1 or 0, the ReceivedUnknownSms text added and no
        /// PhoneIndex line, each phone number as a tab-indented block with the index and then the
        /// number, and commands in bracketed SMSin/SMSout blocks filled by SmsCommand.GetDupConfig.
        /// The same GSMmodem and null conditions as GetSccConfig apply.
        /// </summary>
        public string GetDupConfig()
        {
            String Result = "";
            if (myGlobalConfig.GSMmodem)
            {
                if (SMSsettings != null)
                {
                    if (SMSsettings.PhoneNumners != null)
                    {
                        Result += "[SMS SETUP]" + CrLf;
                        string state = "";
                        if (SMSsettings.EraseSimByStartup) state = "1"; else state = "0";
                        Result += sEraseSim + eq + state + CrLf;
                        if (SMSsettings.MakeVoiceCallBeforeSms) state = "1"; else state = "0";
                        Result += sMakeVoiceCall + eq + state + CrLf;
                        if (SMSsettings.CheckPassword) state = "1"; else state = "0";
                        Result += sChkPassw + eq + state + CrLf;
                        Result += sLeadText + eq + SMSsettings.SMS_LeadText + CrLf;
                        Result += sPassw + eq + SMSsettings.SMSPassWord + CrLf;
                        Result += sReceivedUnknownSms + eq + m_ReceivedUnknownSmsText + CrLf;
                        if (SMSsettings.PhoneNumners.Count > 0)
                        {
                            foreach (SmsNumber tel in SMSsettings.PhoneNumners)
                            {
                                if (tel.Number != null && tel.Number != "")
                                {
                                    Result += tab + "[PhoneNumber]" + CrLf;
                                    Result += tab + tel.index.ToString() + CrLf;
                                    Result += tab + tel.Number + CrLf;
                                    Result += tab + "[END PhoneNumber]" + CrLf;
                                }
                            }
                        }
                        if (SMSincomming != null)//Incomming start
                        {
                            if (SMSincomming.Count > 0)
                            {
                                foreach (SmsCommand Sio in SMSincomming)
                                {
                                    Result += "[SMSin]" + CrLf;
                                    Result += Sio.GetDupConfig(Sio);
                                    Result += "[END SMSin]" + CrLf;
                                }
                            }
                        }//Incomming end
                        if (SMSoutgoing != null)
                        {
                            if (SMSoutgoing.Count > 0)
                            {
                                foreach (SmsCommand Sio in SMSoutgoing)
                                {
                                    Result += "[SMSout]" + CrLf;
                                    Result += Sio.GetDupConfig(Sio);
                                    Result += "[END SMSout]" + CrLf;
                                }
                            }
                        }
                        Result += "[END SMS SETUP]" + CrLf + CrLf;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Parser state kept between calls: GetOut or GetIn is set while inside a command block,
        /// and StartTagFound while inside the SMS section.
        /// </summary>
        private bool GetOut = false;
        private bool GetIn = false;
        private bool StartTagFound = false;
        /// <summary>
        /// Takes one line already split into tokens and returns true for a line consumed inside the
        /// section. Before the start tag, only a single [SMS SETUP] token is accepted, returning
        /// true; everything else returns false.
        /// </summary>
        public bool ParseConfig(String[] ToParse)
        {
            if (!StartTagFound)
            {
                if (ToParse.Length == 1)
                {
                    if (ToParse[0] == sSMSStartTag)
                    {
                        StartTagFound = true;
                        return true;
                    }
                }
                return false;
            }
            // Single-token lines are markers and always return false here, even inside the
            // section; the end tag also leaves the section. These lines are not passed on to the
            // command parser.
            if (ToParse.Length == 1)
            {
                switch (ToParse[0])
                {
                    case sSMSEndTag:
                        StartTagFound = false;
                        return false;
                    case sSMSOut:
                        SMSIO = new SmsCommand();
                        GetOut = true;
                        break;
                    case sSMSENDOut:
                        // SMSIO is added by reference at its END marker; the next opening marker
                        // creates a new object, so the stored one is not changed afterwards by
                        // this parser.
                        SMSoutgoing.Add(SMSIO);
                        GetOut = false;
                        break;
                    case sSMSIn:
                        SMSIO = new SmsCommand();
                        GetIn = true;
                        break;
                    case sSMSENDIn:
                        SMSincomming.Add(SMSIO);
                        GetIn = false;
                        break;
                    default:
                        break;
                }
                return false;
            }
            // Two-token lines are a key and a value. These setting keys are checked even inside a
            // command block; command keys fall to the default case here and are handled by the
            // delegation below.
            if (ToParse.Length == 2)
            {
                if (StartTagFound)
                {
                    String Getting = ToParse[1];
                    switch (ToParse[0])
                    {
                        case sEraseSim:
                            // Only the exact text True or 1 gives true; any other value, including
                            // lower-case true, gives false.
                            SMSsettings.EraseSimByStartup = (Getting == "True" || Getting == "1") ? true : false;
                            break;
                        case sMakeVoiceCall:
                            SMSsettings.MakeVoiceCallBeforeSms = (Getting == "True" || Getting == "1") ? true : false;
                            break;
                        case sChkPassw:
                            SMSsettings.CheckPassword = (Getting == "True" || Getting == "1") ? true : false;
                            break;
                        case sLeadText:
                            SMSsettings.SMS_LeadText = Getting;
                            break;
                        case sPassw:
                            SMSsettings.SMSPassWord = Getting;
                            break;
                        // A non-numeric count is logged and the previous NoCount is kept.
                        case sNoCount:
                            try
                            {
                                SMSsettings.NoCount = Convert.ToInt32(Getting);
                            }
                            catch
                            {
                                ConfigLog.LogThis(sSMSStartTag, sNoCount, Getting);
                            }
                            break;
                        case sPhoneNo:
                            // The value has the form number,index; for X,2 the number is X and the
                            // index 2. Fields after the second are ignored, and a non-numeric
                            // index or a missing comma logs the line without adding an entry.
                            SmsNumber tmp = new SmsNumber();
                            String[] PhoneNo = Getting.Split(',');
                            if (PhoneNo.Length >= 2)
                            {
                                tmp.Number = PhoneNo[0];
                                try
                                {
                                    tmp.index = Convert.ToInt32(PhoneNo[1]);
                                    SMSsettings.PhoneNumners.Add(tmp);
                                }
                                catch
                                {
                                    ConfigLog.LogThis(sSMSStartTag, sPhoneNo, Getting);
                                }
                            }
                            else
                            {
                                ConfigLog.LogThis(sSMSStartTag, sPhoneNo, Getting);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            // Every line of an open block that has other than one token goes to the current
            // command; the outgoing parser walks key/value pairs, while the incoming one reads
            // only two-token lines.
            if (GetOut&StartTagFound)
            {
                // SmsCommand.ParseConfig returns the object it was given, so this assignment keeps
                // SMSIO pointing at the same command.
                SMSIO = SMSIO.ParseConfig(ToParse, SMSIO,false);
            }
            if (GetIn&StartTagFound)
            {
                SMSIO = SMSIO.ParseConfig(ToParse, SMSIO,true);
            }
            // True while the parser is still inside the section.
            return StartTagFound;
        }
    }
}
