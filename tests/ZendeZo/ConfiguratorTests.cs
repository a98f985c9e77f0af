using System;
using System.IO;
using System.Windows.Forms;
using ConfigLoader;
using Xunit;
using ZendeZo;
using static Tests.ZendeZo.ConfiguratorApp;

namespace Tests.ZendeZo
{
    /// <summary>Jobs of the configurator, from its main window.</summary>
    public class ConfiguratorTests
    {
        [Fact]
        public void MainWindowOpensWithModulesAndLanguageLoaded()
        {
            StartForm form = Open();
            try
            {
                Assert.True(Ui(() => form.Visible));
                Assert.Contains(Ui(() => form.MainMenuStrip != null ? form.MainMenuStrip.Items[0].Text : Field<MenuStrip>(form, "menuStrip1").Items[0].Text), new[] { "File", "&File" });
                Assert.True(ProductDataLoader.ModuleLoader.GetInstance().getModuleInfo("BDA-RE13A") != null);
            }
            finally { Close(form); }
        }
    }
}
