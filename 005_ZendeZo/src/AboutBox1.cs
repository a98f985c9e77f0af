/*
 * Fills the About dialog after InitializeComponent, replacing the designer's placeholder captions
 * with texts fetched by key from the language loader and with the product name from the executing
 * assembly's attributes. The version line takes Toolversion from the global configuration.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ConfigLoader;

namespace ZendeZo
{
    /// <summary>
    /// Help > About: the program name, the tool version that is written into every saved configuration.
    /// </summary>
    partial class AboutBox1 : Form
    {
        LanguageDataLoader.LanguageLoader LanguageHolder = LanguageDataLoader.LanguageLoader.GetInstance();
        GlobalConfiguration myGlobalConfig = GlobalConfiguration.GetInstance();

        public AboutBox1()
        {
            InitializeComponent();
            this.Text = LanguageHolder.GetText("s_About", "About") + " " + AssemblyProduct;
            this.labelProductName.Text = AssemblyProduct;
            this.labelVersion.Text = LanguageHolder.GetText("s_Version", "Version") + " " + myGlobalConfig.Toolversion;
            this.okButton.Text = LanguageHolder.GetText("s_Ok", "Ok");
        }

        #region Assembly Attribute Accessors

        private string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // Without an AssemblyProductAttribute the name is empty, so the title becomes the
                // About text followed by a space.
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }
        #endregion
    }
}
