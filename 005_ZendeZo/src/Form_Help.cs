using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ZendeZo
{
    /// <summary>
    /// Shows the HTML reports of the View and Print menus and the HTML help and splash pages.
    /// Where the runtime has a working WebBrowser the page is rendered by it; under Mono, whose
    /// WebBrowser renders nothing, the page is shown as plain text with its tables in columns.
    /// Print prints what the window shows.
    /// </summary>
    public partial class Form_Help : Form
    {
        public enum HelpNumber { ViewModuleCodingHelp }

        /// <summary>
        /// Mono's WebBrowser needs a Gecko engine that is not installed, so it stays empty.
        /// </summary>
        private static readonly bool UseWebBrowser = Type.GetType("Mono.Runtime") == null;

        private WebBrowser webBrowser;
        private string m_Text = "";
        private int m_PrintLine;

        /// <summary>
        /// Opens a help or splash page from a file. A wait above 0 closes the window by itself
        /// after that many milliseconds.
        /// </summary>
        public Form_Help(string HelpFile, string Title, int WaitMs)
        {
            InitializeComponent();
            this.Text = Title;
            string html = File.ReadAllText(HelpFile);
            if (UseWebBrowser) MakeWebBrowser().Navigate(new Uri(Path.GetFullPath(HelpFile)));
            ShowPage(html);
            if (WaitMs > 0)
            {
                timer_Close.Interval = WaitMs;
                timer_Close.Start();
            }
        }

        /// <summary>
        /// Shows a report the caller built as HTML.
        /// </summary>
        public Form_Help(int ReportNo, string Title, string Html)
        {
            InitializeComponent();
            this.Text = Title;
            if (UseWebBrowser) MakeWebBrowser().DocumentText = Html;
            ShowPage(Html);
        }

        public Form_Help(HelpNumber HelpNo, string Title, string Html)
            : this((int)HelpNo, Title, Html)
        {
        }

        private WebBrowser MakeWebBrowser()
        {
            webBrowser = new WebBrowser();
            webBrowser.Dock = DockStyle.Fill;
            pan_Page.Controls.Add(webBrowser);
            txt_Page.Visible = false;
            return webBrowser;
        }

        private void ShowPage(string Html)
        {
            m_Text = HtmlToText(Html);
            txt_Page.Text = m_Text;
            txt_Page.Select(0, 0);
        }

        #region Html to text

        /// <summary>
        /// Turns a page into lines: title, style and comments are dropped, p/br/hr/h end a line,
        /// table cells are padded into columns. A row ends at tr or /tr, since some reports only
        /// close their rows.
        /// </summary>
        public static string HtmlToText(string Html)
        {
            if (Html == null) return "";
            string s = Regex.Replace(Html, @"<!--.*?-->|<(title|style|script)[^>]*>.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            // Pages write &nbsp without the closing semicolon.
            s = Regex.Replace(s, @"&nbsp;?", "\u00a0", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\s+", " ");

            StringBuilder sb = new StringBuilder();
            StringBuilder text = new StringBuilder();
            List<List<string>> table = null;
            List<string> row = null;
            bool inCell = false;

            foreach (Match m in Regex.Matches(s, @"<(/?)([a-zA-Z][a-zA-Z0-9]*)[^>]*>|[^<]+|<"))
            {
                if (!m.Groups[2].Success)
                {
                    text.Append(WebUtility.HtmlDecode(m.Value));
                    continue;
                }
                bool close = m.Groups[1].Value == "/";
                string tag = m.Groups[2].Value.ToLowerInvariant();
                switch (tag)
                {
                    case "table":
                        if (!close)
                        {
                            FlushText(sb, text);
                            table = new List<List<string>>();
                            row = null;
                        }
                        else if (table != null)
                        {
                            EndCell(ref row, table, text, ref inCell);
                            if (row != null && row.Count > 0) table.Add(row);
                            WriteTable(sb, table);
                            table = null;
                            row = null;
                        }
                        break;
                    case "tr":
                        if (table != null)
                        {
                            EndCell(ref row, table, text, ref inCell);
                            if (row != null && row.Count > 0) table.Add(row);
                            row = null;
                        }
                        break;
                    case "td":
                    case "th":
                        if (table != null)
                        {
                            EndCell(ref row, table, text, ref inCell);
                            if (!close)
                            {
                                inCell = true;
                                text.Length = 0;
                            }
                        }
                        break;
                    case "br":
                    case "p":
                    case "div":
                    case "h1":
                    case "h2":
                    case "h3":
                    case "h4":
                    case "li":
                        if (inCell) text.Append(' ');
                        else FlushText(sb, text);
                        break;
                    case "hr":
                        if (table == null)
                        {
                            FlushText(sb, text);
                            sb.Append(new string('-', 60)).Append("\r\n");
                        }
                        break;
                }
            }
            if (table != null)
            {
                EndCell(ref row, table, text, ref inCell);
                if (row != null && row.Count > 0) table.Add(row);
                WriteTable(sb, table);
            }
            FlushText(sb, text);
            return sb.ToString().Replace('\u00a0', ' ');
        }

        private static void EndCell(ref List<string> row, List<List<string>> table, StringBuilder text, ref bool inCell)
        {
            if (!inCell) return;
            if (row == null) row = new List<string>();
            row.Add(text.ToString().Trim());
            text.Length = 0;
            inCell = false;
        }

        private static void FlushText(StringBuilder sb, StringBuilder text)
        {
            string line = text.ToString().Trim();
            text.Length = 0;
            if (line != "") sb.Append(line).Append("\r\n");
        }

        private static void WriteTable(StringBuilder sb, List<List<string>> table)
        {
            List<int> widths = new List<int>();
            foreach (List<string> r in table)
            {
                for (int i = 0; i < r.Count; i++)
                {
                    if (widths.Count <= i) widths.Add(0);
                    widths[i] = Math.Max(widths[i], r[i].Length);
                }
            }
            foreach (List<string> r in table)
            {
                StringBuilder line = new StringBuilder();
                for (int i = 0; i < r.Count; i++)
                {
                    line.Append(r[i].PadRight(widths[i] + 2));
                }
                string l = line.ToString().TrimEnd();
                // A row of empty cells is a separator row.
                sb.Append(l == "" ? "" : l).Append("\r\n");
            }
        }

        #endregion

        #region Buttons

        private void btn_Print_Click(object sender, EventArgs e)
        {
            if (webBrowser != null)
            {
                webBrowser.ShowPrintDialog();
                return;
            }
            printDialog1.Document = printDocument1;
            if (printDialog1.ShowDialog(this) == DialogResult.OK)
            {
                printDocument1.DocumentName = this.Text;
                printDocument1.Print();
            }
        }

        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            m_PrintLine = 0;
        }

        /// <summary>
        /// Prints the page text line by line in the window's font, as many lines as fit a page.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            string[] lines = m_Text.Replace("\r\n", "\n").Split('\n');
            float y = e.MarginBounds.Top;
            float h = txt_Page.Font.GetHeight(e.Graphics);
            while (m_PrintLine < lines.Length && y + h <= e.MarginBounds.Bottom)
            {
                e.Graphics.DrawString(lines[m_PrintLine], txt_Page.Font, Brushes.Black, e.MarginBounds.Left, y);
                y += h;
                m_PrintLine++;
            }
            e.HasMorePages = m_PrintLine < lines.Length;
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void timer_Close_Tick(object sender, EventArgs e)
        {
            timer_Close.Stop();
            this.Close();
        }

        #endregion
    }
}
