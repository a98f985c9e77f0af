/*
 * Builds a dialog that collects loggable signals and functions from the two config singletons,
 * leaves out those the caller already logs, and lists the rest with a localised log type. Row i of
 * list_Signals always matches entry i of m_Selectable, so the two are filled together and shrunk
 * together by index. Each Add raises SelectedSignal with a NewFxToAdd carrying the chosen entry;
 * the entry leaves the list even when no handler is attached, so callers subscribe before showing
 * the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ConfigLoader;
using LanguageDataLoader;

namespace ZendeZo.UserControls.LogControls
{
    /// <summary>
    /// Lists the signals and functions the data logger can log and that are not logged yet. Add
    /// (or a double-click) hands the selected entry to SelectedSignal and takes it off the list;
    /// the dialog stays open until Close.
    /// </summary>
    public partial class LogSignalAddForm : Form
    {
        /// <summary>
        /// Event data holding the single LogInformation picked; it is set only through the
        /// constructor.
        /// </summary>
        public class NewFxToAdd : EventArgs
        {
            private LogInformation m_SignalToAdd;
            public LogInformation SignalToAdd
            {
                get { return m_SignalToAdd; }
            }
            public NewFxToAdd(LogInformation ToAdd)
            {
                m_SignalToAdd = ToAdd;
            }
        }

        public delegate void SignalToAdd(object sender, NewFxToAdd SigToAdd);
        public event SignalToAdd SelectedSignal;

        LanguageLoader LanguageHolder = LanguageLoader.GetInstance();
        SignalConfig mySignals = SignalConfig.GetInstance();
        FunctionConfig myFunctions = FunctionConfig.GetInstance();
        /// <summary>
        /// Parallel to the rows of list_Signals, so a selected row index reads the matching entry
        /// directly.
        /// </summary>
        List<LogInformation> m_Selectable = new List<LogInformation>();

        public LogSignalAddForm(List<LogInformation> AlreadyLogged)
        {
            InitializeComponent();
            ReadCaptions();

            // Dupline signals first, then functions. LogInformation.Equals compares the logged
            // signal only, so an entry already in the log is left out whatever its settings.
            List<LogInformation> possible = mySignals.GetLogSignals(FunctionConfig.LogSignalType.All);
            possible.AddRange(myFunctions.GetLogFunctions(FunctionConfig.LogSignalType.All));
            foreach (LogInformation li in possible)
            {
                // A null AlreadyLogged excludes nothing, so every possible entry is listed.
                if (AlreadyLogged == null || !AlreadyLogged.Contains(li))
                {
                    m_Selectable.Add(li);
                    ListViewItem item = new ListViewItem(li.ToLog.SignalName);
                    item.SubItems.Add(LogTypeText(li.SignalType));
                    list_Signals.Items.Add(item);
                }
            }
            // No row is selected at start, so Add waits until SelectedIndexChanged sees a
            // selection.
            btn_Add.Enabled = false;
        }

        /// <summary>
        /// Any type other than Digital or Counter is shown as Analog; the second GetText argument
        /// is the fallback text.
        /// </summary>
        private string LogTypeText(DataLogType Type)
        {
            if (Type == DataLogType.Digital) return LanguageHolder.GetText("s_Digital", "Digital");
            if (Type == DataLogType.Counter) return LanguageHolder.GetText("s_Counter", "Counter");
            return LanguageHolder.GetText("s_Analog", "Analog");
        }

        private void ReadCaptions()
        {
            this.Text = LanguageHolder.GetText("s_LogAddSignal", "Add signal to log");
            col_Name.Text = LanguageHolder.GetText("s_SignalName", "Signal name");
            col_Type.Text = LanguageHolder.GetText("s_LogType", "Log type");
            btn_Add.Text = LanguageHolder.GetText("s_Add", "Add");
            btn_Close.Text = LanguageHolder.GetText("s_Close", "Close");
        }

        private void list_Signals_SelectedIndexChanged(object sender, EventArgs e)
        {
            btn_Add.Enabled = list_Signals.SelectedIndices.Count > 0;
        }

        private void btn_Add_Click(object sender, EventArgs e)
        {
            // DoubleClick also lands here and can fire with no row selected, so an empty selection
            // does nothing.
            if (list_Signals.SelectedIndices.Count == 0) return;
            int row = list_Signals.SelectedIndices[0];
            LogInformation li = m_Selectable[row];
            // Both collections drop the same index before the event is raised, so a handler
            // already sees the shortened list.
            m_Selectable.RemoveAt(row);
            list_Signals.Items.RemoveAt(row);
            if (SelectedSignal != null)
                SelectedSignal(this, new NewFxToAdd(li));
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
