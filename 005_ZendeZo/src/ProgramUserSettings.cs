/*
 * Holds the configuration tool's user preferences and data-folder paths, loading them from the
 * application's Properties.Settings store when the object is built and writing them back there.
 * When the local-folder option is on or no setup path is stored, the constructor first builds
 * default paths under a ConfigTool folder and saves them. Booleans, language, project folder and
 * the room, location and installer data live in fields and reach the store only through
 * saveMySettings. The touch grid, last saved project and recent-files list are saved as soon as
 * they change. Changing SelectedLanguage to a different value raises UserSetNewLanguage through
 * EnforceNewLanguage and OnModuleChange. Path helpers join the stored folders with the selected
 * language code and fall back to English files when the localized file is absent, while Info
 * converts contact details to and from a ten-entry string collection for storage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections.Specialized;
using System.IO;

namespace ZendeZo
{
    public class ProgramUserSettings
    {
        /// <summary>
        /// Handler signature for language changes; the second argument carries the new language
        /// code in its SetLanguage field.
        /// </summary>
        public delegate void UserSettingDelegate(object sender, LanguageChanged Language);
        /// <summary>
        /// Combined invocation list behind UserSetNewLanguage; it stays null until the first
        /// handler is added and becomes null again when the last one is removed.
        /// </summary>
        private UserSettingDelegate m_LanguageHandlers;
        public event UserSettingDelegate UserSetNewLanguage
        {
            add { m_LanguageHandlers = (UserSettingDelegate)Delegate.Combine(m_LanguageHandlers, value); }
            remove { m_LanguageHandlers = (UserSettingDelegate)Delegate.Remove(m_LanguageHandlers, value); }
        }
        /// <summary>
        /// Calls every subscribed handler synchronously, in the order they were added, with the
        /// given sender and arguments; with no subscribers it does nothing.
        /// </summary>
        public void OnModuleChange(object sender, LanguageChanged IrqReason) 
        {
            if (m_LanguageHandlers != null)
            {
                m_LanguageHandlers(sender, IrqReason);
            }
        }
        /// <summary>
        /// Wraps the code in a LanguageChanged argument and raises the event with this object as
        /// sender; it neither stores the language nor compares it with the previous one, so every
        /// call notifies the handlers.
        /// </summary>
        public void EnforceNewLanguage(string NewLanguage)
        {
            LanguageChanged NewLang = new LanguageChanged(NewLanguage);
            OnModuleChange(this, NewLang);
        }
        /// <summary>
        /// The field is readonly, so no handler can change the language code that later handlers in
        /// the same invocation see.
        /// </summary>
        public class LanguageChanged : EventArgs 
        {
            public readonly string SetLanguage;
            public LanguageChanged(string NewLanguage)
            { 
                SetLanguage = NewLanguage;
            }
        } // Derive a class to hold custom event info 
        /// <summary>
        /// These preference fields are loaded in the constructor and written back only by
        /// saveMySettings; their property setters change memory only.
        /// </summary>
        protected bool m_ReloadLastOnStart;
        protected bool m_ShowWelcomeScreen;
        protected bool m_ShowIcons;
        protected bool m_ShowVistaRender;
        protected bool m_UseReferences;
        protected string m_SelectedLanguage;
        /// <summary>
        /// Help, language and touch folders end with a backslash in the defaults, while project and
        /// product folders do not, which is why code appending to the product folder adds its own
        /// separator.
        /// </summary>
        protected string m_Folder_Language;
        protected string m_Folder_Projects;
        protected string m_Folder_Products;
        protected string m_Folder_Firmware;
        protected string m_Folder_Help;
        protected string m_Folder_TouchDB;
        protected string m_Folder_TouchBackgrounds;
        protected string m_Folder_TouchSymbols;
        protected string m_Folder_TouchButtons;
        protected string m_LastSavedProject;
        protected string m_InstallPath;

        /// <summary>
        /// Language for which the change event was last raised, or the value loaded at start;
        /// SelectedLanguage compares against it so the event fires only on a real change.
        /// </summary>
        protected string m_OldLanguage;

        /// <summary>
        /// Cached touch-grid size; TouchGridSetting refreshes it from the store on every read.
        /// </summary>
        private int m_TouchGridSetting;

        /// <summary>
        /// Built from stored "name,abbreviation" strings by getListLanguages.
        /// </summary>
        private List<Supported_Languages> m_SupportedLanguages;
        private StringCollection m_ListRecentFiles;

        /// <summary>
        /// UserInfo starts as a default Info and is neither loaded from nor written to the store
        /// here; InstallerInfo round-trips through ls_InstallerInfo.
        /// </summary>
        private Info m_UserInfo;
        private Info m_InstallerInfo;

        private StringCollection m_UserRooms;
        private StringCollection m_UserLocations;

        /// <summary>
        /// setupPath matters only when defaults must be written; once a setup path is stored, that
        /// stored path wins and the argument is not used further.
        /// </summary>
        public ProgramUserSettings(string setupPath)
        {
            // While this option is on, defaults are rewritten under the alternate data folder on
            // every start, replacing stored folder paths and the grid size and clearing the last
            // saved project.
            if (Program.useLocalFolder == true)
            {
                setupPath = Program.m_AltDataFolder; // Very debug feature to get roam of config-files
                SaveDefaultSettings(setupPath);
            }
            // Every collection and Info object is created before any stored value is read, so the
            // else branch, which loads no rooms, locations, recent files or installer data, still
            // leaves them non-null.
            UserInfo = new Info();
            Installer = new Info();
            USER_Rooms = new StringCollection();
            USER_Locations = new StringCollection();
            this.m_ListRecentFiles = new StringCollection();

            m_ReloadLastOnStart = Properties.Settings.Default.b_ReloadLastOnStart;

            m_ShowWelcomeScreen = Properties.Settings.Default.b_ShowWelcomeScreen;

            m_ShowIcons = Properties.Settings.Default.b_ShowModuleIcons;

            m_ShowVistaRender = Properties.Settings.Default.s_ShowVista;

            m_UseReferences = Properties.Settings.Default.s_EnforceReferences;

            // Assigning through the property raises the language event whenever a language is
            // stored, because m_OldLanguage is still null here; no handler can be attached yet, so
            // nothing is notified, and the next line records the loaded value as the baseline.
            SelectedLanguage = Properties.Settings.Default.s_SelectedLanguage;

            m_OldLanguage = Properties.Settings.Default.s_SelectedLanguage;

            // A stored setup path means the stored folders are read back; an empty one sends
            // control to SaveDefaultSettings instead.
            if (Properties.Settings.Default.s_SetupPath != "")
            {
                setupPath = Properties.Settings.Default.s_SetupPath;
                m_Folder_Projects = Properties.Settings.Default.s_ProjetFolder;

                m_Folder_Help = Properties.Settings.Default.s_HelpPath;

                m_Folder_Products = Properties.Settings.Default.s_ProductDbPath;

                m_Folder_Language = Properties.Settings.Default.s_LanguageFolder;

                m_LastSavedProject = Properties.Settings.Default.s_LastSavedProject;

                m_Folder_TouchDB = Properties.Settings.Default.s_TouchImages;

                m_Folder_TouchBackgrounds = Properties.Settings.Default.s_TouchBackGrounds;

                m_Folder_TouchSymbols = Properties.Settings.Default.s_TouchSymbols;

                m_Folder_TouchButtons = Properties.Settings.Default.s_TouchButtons;

                m_SupportedLanguages = getListLanguages(Properties.Settings.Default.ls_SupportedLanguages);

                // These replace the empty collections created above; if a stored list is null the
                // field becomes null, which MaintainMRU handles for the recent-files list.
                m_ListRecentFiles = Properties.Settings.Default.ls_MruList;

                m_UserRooms = Properties.Settings.Default.ls_UserRooms;

                m_UserLocations = Properties.Settings.Default.ls_UserLocations;

                // Convert runs on the default Info created above but ignores its fields; fewer
                // than ten stored entries yield a fresh default Info.
                m_InstallerInfo = m_InstallerInfo.Convert(Properties.Settings.Default.ls_InstallerInfo);

            }
            else 
            {
                // In this branch rooms, locations, recent files and installer data keep the empty
                // defaults created above.
                SaveDefaultSettings(setupPath);
            }
        }

        /// <summary>
        /// Writes a complete default folder layout under setupPath, sets the grid to 20 and clears
        /// the last saved project, updating both fields and store before one Save call; for example
        /// setupPath D:\App gives the product folder D:\App\ConfigTool\Product_DB and the help
        /// folder D:\App\ConfigTool\Help\.
        /// </summary>
        private void SaveDefaultSettings(string setupPath)
        {
            Properties.Settings.Default.s_LastSavedProject = m_LastSavedProject = "";
            Properties.Settings.Default.s_SetupPath           = setupPath;
            Properties.Settings.Default.s_ProjetFolder  = m_Folder_Projects = setupPath + "\\ConfigTool\\ProjectFolder";
            Properties.Settings.Default.s_HelpPath      = m_Folder_Help     = setupPath + "\\ConfigTool\\Help\\";
            Properties.Settings.Default.s_ProductDbPath = m_Folder_Products = setupPath + "\\ConfigTool\\Product_DB";
            Properties.Settings.Default.s_LanguageFolder       = m_Folder_Language = setupPath + "\\ConfigTool\\Language\\";

            Properties.Settings.Default.s_TouchImages = m_Folder_TouchDB = setupPath + "\\ConfigTool\\Touch_DB\\";
            Properties.Settings.Default.s_TouchBackGrounds = m_Folder_TouchBackgrounds = setupPath + "\\ConfigTool\\Touch_DB\\Backgrounds\\";
            Properties.Settings.Default.s_TouchSymbols = m_Folder_TouchSymbols = setupPath + "\\ConfigTool\\Touch_DB\\Symbols\\";
            Properties.Settings.Default.s_TouchButtons = m_Folder_TouchButtons = setupPath + "\\ConfigTool\\Touch_DB\\Buttons\\";
            Properties.Settings.Default.s_TouchGrid = m_TouchGridSetting = 20;

            // The language list is not part of the written defaults; it is read from whatever
            // ls_SupportedLanguages already holds.
            m_SupportedLanguages = getListLanguages(Properties.Settings.Default.ls_SupportedLanguages);

            Properties.Settings.Default.Save();

        }

        /// <summary>
        /// Reads the stored size on every access and resets it to 5 when reading fails or the value
        /// lies outside 1 to 50, saving the reset at once: a stored 0 or 60 comes back as 5, while
        /// 20 comes back unchanged. The setter stores and saves any value unchecked, leaving the
        /// range check to the next read.
        /// </summary>
        public int TouchGridSetting
        {
            get
            {
                try
                {
                    m_TouchGridSetting = (int)ZendeZo.Properties.Settings.Default.s_TouchGrid;
                }
                catch 
                {
                    ZendeZo.Properties.Settings.Default.s_TouchGrid = m_TouchGridSetting = 5;
                    ZendeZo.Properties.Settings.Default.Save();
                }
                if (m_TouchGridSetting < 1 || m_TouchGridSetting > 50)
                {
                    ZendeZo.Properties.Settings.Default.s_TouchGrid = m_TouchGridSetting = 5;
                    ZendeZo.Properties.Settings.Default.Save();
                }
                return m_TouchGridSetting;
            }
            set
            {
                ZendeZo.Properties.Settings.Default.s_TouchGrid = m_TouchGridSetting = value;
                ZendeZo.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// The product paths below come from the stored setting rather than m_Folder_Products, so
        /// they follow the store even if that field differs.
        /// </summary>
        public string ProductsRoot
        {
            get { return ZendeZo.Properties.Settings.Default.s_ProductDbPath; }
        }
 
        /// <summary>
        /// With language "eng" this gives &lt;product folder&gt;\Modules_eng.csv; no existence
        /// check is made.
        /// </summary>
        public string File_ProductList
        {
            get {
                return Properties.Settings.Default.s_ProductDbPath + "\\Modules_" + SelectedLanguage + ".csv";
            }
        }

        

        public string File_ModuleList_Language
        {
            get
            {
                return Properties.Settings.Default.s_ProductDbPath + "\\ModuleList_" + SelectedLanguage + ".csv";
            }
        }

        public string File_ModuleSignals
        {
            get
            {
                return Properties.Settings.Default.s_ProductDbPath + "\\ModuleSignals.csv";
            }
        }

        /// <summary>
        /// Built from the stored setup path on each call rather than from a field.
        /// </summary>
        public string Folder_Firmware
        {
            get
            {
                return Properties.Settings.Default.s_SetupPath  + "\\ConfigTool\\Firmware";
            }
        }

		public string GetLanguageFile
		{
			get 
			{
				return Properties.Settings.Default.s_SetupPath + "\\ConfigTool\\Language\\Languages.csv";
			}
		}

        /// <summary>
        /// First tries the form's page in the selected language, so form Mf_Main with language dan
        /// gives &lt;help&gt;dan\Mf_Main Hlp_dan.htm; if that is missing it returns the English
        /// Mf_Splash page rather than the form's English page, and null when neither exists.
        /// </summary>
        public string Get_Help_File(string FormName) // Only one moduleHelp file pr. language, using Relative Mf_Splash as window opener
        {
            string HelpPath;
            HelpPath = m_Folder_Help + this.SelectedLanguage + "\\" + FormName + " Hlp_" + this.SelectedLanguage + ".htm";
            if (File.Exists(HelpPath)) return HelpPath;

            HelpPath = m_Folder_Help + "eng\\Mf_Splash Hlp_eng.htm";
            if (File.Exists(HelpPath)) return HelpPath;

            return null;
        }
        /// <summary>
        /// Same fallback order for the compiled help file: smartHelp_&lt;language&gt;.chm, then
        /// smartHelp_eng.chm, then null.
        /// </summary>
        public string GetHelpFileUrl()
        {
            string Helpfilename;
            Helpfilename = m_Folder_Help  + "smartHelp_" + this.SelectedLanguage + ".chm";
            if (File.Exists(Helpfilename)) return Helpfilename;

            Helpfilename = m_Folder_Help + "smartHelp_eng.chm";
            if (File.Exists(Helpfilename)) return Helpfilename;
            return null;
        }

        /// <summary>
        /// fileexist is set on every path, true alongside a returned path and false alongside null.
        /// The code "esp" becomes "spa" only for this datasheet name, so module M1 with language
        /// esp first tries &lt;products&gt;\M1\M1 DS_spa.pdf, then M1 DS_eng.pdf.
        /// </summary>
        public string Get_PDF_File(string ModuleName, ref bool fileexist)
        {
            string HelpPath;
            string temp = this.SelectedLanguage;
            if (temp.Equals("esp"))
                temp = "spa";
            HelpPath = m_Folder_Products + "\\" + ModuleName + "\\" + ModuleName + " DS_" + temp + ".pdf";
            if (File.Exists(HelpPath))
            {
                fileexist = true;
                return HelpPath;
            }
            HelpPath = m_Folder_Products + "\\" + ModuleName + "\\" + ModuleName + " DS_eng.pdf";
            if (File.Exists(HelpPath))
            {
                fileexist = true;
                return HelpPath;
            }
            fileexist = false;
            return  null;
        }

        /// <summary>
        /// Builds the expected image path without checking that the file exists.
        /// </summary>
        public string Get_Module_Image(string ModuleName)
        {
            return m_Folder_Products + "\\" + ModuleName + "\\" + ModuleName + ".jpg";
        }

        /// <summary>
        /// The setter changes only the field; the store receives the new folder when saveMySettings
        /// runs.
        /// </summary>
        public string Folder_Project
        {
            get { return m_Folder_Projects; }
            set { m_Folder_Projects = value; }
        }
		
		public string Folder_TouchBackgrounds
		{
			get { return m_Folder_TouchBackgrounds; }
		}
	
		/// <summary>
		/// Returns the symbols folder, not a separate button-image folder.
		/// </summary>
		public string Folder_TouchButtonImages
		{
			get { return m_Folder_TouchSymbols; }
		}
		
		public string Folder_TouchButtons
		{
			get { return m_Folder_TouchButtons; }
		}

        /// <summary>
        /// The getter reads the store, while the setter writes both store and field and then calls
        /// MaintainMRU, which moves the project to the front of the recent list and saves all
        /// settings.
        /// </summary>
        public string LastSavedProject
        {
            get { return ZendeZo.Properties.Settings.Default.s_LastSavedProject; }
            set { Properties.Settings.Default.s_LastSavedProject = m_LastSavedProject = value;
            this.MaintainMRU();
            }
        }

        /// <summary>
        /// This flag and the ones below change only in memory; saveMySettings writes them to the
        /// store.
        /// </summary>
        public bool ReloadLastOnStart
        {
            get { return m_ReloadLastOnStart; }
            set
            {
                m_ReloadLastOnStart = value;
            }
        }

        public bool ShowWelcomeScreen
        {
            get { return m_ShowWelcomeScreen; }
            set
            {
                m_ShowWelcomeScreen = value;
            }
        }

        public bool ShowIcons
        {
            get { return m_ShowIcons; }
            set
            {
                m_ShowIcons = value;
            }
        }

        public bool ShowVistaRender
        {
            get { return m_ShowVistaRender; }
            set
            {
                m_ShowVistaRender = value;
            }
        }

        public bool UseReferences
        {
            get { return m_UseReferences; }
            set
            {
                m_UseReferences = value;
            }
        }

        /// <summary>
        /// The event fires only when the new value differs from m_OldLanguage, so assigning the
        /// same code twice notifies once; the value is stored only by saveMySettings.
        /// </summary>
        public string SelectedLanguage
        {
            get { return m_SelectedLanguage; }
            set 
            { 
                m_SelectedLanguage = value;
                if (m_OldLanguage != m_SelectedLanguage)
                {
                    EnforceNewLanguage(m_SelectedLanguage);
                    m_OldLanguage = m_SelectedLanguage;
                }
            }
        }

        /// <summary>
        /// Getter and setter pass the collection object itself, and the setter does not save it to
        /// the store.
        /// </summary>
        public StringCollection MRU_List
        {
            get { return this.m_ListRecentFiles; }
            set    { this.m_ListRecentFiles    = value; }
        }
		
		public List<Supported_Languages> SupportedLanguages
		{
			get { return this.m_SupportedLanguages; }
		}

        public Info UserInfo
        { get { return this.m_UserInfo; } set { this.m_UserInfo = value; } }

        public Info Installer
        { get { return this.m_InstallerInfo; } set { this.m_InstallerInfo = value; } }

        public StringCollection USER_Rooms
        { get { return this.m_UserRooms; } set { this.m_UserRooms = value; } }

        public StringCollection USER_Locations
        { get { return this.m_UserLocations; } set { this.m_UserLocations = value; } }


        /// <summary>
        /// Copies in-memory preferences into the store and saves once. Installer data is flattened
        /// to ten strings by Info.Convert, and the grid is read back through TouchGridSetting, so
        /// an out-of-range stored value is reset before being written again. No folder path other
        /// than the project folder is written here.
        /// </summary>
        public void saveMySettings()
        {
            ZendeZo.Properties.Settings.Default.b_ReloadLastOnStart = this.m_ReloadLastOnStart;
            ZendeZo.Properties.Settings.Default.b_ShowModuleIcons = this.m_ShowIcons;
            ZendeZo.Properties.Settings.Default.b_ShowWelcomeScreen = this.m_ShowWelcomeScreen;
            ZendeZo.Properties.Settings.Default.s_ShowVista = this.m_ShowVistaRender;

            ZendeZo.Properties.Settings.Default.s_ProjetFolder = this.m_Folder_Projects;
            ZendeZo.Properties.Settings.Default.s_SelectedLanguage = this.m_SelectedLanguage;
            ZendeZo.Properties.Settings.Default.s_LastSavedProject = this.m_LastSavedProject;
            ZendeZo.Properties.Settings.Default.s_EnforceReferences = this.m_UseReferences;

            // The empty collection made here is replaced by the one Convert returns.
            StringCollection sCol = new StringCollection();
            sCol = this.Installer.Convert(this.Installer);

            ZendeZo.Properties.Settings.Default.ls_InstallerInfo = sCol;
            ZendeZo.Properties.Settings.Default.ls_UserLocations = this.m_UserLocations;
            ZendeZo.Properties.Settings.Default.ls_UserRooms = this.m_UserRooms;
            ZendeZo.Properties.Settings.Default.ls_MruList = m_ListRecentFiles;
            ZendeZo.Properties.Settings.Default.s_TouchGrid = this.TouchGridSetting;
            ZendeZo.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Each entry is split on commas and its first two parts become name and abbreviation, so
        /// "Danish,dan" yields LangName Danish and Abbreviation dan; further parts are ignored, an
        /// entry without a comma throws IndexOutOfRangeException, and a null collection throws when
        /// enumerated.
        /// </summary>
        public List<Supported_Languages> getListLanguages(StringCollection sCol)
        {
            List<Supported_Languages> pList = new List<Supported_Languages>();
            Supported_Languages pLanguage;
            String cString;
            String[] strArray;
            foreach (string loader in sCol)
            {
                pLanguage = new Supported_Languages();
                cString = loader;
                strArray = cString.Split(',');
                pLanguage.LangName = strArray[0];
                pLanguage.Abbreviation = strArray[1];
                pList.Add(pLanguage);
            }
            return pList;
        }
        /// <summary>
        /// Keeps the last saved project at index 0 of the recent-files list without duplicates: an
        /// equal entry is removed before the insert, so [B, A, C] with A saved becomes [A, B, C],
        /// and D saved on [B, C] gives [D, B, C]. The list is not trimmed here, and both branches
        /// store and save it.
        /// </summary>
        private void MaintainMRU()
        {
            bool foundIt = false;
            // A null list, possible when the store held none, is replaced by a new one holding
            // only the current project.
            if (this.m_ListRecentFiles != null)
            {
                foreach (string loader in this.m_ListRecentFiles)
                {
                    // The comparison is ordinal and case-sensitive, so paths differing only in
                    // letter case stay as separate entries.
                    if (loader == this.m_LastSavedProject)
                    {
                        foundIt = true;
                        break;
                    }
                }
                if (foundIt == true)
                    this.m_ListRecentFiles.Remove(this.m_LastSavedProject);
                this.MRU_List.Insert(0, this.m_LastSavedProject);
                ZendeZo.Properties.Settings.Default.ls_MruList = this.m_ListRecentFiles;
                ZendeZo.Properties.Settings.Default.Save();
            }
            else
            {
                this.m_ListRecentFiles = new StringCollection();
                this.m_ListRecentFiles.Insert(0, this.m_LastSavedProject);
                ZendeZo.Properties.Settings.Default.ls_MruList = this.m_ListRecentFiles;
                ZendeZo.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// True only when Name is neither null nor empty; a null Info throws NullReferenceException
        /// on the Name access, which the catch turns into false. A default Info passes, since its
        /// Name is "To Be set".
        /// </summary>
        public bool Check_Info(Info toCheck)
        {
            try { 
                if (toCheck.Name != null && toCheck.Name != "")
                    return true;
                else return false;
            }catch
            {
                return false;
            }
        }

    }

    /// <summary>
    /// Holds one language's display name and code, both starting as empty strings rather than null.
    /// </summary>
    public class Supported_Languages {

		public string LangName;
		public string Abbreviation;

        public Supported_Languages()
        {
			LangName = "";
			Abbreviation = "";
        }
    }

    // User information and Installer/Dealer Information

    public class Info{
        /// <summary>
        /// All ten fields round-trip through Convert in the fixed order Name, Address, Postal,
        /// City, Country, Phone, eMail, WebPage, ContactPerson, OrderInfo.
        /// </summary>
        protected string m_Name;
        protected string m_Address;
        protected string m_Postal;
        protected string m_City;
        protected string m_Country;
        protected string m_Phone;
        protected string m_eMail;
        protected string m_WebPage;
        protected string m_ContactPerson;
        protected string m_OrderInfo;

        public string Name
        { get { return this.m_Name; } set { this.m_Name = value; } }

        public string Address
        { get { return this.m_Address; } set { this.m_Address = value; } }

        public string Postal
        { get { return this.m_Postal; } set { this.m_Postal = value; } }

        public string City
        { get { return this.m_City; } set { this.m_City = value; } }

        public string Country
        { get { return this.m_Country; } set { this.m_Country = value; } }

        public string Phone
        { get { return this.m_Phone; } set { this.m_Phone = value; } }

        public string eMail
        { get { return this.m_eMail; } set { this.m_eMail = value; } }

        public string WebPage
        { get { return this.m_WebPage; } set { this.m_WebPage = value; } }

        public string ContactPerson
        { get { return this.m_ContactPerson; } set { this.m_ContactPerson = value; } }

        public string OrderInfo
        { get { return this.m_OrderInfo; } set { this.m_OrderInfo = value; } }

        /// <summary>
        /// Name gets the placeholder "To Be set" and Phone "+45", so a fresh Info passes
        /// Check_Info; every other field starts empty.
        /// </summary>
        public Info()
        {
            this.Name = "To Be set";
            this.Address = "";
            this.Postal = "";
            this.City = "";
            this.Country = "";
            this.Phone = "+45";
            this.eMail = "";
            this.WebPage = "";
            this.ContactPerson = "";
            this.OrderInfo = "";
        }

        /// <summary>
        /// Ignores this instance's fields and flattens the argument into exactly ten strings at
        /// fixed indexes; a null argument gives an empty collection, which the reverse Convert
        /// turns back into a default Info.
        /// </summary>
        public StringCollection Convert(Info ToCollection)
        {
            StringCollection sCol = new StringCollection();
            if (ToCollection != null)
            {
                string[] sloader = new string[10];
                sloader[0] = ToCollection.Name;
                sloader[1] = ToCollection.Address;
                sloader[2] = ToCollection.Postal;
                sloader[3] = ToCollection.City;
                sloader[4] = ToCollection.Country;
                sloader[5] = ToCollection.Phone;
                sloader[6] = ToCollection.eMail;
                sloader[7] = ToCollection.WebPage;
                sloader[8] = ToCollection.ContactPerson;
                sloader[9] = ToCollection.OrderInfo;
                sCol.AddRange(sloader);
            }
            return sCol;
        }

        /// <summary>
        /// With at least ten entries, indexes 0 to 9 fill the fields and any further entries are
        /// ignored; a null or shorter collection returns a default Info with nothing copied.
        /// </summary>
        public Info Convert(StringCollection ToInfo)
        {
            Info InstallerInfo = new Info();
            if (ToInfo != null && ToInfo.Count >= 10)
            {
                InstallerInfo.Name = ToInfo[0];
                InstallerInfo.Address = ToInfo[1];
                InstallerInfo.Postal = ToInfo[2];
                InstallerInfo.City = ToInfo[3];
                InstallerInfo.Country = ToInfo[4];
                InstallerInfo.Phone = ToInfo[5];
                InstallerInfo.eMail = ToInfo[6];
                InstallerInfo.WebPage = ToInfo[7];
                InstallerInfo.ContactPerson = ToInfo[8];
                InstallerInfo.OrderInfo = ToInfo[9];
            }
            return InstallerInfo;
        }
    }
}
