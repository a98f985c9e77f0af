using System;
using System.Windows.Forms;
using ZendeZo.Communication;

namespace ZendeZo
{
    /// <summary>
    /// Chooses the controller to connect to from the replies the communication worker collected
    /// (ComCommandCenter.getUpdListString, ordered by address as the worker orders its endpoints).
    /// Connect queues Select_Target with the row as target index, and the worker then opens the
    /// TCP link to that endpoint. With a single reply that controller is taken without asking.
    /// Refresh restarts the search; the worker reports its replies again and the form reopens
    /// this dialog.
    /// </summary>
    public partial class ComSelect : Form
    {
        /// <summary>
        /// Name of the chosen controller, shown in the status bar once its endpoint is reported.
        /// </summary>
        public static string controllerName = "";

        private ComCommandCenter myCommands = StartForm.myCommands;

        public static DialogResult showme(string SelectText, string ConnectText, string CancelText, string RefreshText, string Title, string IpLabel, string NameLabel)
        {
            string[] found = StartForm.myCommands.getUpdListString();
            if (found.Length == 1 && found[0] != null)
            {
                SelectTarget(StartForm.myCommands, 0, found[0]);
                return DialogResult.OK;
            }
            using (ComSelect dlg = new ComSelect(SelectText, ConnectText, CancelText, RefreshText, Title, IpLabel, NameLabel, found))
            {
                return dlg.ShowDialog();
            }
        }

        private ComSelect(string SelectText, string ConnectText, string CancelText, string RefreshText, string Title, string IpLabel, string NameLabel, string[] Found)
        {
            InitializeComponent();
            this.Text = Title;
            lbl_Select.Text = SelectText;
            btn_Connect.Text = ConnectText;
            btn_Cancel.Text = CancelText;
            btn_Refresh.Text = RefreshText;
            col_Ip.Text = IpLabel;
            col_Name.Text = NameLabel;

            foreach (string line in Found)
            {
                if (line == null) continue;
                // "address : name;MAC;firmware;ipType", or "address : name" from older controllers.
                string[] ipRest = SplitReply(line);
                string[] desc = ipRest[1].Split(';');
                ListViewItem item = new ListViewItem(ipRest[0]);
                item.SubItems.Add(desc[0]);
                item.SubItems.Add(desc.Length > 1 ? desc[1] : "");
                item.SubItems.Add(desc.Length > 2 ? desc[2] : "");
                list_Controllers.Items.Add(item);
            }
            if (list_Controllers.Items.Count > 0) list_Controllers.Items[0].Selected = true;
            btn_Connect.Enabled = list_Controllers.Items.Count > 0;
        }

        private static string[] SplitReply(string Line)
        {
            int i = Line.IndexOf(" : ");
            if (i < 0) return new string[] { Line, "" };
            return new string[] { Line.Substring(0, i), Line.Substring(i + 3) };
        }

        private static void SelectTarget(ComCommandCenter Commands, int Index, string Line)
        {
            string[] desc = SplitReply(Line)[1].Split(';');
            controllerName = desc[0];
            StartForm.controllerConnectedMacAddress = desc.Length > 1 ? desc[1] : "";
            Commands.IssueCommand(ComandList.Select_Target, Index);
        }

        private void btn_Connect_Click(object sender, EventArgs e)
        {
            if (list_Controllers.SelectedIndices.Count == 0) return;
            int row = list_Controllers.SelectedIndices[0];
            ListViewItem item = list_Controllers.Items[row];
            SelectTarget(myCommands, row, item.Text + " : " + item.SubItems[1].Text + ";" + item.SubItems[2].Text);
            this.DialogResult = DialogResult.OK;
        }

        private void btn_Refresh_Click(object sender, EventArgs e)
        {
            myCommands.IssueCommand(ComandList.ExitComunication, 0);
            this.DialogResult = DialogResult.Retry;
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void list_Controllers_SelectedIndexChanged(object sender, EventArgs e)
        {
            btn_Connect.Enabled = list_Controllers.SelectedIndices.Count > 0;
        }
    }
}
