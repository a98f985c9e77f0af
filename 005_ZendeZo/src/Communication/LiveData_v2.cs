/*
 * Shows live signal values in a grid bound to dsLiveData.dtData and keeps them current from
 * communication replies. The combo box picks one of three poll commands, which fireCommand issues;
 * replies come in through StartForm.ComReply to OnStartFormComReply. That handler parses the reply
 * text into DigitalData, AnalinkData or myFunctionData and then calls CreateOrUpdateDataSet, which
 * adds or refreshes one table row per configured signal or per function. RowPrePaint finds each
 * row's data record by its hidden Id to set the type text and colours. UpdateDataSourceFilter
 * joins the type choice, the name search and an optional fixed list of signal names into one
 * BindingSource filter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ConfigLoader;
using LanguageDataLoader;
using ZendeZo.Communication.BaseLiveData;
using Common;

namespace ZendeZo.Communication
{
    public partial class LiveData_v2 : Form
    {
        /// <summary>
        /// Fetches the singleton on every access instead of storing it.
        /// </summary>
        private CustomDispatcher CDispatcher { get { return CustomDispatcher.GetInstance(); } }

        private ProgramUserSettings myInf = StartForm.myProgramUserSettings;
        private SignalConfig mySignals = SignalConfig.GetInstance();
        private FunctionConfig myFunctions = FunctionConfig.GetInstance();
        private ComCommandCenter myComCommands = StartForm.myCommands;
        private LanguageLoader LanguageHolder = LanguageLoader.GetInstance();
        /// <summary>
        /// Holds one status byte per slot, written by position from digital poll replies;
        /// GetChannelValue reads inputs from BusOffset + ChannelGroup and outputs 64 slots higher.
        /// </summary>
        byte[] DigitalData = new byte[200];
        /// <summary>
        /// Holds raw analog values at Channel*128 + Input*8 + Analink; for example 1:2:3 lands at
        /// 128+16+3 = 147.
        /// </summary>
        int[] AnalinkData = new int[900];
        Boolean DigInRowMade = false, DigOutRowMade = false, AnaLinkRowMade = false, ObjDataRowMade = false;
        /// <summary>
        /// Set when communication restarts, and cleared once a "True" LiveData_Enabled reply has
        /// re-issued the current poll command.
        /// </summary>
        Boolean CommLost = false;
        protected bool m_CloseLiveWindow = false;

        /// <summary>
        /// Points at the next frame of _connectionTextAnimation and wraps to 0 after the last one.
        /// </summary>
        private int _idxConnectionTextAnimation = 0;
        /// <summary>
        /// Captured in the constructor so the blinking activity label can go back to its starting
        /// colour.
        /// </summary>
        private Color lblConnectionDefautlBackColor;

        /// <summary>
        /// Selects the entry in _commands (0 PollDigital, 1 PollAnaLink, 2 Get_ObjectData);
        /// CreateOrUpdateDataSet also uses it to choose between function rows and signal rows.
        /// </summary>
        private int _idxCommandList = 0;
        private List<ComandList> _commands;


        Boolean updateinprogress = true;
        /// <summary>
        /// Replaced by the array passed to UptadeForm; the indexes used are 0, 1, 2, 9, 10 and 12
        /// to 16, so the array needs at least 17 entries.
        /// </summary>
        string[] cFormCaptions = new string[20];
        /// <summary>
        /// Maps a function id to its display name and is reloaded by UptadeForm; a function row
        /// whose id is missing here ends early in UpdateDataSetRow.
        /// </summary>
        private Dictionary<int, string> myFunctionnames = new Dictionary<int, string>();
        /// <summary>
        /// Maps a function id to its last reported value and is cleared and refilled by each
        /// function-list reply.
        /// </summary>
        private Dictionary<int, int> myFunctionData = new Dictionary<int, int>();
        private String[] _connectionTextAnimation = new string[] {":..", ".:.", "..:"};
        private void HandleChangedLanguage(object a, ProgramUserSettings.LanguageChanged Language)
        {
            setLanguageCaptions();
        }

        


        /// <summary>
        /// Passes null as the signal list, so no name restriction applies and every configured
        /// signal can be shown.
        /// </summary>
        public LiveData_v2(string[] caps)
            : this(caps, null)
        {
            setLanguageCaptions();
            CDispatcher.CustomMessageBroadcasted += OnCustomMessageDispatched;
        }

        /// <summary>
        /// Stays empty when there is no restriction; otherwise it holds an OR of SignalName
        /// equalities that UpdateDataSourceFilter ANDs onto every filter.
        /// </summary>
        private string _signalsFilter = string.Empty;
        public LiveData_v2(string[] caps, IList<string> signalsName)
        {
            try
            {
                // The designer controls must exist first, because the steps below use the grid,
                // labels and binding source.
                InitializeComponent();

                _commands = new List<ComandList>();
                _commands.Add(ComandList.PollDigital);
                _commands.Add(ComandList.PollAnaLink);
                _commands.Add(ComandList.Get_ObjectData);
                _idxCommandList = 0;

                // Must come after _commands is filled, because CreateOrUpdateDataSet reads
                // _commands[_idxCommandList]; with index 0 it builds the rows from the signal
                // configuration.
                CreateOrUpdateDataSet();
                // Groups rows by type, then by direction, then alphabetically by name.
                dsLiveDataBindingSource.Sort = "IOType, IsInput, SignalName";
                StartForm.ComReply += new StartForm.CommStatus(OnStartFormComReply);

                lblConnectionDefautlBackColor = lblConnectionActivity.BackColor;

                if (signalsName != null && signalsName.Count > 0)
                {
                    _signalsFilter = GetDataSourceFilterBySignalNames(signalsName);
                }

                // Must follow the _signalsFilter assignment, because UptadeForm selects index 0
                // and the resulting SelectedIndexChanged builds the first filter from it and fires
                // the first poll.
                UptadeForm(caps); //Update form with captions
                CDispatcher.CustomMessageBroadcasted += OnCustomMessageDispatched;
            }
            catch (Exception)
            {

            }
            // Runs even if setup threw, because exceptions above are swallowed.
            setLanguageCaptions();
        }

        /// <summary>
        /// Expects at least one name. For ["A", "B's"] it returns " SignalName = 'A'  OR
        /// SignalName = 'B''s' ".
        /// </summary>
        private string GetDataSourceFilterBySignalNames(IList<string> signalsName)
        {
            string format = " SignalName = '{0}' ";
            string filter = string.Format(format, EscapeFilterValue(signalsName[0]));

            for (int i = 1; i < signalsName.Count; i++)
            {
               filter += " OR " + string.Format(format, EscapeFilterValue(signalsName[i]));
            }

            return filter;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted DataColumn expression literal;
        /// null is returned unchanged.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Escapes for a LIKE pattern: *, %, [ and ] are wrapped in brackets so they match
        /// literally, and quotes are doubled; "a*b'" becomes "a[*]b''".
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            if (value == null)
            {
                return value;
            }
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        //------------------------------------------------------------------
        public void UptadeForm(string[] Captions)
        {
            updateinprogress = true;
            myFunctionnames = myFunctions.GetFuncNamesDic();

            cFormCaptions = Captions;
            // Clearing the items sets SelectedIndex to -1, so the assignment to 0 below always
            // raises SelectedIndexChanged.
            cmbSignalType.Items.Clear();
            this.cmbSignalType.Items.Add(cFormCaptions[0]);
            this.cmbSignalType.Items.Add(cFormCaptions[1]);
            this.cmbSignalType.Items.Add(cFormCaptions[2]);
            // Caption 16 names the fourth entry, which the filter and command mapping treat as
            // functions.
            this.cmbSignalType.Items.Add(cFormCaptions[16]);

            btn_ok.Text = cFormCaptions[12];//"Ok";
            this.Text = cFormCaptions[13];

            updateinprogress = false;
            cmbSignalType.SelectedIndex = 0;
        }
        //---------------------------------------------------------------------
        private void OnStartFormComReply(object a, StartForm.ComIrqInfo comIrqInfo)
        {
            try
            {
                string[] A;
                string[] B;
                string[] C;
                int x;
                int i, j;
                int k;
                string txt1, txt2;
                int Input1, Channel;
                int Value, Index;
                int Analink, Level, Offset;
                int FuncId, FuncVal;
                string BusAB;
                string Filename = comIrqInfo.FileName;
                lblConnectionActivity.Text = _connectionTextAnimation[_idxConnectionTextAnimation++];
                if (_idxConnectionTextAnimation >= _connectionTextAnimation.Length)
                {
                    _idxConnectionTextAnimation = 0;
                }

                // Switching between Aquamarine and the saved colour on every reply makes the label
                // blink while replies keep coming.
                if (lblConnectionActivity.BackColor == Color.Aquamarine)
                {
                    lblConnectionActivity.BackColor = lblConnectionDefautlBackColor;
                }
                else
                {
                    lblConnectionActivity.BackColor = Color.Aquamarine;
                }

                switch ((ComStatus)comIrqInfo.ComEvent)
                {
                    case ComStatus.LiveData_Enabled:

                        lblOnTool.Visible = false;
                        // Polling resumes only when the payload is exactly "True" after a
                        // communication loss.
                        if (Filename == "True" && CommLost)
                        {
                            fireCommand();
                            CommLost = false;
                        }
                        else
                        {
                            lblOnTool.Text = cFormCaptions[15];/*"No Valid Com Connection";*/
                        }
                        break;

                    case ComStatus.Get_DigitalIO_Ok:
                        
                        lblOnTool.Visible = false;
                        // The comma list is stored by position, and empty entries still use up an
                        // index, so "1,,3" writes slots 0 and 2; more than 200 entries throws into
                        // the outer catch.
                        A = Filename.Split(',');
                        for (i = 0; i < A.Length; i++)
                        {
                            if (A[i] != "")
                            {
                                DigitalData[i] = Convert.ToByte(A[i]);
                            }
                        }
                        CreateOrUpdateDataSet();
                        break;

                    case ComStatus.Get_AnaLink_Ok:
                        
                        lblOnTool.Visible = false;
                        A = Filename.Split(',');
                        foreach (string TxtTmp in A)
                        {
                            // Each entry is "Channel:Input:Analink:Value"; "1:2:3:500" stores 500
                            // at index 147, and entries with fewer than four parts are skipped.
                            B = TxtTmp.Split(':');
                            if (B.Length >= 4)
                            {
                                Channel = Convert.ToInt32(B[0]);
                                Input1 = Convert.ToInt32(B[1]);
                                Analink = Convert.ToInt32(B[2]);
                                Value = Convert.ToInt32(B[3]);
                                Index = Channel * 128 + Input1 * 8 + Analink;
                                AnalinkData[Index] = Value;
                            }
                        }
                        CreateOrUpdateDataSet();
                        break;
                    case ComStatus.Get_FunctionList_Ok:
                        
                        lblOnTool.Visible = false;
                        // Entries are "FuncId,Input,Level,Value" separated by semicolons, and only
                        // the id and value are kept; a repeated id makes Add throw inside the
                        // inner try, so the first value is kept and that entry is skipped.
                        A = Filename.Split(';');
                        myFunctionData.Clear();
                        for (int cn = 0; cn < A.Length; cn++)
                        {
                            string TxtTmp = A[cn];
                            B = TxtTmp.Split(',');

                            if (B.Length >= 4)
                            {
                                try
                                {
                                    FuncId = Convert.ToInt32(B[0]);
                                    Input1 = Convert.ToInt32(B[1]);
                                    Level = Convert.ToInt32(B[2]);
                                    FuncVal = Convert.ToInt32(B[3]);
                                    myFunctionData.Add(FuncId, FuncVal);
                                }
                                catch
                                {
                                }
                            }
                        }
                        CreateOrUpdateDataSet();
                        break;
                    case ComStatus.Comm_Restarting:
                        
                        // Caption 14 is shown in red, and CommLost lets the next "True"
                        // LiveData_Enabled reply restart polling.
                        lblOnTool.Text = cFormCaptions[14]; /*"Communication Stopped";*/
                        lblOnTool.Visible = true;
                        lblConnectionActivity.BackColor = Color.Red;
                        CommLost = true;
                        break;
                }
            }
            catch (Exception ce)
            {
                Console.WriteLine(ce.ToString());
            }
        }

        private void fireCommand()
        {
            // Sends the currently selected poll command with an empty argument.
            myComCommands.IssueCommand(_commands[_idxCommandList], "", false);
        }

        /// <summary>
        /// Rows are only added or updated, never removed. BeginLoadData and EndLoadData suspend
        /// notifications and index upkeep during the bulk change. Function rows use id + 200000 as
        /// their key, so function 5 is stored under 200005.
        /// </summary>
        private void CreateOrUpdateDataSet()
        {
           

            dsLiveData.dtDataDataTable dt = dsLiveData.dtData;
            dsLiveData.dtDataRow rw = null;
            dt.BeginLoadData();
            if (_commands[_idxCommandList] == ComandList.Get_ObjectData)
            {
                foreach (var kvp in myFunctionData)
                {
                    rw = dt.FindById((kvp.Key + 200000));
                    if (rw != null)
                    {
                        UpdateDataSetRow(rw, kvp);
                    }
                    else
                    {
                        rw = dt.NewdtDataRow();
                        rw.Id = kvp.Key + 200000;
                        // New rows start with an empty PreviousValue, so RowPrePaint does not mark
                        // their first value as changed.
                        rw.PreviousValue = string.Empty;
                        UpdateDataSetRow(rw, kvp);
                        dt.AdddtDataRow(rw);
                    }
                }
            }
            else
            {
                foreach (var kvp in mySignals.SignalConfiguration)
                {
                    rw = dt.FindById(kvp.Key);
                    if (rw != null)
                    {
                        UpdateDataSetRow(rw, kvp.Value);
                    }
                    else
                    {
                        rw = dt.NewdtDataRow();
                        rw.Id = kvp.Key;
                        rw.PreviousValue = string.Empty;
                        UpdateDataSetRow(rw, kvp.Value);
                        dt.AdddtDataRow(rw);
                    }

                }
            }
            dt.EndLoadData();
        }

        /// <summary>
        /// Saves the old value first so the grid can highlight changes; any nonzero value shows
        /// "On". A missing name throws and is swallowed, which leaves the assignments made before
        /// it in place.
        /// </summary>
        private void UpdateDataSetRow(dsLiveData.dtDataRow row, KeyValuePair<int, int> functionKvp)
        {
            try
            {
                row.PreviousValue = row.DataValue;
                row.IOType = "Function";
                row.IsInput = true;
                row.IsUsed = true;
                row.Origin = "ID: " + functionKvp.Key.ToString();
                row.SignalName = myFunctionnames[functionKvp.Key];

                if (functionKvp.Value != 0)
                    row.DataValue = "On";
                else
                    row.DataValue = "Off";
            }
            catch { }
        }

        private void UpdateDataSetRow(dsLiveData.dtDataRow row, DuplineSignal Ds)
        {
            
            // Only signals with a non-negative Fx_ID and Signal_Origin 0 are updated; other rows
            // keep whatever they already hold.
            if ((Ds.FxDup.Fx_ID >= 0) & (Ds.FxDup.Signal_Origin == 0))
            {
                row.PreviousValue = row.DataValue;
                row.Origin = Ds.FxDup.ToBusChannel(Ds.FxDup);
                row.SignalName = Ds.FxDup.SignalName;
                row.IOType = Ds.ModuleData.IOType;
                row.IsInput = (Ds.ModuleData.IoDirection == 1);
                row.IsUsed = false;
                if (Ds.ModuleData.IOType == "Digital")
                {
                    if (row.IsInput)
                    {
                        // Digital inputs with a nonzero LongPressTime get no new value and stay
                        // marked as unused.
                        if (Ds.FxDup.LongPressTime == 0)
                        {
                            row.DataValue = GetChannelValue(0, Ds.FxDup);
                            row.IsUsed = Ds.SignalUsedByFx >= 0;
                        }
                    }
                    else
                    {
                        if (Ds.OutputControlled >= 0)
                        {
                            // Outputs are read 64 slots above the inputs in DigitalData.
                            row.DataValue = GetChannelValue(64, Ds.FxDup);
                            row.IsUsed = true;
                        }
                        else
                        {
                            row.DataValue = cFormCaptions[10];/*"Not Used";*/
                        }
                    }
                }
                else if (Ds.ModuleData.IOType == "AnaLink" || Ds.ModuleData.IOType == "DataLink")
                {
                    // Uses the same index formula as the AnaLink reply parser, so bus, group and
                    // channel find the value stored there.
                    int Index = Ds.FxDup.BusNumber * 128 + Ds.FxDup.ChannelGroup * 8 + Ds.FxDup.Channel;
                    int Val = AnalinkData[Index];
                    string anaVal = "";
                    string unit = "";
                    // Fills unit and anaVal by reference and returns false when scaling fails;
                    // caption 9 is shown in that case.
                    bool OK = mySignals.get_ScaledAnalinkValus(Ds.FxDup.Fx_ID, Val, ref unit, ref anaVal);
                    row.Range = unit;
                    row.IsUsed = (Ds.SignalUsedByFx >= 0);
                    
                    if (Ds.SignalUsedByFx >= 0)
                    {
                        if (OK)
                        {
                            row.DataValue = anaVal;
                        }
                        else
                        {
                            row.DataValue = cFormCaptions[9];
                        }
                    }
                    else
                    {
                        row.DataValue = cFormCaptions[10];/*"Not Used";*/                        
                    }
                }
            }
        }

        /// <summary>
        /// Maps bus 0 to 3 to offsets of 16 each, and channel 0 to 7 to a bit mask with channel 0
        /// as the high bit. For bus 1, group 3, channel 2 and Input 64, it reads slot 16+3+64 = 83
        /// and tests mask 32. A bus outside 0 to 3 uses offset 0. A channel outside 0 to 7 leaves
        /// the mask at 0, which makes the test true.
        /// </summary>
        private string GetChannelValue(int Input, Fx_Signal Fsg)
        {
            string Output = "Off";
            int BusOffset = 0;
            switch (Fsg.BusNumber)
            {
                case 0:
                    BusOffset = 0;
                    break;
                case 1:
                    BusOffset = 16;
                    break;
                case 2:
                    BusOffset = 32;
                    break;
                case 3:
                    BusOffset = 48;
                    break;
            }

            byte channelbits = 0;
            switch (Fsg.Channel)
            {
                case 7:
                    channelbits = 1;
                    break;
                case 6:
                    channelbits = 2;
                    break;
                case 5:
                    channelbits = 4;
                    break;
                case 4:
                    channelbits = 8;
                    break;
                case 3:
                    channelbits = 16;
                    break;
                case 2:
                    channelbits = 32;
                    break;
                case 1:
                    channelbits = 64;
                    break;
                case 0:
                    channelbits = 128;
                    break;
            }
            int diIndex = BusOffset + Fsg.ChannelGroup + Input;
            byte DigData = DigitalData[diIndex];

            if ((DigData & channelbits) == channelbits)
            {
                Output = "On ";
            }
            return Output;
        }

        private void dtgSignals_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Column 0 is the hidden Id column, and it links the grid row back to its data row.
            int key = Convert.ToInt32(dtgSignals[0, e.RowIndex].Value);
            dsLiveData.dtDataRow rw = dsLiveData.dtData.FindById(key);

            string iotype = "";
            if (rw.IOType == "Digital")
            {
                if (rw.IsInput)
                {
                    iotype = cFormCaptions[0]/*"Digital Input"*/;
                }
                else
                {
                    iotype = cFormCaptions[1]/*"Digital Output"*/;
                }
            }
            else if (rw.IOType == "AnaLink" || rw.IOType == "DataLink")
            {
                iotype = cFormCaptions[2]/*"AnaLink"*/;
            }
            else
            {
                iotype = cFormCaptions[16]/*"Function"*/;
            }
            
            // The type column has no DataPropertyName, so its localized text is written here on
            // every paint.
            dtgSignals["iOTypeDataGridViewTextBoxColumn", e.RowIndex].Value = iotype;


            // Yellow marks a value that differs from the one before the last update; an empty
            // PreviousValue means the row is new.
            if (!string.IsNullOrEmpty(rw.PreviousValue) && rw.DataValue != rw.PreviousValue)
            {
                dtgSignals.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Yellow;
            }
            else
            {
                dtgSignals.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
            }
            
            // Rows not used by any function are drawn in DarkOrchid.
            if(rw.IsUsed){dtgSignals.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Black;}
            else{    dtgSignals.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.DarkOrchid;}
        }

        //---------------------------------------------- Events
 
        private void btn_ok_Click(object sender, EventArgs e)
        {

            Close();
        }

        private void cmbSignalType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int curIndex = cmbSignalType.SelectedIndex;

            // Digital inputs and outputs share PollDigital; index -1 leaves the command index
            // unchanged, but a command is still fired.
            switch (curIndex)
            {
                case 0:
                case 1:
                    _idxCommandList = 0;
                    break;
                case 2:
                    _idxCommandList = 1;
                    break;
                case 3:
                    _idxCommandList = 2;
                    break;
            }
            fireCommand();
            UpdateDataSourceFilter();


            if (curIndex == 2)
            {
                // Only the AnaLink view shows the Range column, which holds the unit.
                dtgSignals.Columns[5].Visible = true;
            }
            else
            {
                dtgSignals.Columns[5].Visible = false;
            }

        }

        //language Support
        private void setLanguageCaptions()
        {
            // Each caption falls back to the given English text; column indexes follow the
            // designer order, with Range at 5.
            Lbl_Sort.Text = LanguageHolder.GetText("sortSignalLabel", "Sort Signal by type");
            lblSearchSignalName.Text = LanguageHolder.GetText("searchSignalByNameLabel", "Search signal by name");

            dtgSignals.Columns[1].HeaderText = LanguageHolder.GetText("datagridIOType", "IO Type");
            dtgSignals.Columns[2].HeaderText = LanguageHolder.GetText("s_SignalName", "Signal Name");
            dtgSignals.Columns[3].HeaderText = LanguageHolder.GetText("datagridDataValue", "Data Value");
            dtgSignals.Columns[4].HeaderText = LanguageHolder.GetText("s_Origin", "Origin");
            dtgSignals.Columns[5].HeaderText = LanguageHolder.GetText("s_Range", "Range");
            
            toolTip1.SetToolTip(btnCancelText, LanguageHolder.GetText("s_Cancel", "Cancel"));
            
        }

        /// <summary>
        /// Builds the expression from the type part, then the name search and then the fixed-name
        /// restriction. Index 1 with text "pump" gives "IOType = 'Digital' AND NOT IsInput AND
        /// (SignalName like '%pump%')"; index 0 formats null to nothing, leaving "AND  IsInput".
        /// </summary>
        private void UpdateDataSourceFilter()
        {
            string iotypeFormat = "IOType = '{0}' AND {1} IsInput";
            string orIotypeFormat = "(IOType = '{0}' OR IOType = '{1}')";
            string filter = string.Empty;

            switch (cmbSignalType.SelectedIndex)
            {
                case 0:
                    filter = string.Format(iotypeFormat, "Digital", null);
                    break;
                case 1:
                    filter = string.Format(iotypeFormat, "Digital", "NOT");
                    break;
                case 2:
                    filter = string.Format(orIotypeFormat, "AnaLink", "DataLink");
                    break;
                case 3:
                    filter = "IOType ='Function'";
                    break;
                default:
                    filter = string.Empty;
                    break;
            }

            string signalNameFilterValue = txtSearchSignalName.Text.Trim();

            string signalNameFilter = string.Empty;
            if (!string.IsNullOrEmpty(signalNameFilterValue))
            {
                signalNameFilter = string.Format("(SignalName like '%{0}%')", EscapeLikeValue(signalNameFilterValue));
            }
            if (string.IsNullOrEmpty(filter))
            {
                filter = signalNameFilter;
            }
            else if (!string.IsNullOrEmpty(signalNameFilter))
            {
                filter = filter + " AND " + signalNameFilter;
            }

            if (!string.IsNullOrEmpty(filter))
            {
                if (!string.IsNullOrEmpty(_signalsFilter))
                {
                    filter = filter + " AND (" + _signalsFilter + ")";
                }
            }
            else
            {
                // When there is no type or name part, the restriction alone is used, and an empty
                // string clears the filter.
                filter = _signalsFilter;
            }

 

            dsLiveDataBindingSource.Filter = filter;
        }

        private void txtSearchSignalName_TextChanged(object sender, EventArgs e)
        {
            // The filter is rebuilt on every keystroke, and the clear button shows only while
            // there is text.
            UpdateDataSourceFilter();

            if (txtSearchSignalName.Text == "")
            {
                btnCancelText.Visible = false;
            }
            else
            {
                btnCancelText.Visible = true;
            }
        }

        private void btnCancelText_Click(object sender, EventArgs e)
        {
            // Clearing the text raises TextChanged, which rebuilds the filter without the name
            // part.
            txtSearchSignalName.Text = "";
            btnCancelText.Visible = false;
        }

        private void txtSearchSignalName_Click(object sender, EventArgs e)
        {
            this.txtSearchSignalName.BackColor = System.Drawing.Color.Bisque;
        }

        private void txtSearchSignalName_Leave(object sender, EventArgs e)
        {
            this.txtSearchSignalName.BackColor = System.Drawing.Color.White;
        }

        private void OnCustomMessageDispatched(object sender, CustomDispatchedMessage e)
        {
            // Only the CloseLiveData action is handled; other broadcast actions are ignored.
            switch (e.Action)
            {
                case CustomDispatchedMessage.CustomMessageActions.CloseLiveData: 
                    this.Close();
                    break;
            }
        }
    }
}
