using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;


namespace ZendeZo.UserControls
{
    public class UserControls_CommonEvents
    {
        /// <summary>
        /// Highlight colour that TxtBox_Enter sets. NotSelected restores the system window
        /// background when the control loses focus.
        /// </summary>
        private Color Selected = Color.PowderBlue;
        private Color NotSelected = SystemColors.Window;
        /// <summary>
        /// Meant to be wired to the Leave event of several control types. Each type test is
        /// separate, so a sender that is not a TextBox, NumericUpDown or ListBox is left unchanged.
        /// </summary>
        public void TxtBox_Leave(object sender, EventArgs e)
        {
            if (sender is TextBox)
            {
                TextBox t = (TextBox)sender;
                t.BackColor = NotSelected;
            }

            if (sender is NumericUpDown)
            {
                NumericUpDown u = (NumericUpDown)sender;
                u.BackColor = NotSelected;
            }

            if (sender is ListBox)
            {
                ListBox l = (ListBox)sender;
                l.BackColor = NotSelected;
            }
        }

        public void TxtBox_Enter(object sender, EventArgs e)
        {
            if (sender is TextBox)
            {
                TextBox t = (TextBox)sender;
                t.BackColor = Selected ;
                // Control.Select makes this control the active one once it is highlighted.
                t.Select();
            }

            if (sender is NumericUpDown)
            {
                NumericUpDown u = (NumericUpDown)sender;
                u.BackColor = Selected;
                u.Select();
            }
            if (sender is ListBox)
            {
                ListBox l = (ListBox)sender;
                // This branch only recolours the list box and does not call Select.
                l.BackColor = Selected;
            }
        }
    }
}
