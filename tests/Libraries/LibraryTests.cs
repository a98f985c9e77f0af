/*
 * Checks the language loader, the module list loader and the touch configuration through their
 * public calls. Each test writes its input files into its own new temporary directory. The two
 * module tests reload the shared ModuleLoader from their own directory before asserting. The
 * language test resets and restores the loader's static instance, so it sees only its own file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using LanguageDataLoader;
using ProductDataLoader;
using Touch_DLL.Touch_Data;
using Xunit;

namespace Tests.Libraries
{
    /// <summary>Jobs of the libraries 003, 004 and 007, through their own public calls.</summary>
    public class LibraryTests
    {
        static string NewDir()
        {
            // A new GUID in the name gives each call its own directory, so tests don't read each
            // other's files.
            string dir = Path.Combine(Path.GetTempPath(), "dupline-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void LanguageFileGivesTextOfSelectedLanguageAndDefaultOtherwise()
        {
            string file = Path.Combine(NewDir(), "Languages.csv");
            File.WriteAllLines(file, new[] {
                "[Language];English;Deutsch", "[LangShort];eng;ger",
                "Mf_Save;Save;Speichern", "Mf_Open;Open;", "Mf_Short;Only" });
            // The loader is a process-wide singleton that reads its file only when it is made, and
            // other parts' tests make it without a file: start from none and put it back after.
            var field = typeof(LanguageLoader).GetField("LoadedLanguage", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            object before = field.GetValue(null);
            field.SetValue(null, null);
            // The static instance was just cleared, so this call builds a loader that reads this
            // file.
            LanguageLoader lang = LanguageLoader.GetInstance(file);
            try
            {

            // Two languages come from the [Language] and [LangShort] header rows.
            Assert.Equal(2, lang.NoLanguagesFound());
            Assert.True(lang.SetLanguage("ger"));
            Assert.Equal("Speichern", lang.GetText("Mf_Save", "x"));
            Assert.Equal("Open?", lang.GetText("Mf_Open", "Open?"));      // empty translation
            Assert.Equal("Short", lang.GetText("Mf_Short", "Short"));     // row too short: not loaded
            Assert.Equal("Missing", lang.GetText("Mf_None", "Missing"));  // unknown key
            // An unknown short name returns false and keeps the selected language, which the next
            // check shows.
            Assert.False(lang.SetLanguage("fra"));
            Assert.Equal("Speichern", lang.GetText("Mf_Save", "x"));
            Assert.True(lang.SetLanguage("eng"));
            Assert.Equal("Save", lang.GetText("Mf_Save", "x"));
            }
            finally { field.SetValue(null, before); }
        }

        [Fact]
        public void ModuleListIsReadWithSignalsAndFallsBackToEnglish()
        {
            string dir = NewDir();
            File.WriteAllLines(Path.Combine(dir, "ModuleList_eng.csv"), new[] {
                "; product list", "[SupplyOption];1;Dupline bus", "[SupplyOption];2;230 VAC",
                "[Module];GTU8;1;Input;;;Wall;1;Push button;8 inputs;0.5",
                "[Module];GAO4;7;Output;;;DIN;2;Relay;4 outputs;x" });
            File.WriteAllLines(Path.Combine(dir, "ModuleSignals.csv"), new[] {
                "; signals", "",
                "[S];GTU8;1;1;DI;Push;btn;0;1;;1;B3;Button 1;",
                "[S];GAO4;1;0;DO;Relay;lamp;0;1;;1;;Relay 1;",
                "[S];NONE;1;0;DO;Relay;lamp;0;1;;1;;Lost;" });
            ModuleLoader.GetInstance().ReloadDatabase("dan", dir);   // no ModuleList_dan.csv: English list
            ModuleLoader modules = ModuleLoader.GetInstance();

            // Only the [Module] rows count as modules. Comment lines, empty lines and
            // [SupplyOption] rows are not modules.
            Assert.Equal(2, modules.getNumberOfModules());
            ModuleBasic input = modules.getModuleInfo("GTU8");
            // The module row's supply column, 1, is looked up among the [SupplyOption] rows.
            Assert.Equal("Dupline bus", input.Supply);
            Assert.Equal(0.5, input.Consumption);
            Assert.Equal(1, input.NoInputs);
            Assert.Equal(10, modules.getModuleIo("GTU8", 1).Preferred_Address);   // "B3"
            Assert.Equal(1, modules.getModuleInfo("GAO4").Consumption);          // unparsable consumption
            Assert.Equal(1, modules.getModuleInfo("GAO4").NoOutputs);
        }

        [Fact]
        public void ModuleListWithUnknownSupplyOptionFailsTheRead()
        {
            string dir = NewDir();
            File.WriteAllLines(Path.Combine(dir, "ModuleList_eng.csv"), new[] {
                "; product list", "[SupplyOption];1;Dupline bus",
                "[Module];GTU8;1;Input;;;Wall;1;Push button;8 inputs",
                "[Module];GAO4;7;Output;;;DIN;9;Relay;4 outputs" });
            ModuleLoader.GetInstance().ReloadDatabase("eng", dir);
            ModuleLoader modules = ModuleLoader.GetInstance();

            Assert.NotNull(modules.getModuleInfo("GTU8"));   // read up to the bad line
            Assert.Null(modules.getModuleInfo("GAO4"));
        }

        [Fact]
        public void TouchConfigurationIsSavedAndLoadedBack()
        {
            string dir = NewDir();
            var module = new Touch_Module();
            module.Panel.PanelName = "Hall";
            module.Panel.PanelPixelWith = 800;
            module.Panel.PanelPixelHeight = 480;
            var page = new Touch_Page();
            page.PageData.PageName = "Ground floor";
            var button = new Touch_SignalButton();
            // The button gets its target signal, font and colours through SetConfig; the position
            // is set separately.
            button.SetConfig("Light", "A1", new Font("Arial", 10f), Color.Black, Color.Yellow);
            button.Location = new Point(20, 30);
            var label = new Touch_Label();
            label.Text = "Kitchen";
            label.Location = new Point(100, 40);
            page.Add(button);
            page.Add(label);
            module.AddPage(page);

            Assert.True(module.SaveTouchConfig(dir, module));
            // The save writes a file named Touch.cfg into the directory, and that file starts with
            // the [TPCONFIGKEY] key.
            Assert.StartsWith("[TPCONFIGKEY]", File.ReadAllText(Path.Combine(dir, "Touch.cfg")));
            Touch_Module loaded = new Touch_Module().LoadTouchModuleConfig(dir);

            Assert.Equal("Hall", loaded.Panel.PanelName);
            Assert.Equal(480, loaded.Panel.PanelPixelHeight);
            Touch_Page p = Assert.Single(loaded.Panel_Pages);
            Assert.Equal("Ground floor", p.PageData.PageName);
            // Page objects come back in the order they were added, with their types.
            var b = Assert.IsType<Touch_SignalButton>(p.ObjectsOnPage[0]);
            Assert.Equal("A1", b.TargetSignal);
            Assert.Equal(new Point(20, 30), b.Location);
            // Colours are compared by ARGB value because Color equality also compares names, so a
            // loaded colour can fail to equal Color.Yellow even when it has the same value.
            Assert.Equal(Color.Yellow.ToArgb(), b.BackColor.ToArgb());
            Assert.Equal("Kitchen", Assert.IsType<Touch_Label>(p.ObjectsOnPage[1]).Text);
            // An empty directory holds no Touch.cfg, so the load returns null.
            Assert.Null(new Touch_Module().LoadTouchModuleConfig(NewDir()));
        }
    }
}
