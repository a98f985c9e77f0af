/*
 * Lists the modules of one product group from the product database and shows the picture of the
 * selected module. The constructor translates the captions, fills the group box with ten group
 * names and selects a group. Selecting a group raises the combo's change event, which rebuilds the
 * list through ShowModules. Selecting a row loads the picture from the path the user settings
 * give.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ProductDataLoader;

namespace ZendeZo
{
    /// <summary>
    /// View > Available modules: the product database, one row per module of the chosen product
    /// group, with its picture when the database folder holds one.
    /// </summary>
    public partial class Form_ModuleSelector : Form
    {
        /// <summary>
        /// Number of groups offered in the combo box; the box index is passed to the product loader
        /// as the group number, 0 to 9.
        /// </summary>
        private const int ci_NoOfProductGroups = 10;
        LanguageDataLoader.LanguageLoader LanguageHolder = LanguageDataLoader.LanguageLoader.GetInstance();
        ModuleLoader myProductData = ModuleLoader.GetInstance();
        /// <summary>
        /// May be null, in which case no picture is ever loaded.
        /// </summary>
        ProgramUserSettings myInf = StartForm.myProgramUserSettings;

        /// <summary>
        /// ShowAllGroups opens the list on group 0 (every module), otherwise on the first group.
        /// </summary>
        public Form_ModuleSelector(bool ShowAllGroups)
        {
            InitializeComponent();
            ReadCaptions();
            for (int i = 0; i < ci_NoOfProductGroups; i++)
            {
                // The group name serves as its own translation key and is shown as it stands when
                // the language data lacks it.
                string group = myProductData.getProductGroup(i);
                cbo_ProductGroup.Items.Add(LanguageHolder.GetText(group, group));
            }
            // Setting the index raises SelectedIndexChanged, which fills the list, so this must
            // follow the loop that adds the items. The box starts at -1, so the event always fires
            // here.
            cbo_ProductGroup.SelectedIndex = ShowAllGroups ? 0 : 1;
        }

        private void ReadCaptions()
        {
            this.Text = LanguageHolder.GetText("lblComponentList", "Available modules");
            lbl_ProductGroup.Text = LanguageHolder.GetText("s_ProductGroup", "Product group");
            col_Type.Text = LanguageHolder.GetText("lblModuleCode", "Module Code");
            col_Name.Text = LanguageHolder.GetText("lblType", "Type");
            col_Description.Text = LanguageHolder.GetText("s_Description", "Description");
            col_Housing.Text = LanguageHolder.GetText("s_Housing", "Housing");
            col_Supply.Text = LanguageHolder.GetText("s_Supply", "Supply");
            col_Consumption.Text = LanguageHolder.GetText("s_Consumption", "Consumption");
            col_Inputs.Text = LanguageHolder.GetText("s_Input", "Input");
            col_Outputs.Text = LanguageHolder.GetText("s_Output", "Output");
            btn_Close.Text = LanguageHolder.GetText("s_Close", "Close");
        }

        private void ShowModules(int ProductGroup)
        {
            // BeginUpdate and EndUpdate keep the list from redrawing for every added row.
            list_Modules.BeginUpdate();
            list_Modules.Items.Clear();
            List<string> types = myProductData.GetModulesByProductGroup(ProductGroup);
            types.Sort(StringComparer.OrdinalIgnoreCase);
            foreach (string type in types)
            {
                ModuleBasic m = myProductData.getModuleInfo(type);
                ListViewItem item = new ListViewItem(type);
                item.SubItems.Add(m.NickName);
                item.SubItems.Add(m.Description);
                item.SubItems.Add(m.Housing);
                item.SubItems.Add(m.Supply);
                // Invariant culture keeps the decimal separator a dot whatever the system locale.
                item.SubItems.Add(m.Consumption.ToString(CultureInfo.InvariantCulture));
                item.SubItems.Add(m.NoInputs.ToString());
                item.SubItems.Add(m.NoOutputs.ToString());
                list_Modules.Items.Add(item);
            }
            list_Modules.EndUpdate();
            // The rebuilt list has no selection, so the picture of the previous group is cleared.
            pic_Module.Image = null;
        }

        private void cbo_ProductGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowModules(cbo_ProductGroup.SelectedIndex);
        }

        private void list_Modules_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first so that an empty selection, or a module without a picture, never keeps
            // the last image shown.
            pic_Module.Image = null;
            if (list_Modules.SelectedItems.Count == 0) return;
            string type = list_Modules.SelectedItems[0].Text;
            ModuleBasic m = myProductData.getModuleInfo(type);
            if (m != null && m.ImageExist && myInf != null)
            {
                string file = myInf.Get_Module_Image(type);
                if (File.Exists(file))
                {
                    // Read through a copy so the file is not kept open.
                    using (Image img = Image.FromFile(file)) pic_Module.Image = new Bitmap(img);
                }
            }
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
