using System;
using System.Collections.Generic;
using System.IO;
using Touch_DLL;
using Touch_DLL.Touch_Data;

namespace ConfigLoader
{
    /// <summary>
    /// Value type, so a copy read from the list must be written back by index for any change to
    /// stick.
    /// </summary>
    public struct PanelData
    {
        private string m_Name;
        private int m_PanelModuleId;
        private string m_TouchConfigFolderName;
        private int m_IpConnectionPort;
        private bool m_SaveOnSd;
        private bool m_TouchCfgFileOk;
        public int PanelModuleId
        {
            get { return m_PanelModuleId; }
            set { m_PanelModuleId = value; }

        }
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }

        }
        public string TouchConfigFolderName
        {
            get { return m_TouchConfigFolderName; }
            set { m_TouchConfigFolderName = value; }

        }
        public int IpConnectionPort
        {
            get { return m_IpConnectionPort; }
            set { m_IpConnectionPort = value; }

        }
        public bool SaveOnSd
        {
            get { return m_SaveOnSd; }
            set { m_SaveOnSd = value; }

        }
        public bool TouchCfgFileOk
        {
            get { return m_TouchCfgFileOk; }
            set { m_TouchCfgFileOk = value; }
        }

    }


    /// <summary>
    /// The main configuration class für gfx4 panel configurations.
    /// </summary>
    public class Main_TouchConfig
    {
        #region consts
        /// <summary>
        /// Lines of the section are joined with CRLF; ParseConfig compares whole lines against the
        /// tags below, so they must match exactly.
        /// </summary>
        private const string CrLf = "\r\n";
        private const string MainTag_TouchConfig = "[TOUCH CONFIG]";
        private const string MainTag_EndTouchConfig = "[END TOUCH CONFIG]";
        private const string TouchToken = "Touch";
        #endregion

        /// <summary>
        /// Shared global settings. Port counters, project paths and the panel-name list live there
        /// and are changed from several methods here.
        /// </summary>
        GlobalConfiguration myGlobalConfig = GlobalConfiguration.GetInstance();

        /// <summary>
        /// returns the instance of the singleton class
        /// </summary>
        /// <returns></returns>
        public static Main_TouchConfig GetInstance()
        {
            // Double-checked lock: the outer test skips locking once the instance exists, and the
            // inner test stops two threads that both passed the outer test from each creating one.
            if (Main_TouchPanelConfig == null)
            {
                lock (syncLock)
                {
                    if (Main_TouchPanelConfig == null)
                        Main_TouchPanelConfig = new Main_TouchConfig();
                }
            }
            return Main_TouchPanelConfig;
        }


        private List<PanelData> m_MainTouchConfig;

        /// <summary>
        /// a list of the all panel that take part of this project
        /// </summary>
        public List<PanelData> MainTouchConfig
        {
            get { return m_MainTouchConfig; }
            set { m_MainTouchConfig = value; }
        }
        private bool StartTagFound;
        private static Main_TouchConfig Main_TouchPanelConfig;
        private static object syncLock = new object();
        /// <summary>
        /// ctor for an empty config
        /// </summary>
        public Main_TouchConfig()
        {
            // Every instance starts with an empty list and outside any parsed section.
            ResetConfig();
        }

        /// <summary>
        /// only for parsing from a config
        /// </summary>
        public void ResetConfig()
        {
            m_MainTouchConfig = new List<PanelData>();
            // Puts the parser back into the "before start tag" state so the next section can be
            // read.
            StartTagFound = false;
        }

        /// <summary>
        /// set the ip ports for the panels
        /// </summary>
        public void SetTouchIpAdresses()
        {
            // Ports go out in list order, two apart. With a start port of 5000 and three panels
            // they get 5000, 5002 and 5004. NextTouchPort ends as the last port given out (5004),
            // or stays unchanged for an empty list.
            int ipAdress = myGlobalConfig.TouchStartPort;
            for (int i = 0; i < MainTouchConfig.Count; i++)
            {
                // PanelData is a struct: change the copy, then store it back.
                PanelData mypd = m_MainTouchConfig[i];
                mypd.IpConnectionPort = ipAdress;
                m_MainTouchConfig[i] = mypd;
                myGlobalConfig.NextTouchPort = ipAdress;
                ipAdress += 2;
            }
        }

        /// <summary>
        /// The ip port of a panel
        /// </summary>
        /// <param name="PanelId">the panels module id</param>
        /// <returns>the ip port</returns>
        public int GetPanelIp(int PanelId)
        {
            // Returns the port of the first panel with that id, or 0 if none matches.
            foreach (PanelData myPanelData in m_MainTouchConfig)
            {
                if (myPanelData.PanelModuleId == PanelId)
                {
                    return myPanelData.IpConnectionPort; ;
                }
            }
            return 0;
        }

        /// <summary>
        /// add a panel and generate a default touch config for it
        /// </summary>
        /// <param name="PanelName">name of the panel</param>
        /// <param name="BaseDir">this folder we will insert it it</param>
        /// <param name="PanelModuleId">the configured module id</param>
        /// <param name="Xsize">initial width in pixel</param>
        /// <param name="Ysize">initial hight in pixel</param>
        public bool Add_Panel(string PanelName, string BaseDir, int PanelModuleId, int Xsize, int Ysize)
        {
            string OrgBaseDir = "";

            //set the correct port
            int NewPort = myGlobalConfig.GetTouchIpPort();
            // With no panels yet, the counter and the new port are both moved back by one step of
            // 2. The first panel then lands on the port the shared counter gives for an empty
            // project.
            if (m_MainTouchConfig.Count == 0)
            {
                // we have not touch panel up to now => we must correct "nextport"
                myGlobalConfig.NextTouchPort = myGlobalConfig.NextTouchPort - 2;
                NewPort = NewPort - 2;
            }

            // set the path/tp-project directorie
            string BaseDirFromScc = myGlobalConfig.ProjectName;
            string prHelp = "";
            // is a projekt uploaded from controller?
            if (myGlobalConfig.UploadProjectFromController)
            {
                prHelp = myGlobalConfig.TouchProjectRoot_loadFromCtr_DefaultLoadDirectori + ".scc";
                BaseDirFromScc = "DefaultTestFileXXX";

            }
            else
            {
                prHelp = myGlobalConfig.SCC_file;
            }

            // is a new project loaded?
            if (myGlobalConfig.NewProject)
            {
                BaseDirFromScc = "~TpNew";
                myGlobalConfig.TouchProjectRoot_loadedeFromSCC = BaseDir + "\\" + BaseDirFromScc;
                OrgBaseDir = BaseDir;
            }

            // Cuts the .scc path at the last place the folder name occurs, which leaves the
            // directory part. Example: "C:\P\Proj.scc" with folder "Proj" gives "C:\P\". If the
            // name is not found, OrgBaseDir keeps its earlier value: BaseDir for a new project,
            // otherwise empty.
            if ((prHelp != "") && (prHelp != "Project1.scc"))
            {
                int CutPoint = prHelp.LastIndexOf(BaseDirFromScc);
                if (CutPoint > -1)
                {
                    OrgBaseDir = prHelp.Remove(CutPoint);
                }
            }

            // setup the configuration
            PanelData myPanelData = new PanelData();
            myPanelData.Name = PanelName;
            myPanelData.PanelModuleId = PanelModuleId;
            myPanelData.IpConnectionPort = NewPort;
            myPanelData.TouchConfigFolderName = BaseDirFromScc;

            // add the config
            m_MainTouchConfig.Add(myPanelData);

            // seve the touch.cfg to the folder
            Touch_DLL.Touch_Data.Touch_Module touch_config;
            touch_config = new Touch_DLL.Touch_Data.Touch_Module();
            touch_config.Panel.PanelName = PanelName;
            touch_config.Panel.PanelPixelHeight = Ysize;
            touch_config.Panel.PanelPixelWith = Xsize;

            string ConfigData= touch_config.GetCfgString(touch_config);
            string DirName, dirType;
            dirType = BaseDirFromScc;
            // Folder layout is <base>\<project folder>\Touch_<id>. GetTouchDirs, GetTouchSourceDir
            // and GetSccConfig build the same Touch_<id> name.
            DirName =OrgBaseDir + "\\" + dirType + "\\Touch_" + PanelModuleId.ToString();

            // write the file
            if (!Directory.Exists(DirName))
            {
                try
                {
                    Directory.CreateDirectory(DirName);
                    File.WriteAllText(DirName + "\\Touch.cfg", ConfigData);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// get the panel name by its id
        /// </summary>
        /// <param name="PanelModuleId">the module id of the panel</param>
        /// <returns>the name</returns>
        public string GetTouchPanelName(int PanelModuleId)
        {
            foreach (PanelData myTouchData in m_MainTouchConfig)
            {
                if (myTouchData.PanelModuleId == PanelModuleId)
                    return myTouchData.Name;
            }
            return "";
        }

        /// <summary>
        /// get the touch panel config directory to remove it on requst
        /// </summary>
        /// <param name="PanelModuleId">the module id of the panel</param>
        /// <returns>the dir to remove</returns>
        public string GetTouchPanelToRemove(int PanelModuleId)
        {
            foreach (PanelData myTouchData in m_MainTouchConfig)
            {
                if (myTouchData.PanelModuleId == PanelModuleId)
                    return myTouchData.TouchConfigFolderName +
                        "\\" + "Touch_" + myTouchData.PanelModuleId.ToString();
            }
            return "";
        }

        /// <summary>
        /// remove a panel from the project
        /// </summary>
        /// <param name="PanelModuleId">is defined by the modul id of the panel</param>
        /// <param name="RootDir">not used</param>
        public void Remove_Panel(int PanelModuleId, string RootDir)
        {
            // we must update the ip ports if we remove an item
            int RemovedIpPort = 0;

            // define the BaseDir
            string BaseDirFromScc = @myGlobalConfig.ProjectName;
            // define the tp project root dir
            string rootPath = "";

            // remove it from list
            foreach (PanelData myTouchData in m_MainTouchConfig)
            {
                // Only the first panel with this id is removed.
                if (myTouchData.PanelModuleId == PanelModuleId)
                {
                    RemovedIpPort = myTouchData.IpConnectionPort;
                    rootPath = myGlobalConfig.ProjectRoot + "\\" + BaseDirFromScc + "\\" + "Touch_" + PanelModuleId.ToString();
                    // The key must match the one ParseConfig adds: "<name>\Touch_<id>".
                    myGlobalConfig.TouchNameOnProject.Remove((myTouchData.Name + "\\" + "Touch_" + PanelModuleId.ToString()));
                    m_MainTouchConfig.Remove(myTouchData);
                    try
                    {
                        // remove the panel directory from disk
                        if (Directory.Exists(rootPath))
                        {
                            Directory.Delete(rootPath, true);
                        }
                    }
                    catch { }
                    // The loop must end right after Remove. Going on to the next item in a foreach
                    // over a changed List throws InvalidOperationException.
                    break;
                }
            }

            // correct the ip
            bool deqrement = false;
            // Closes the gap left by the removed port. Example: ports 5000, 5002, 5004; removing
            // 5002 moves 5004 to 5002. RemovedIpPort stays 0 when no panel matched, and then
            // nothing moves.
            for (int i = 0; i < m_MainTouchConfig.Count; i++)
            {
                if (RemovedIpPort != 0)
                {
                    if (m_MainTouchConfig[i].IpConnectionPort > RemovedIpPort)
                    {
                        deqrement = true;
                        PanelData mypd = m_MainTouchConfig[i];
                        mypd.IpConnectionPort -= 2;
                        m_MainTouchConfig[i] = mypd;
                    }
                }
            }
            // correct port in case of "last panel deleted"
            if ((deqrement == true) && (myGlobalConfig.NextTouchPort > myGlobalConfig.TouchStartPort))
            {
                myGlobalConfig.NextTouchPort -= 2;
            }
            // if no panel in use, delete content of SCC_Name
            try
            {
                // The project folder is deleted only when it has no subfolders left, so only after
                // the last Touch_<id> folder is gone. Errors while deleting are ignored.
                rootPath = myGlobalConfig.ProjectRoot + "\\" + BaseDirFromScc;
                if (Directory.Exists(rootPath))
                {
                    string[] directories = Directory.GetDirectories(rootPath);
                    if (directories.Length == 0)
                    {
                        Directory.Delete(rootPath, true);
                    }
                }
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// return the path to the touch config for one panel
        /// </summary>
        /// <param name="Name">name of the touch panel</param>
        /// <returns>the path to the touch.cfg</returns>
        public string GetTouchCongfigPath(string Name, string BaseDir)
        {
            string BaseDirFromScc = myGlobalConfig.ProjectName;
            string prHelp = myGlobalConfig.SCC_file;
            string OrgBaseDir = "";

            // Returns null when the list is empty or no panel has this name. With several panels
            // of the same name, the first one wins.
            if (m_MainTouchConfig.Count > 0)
            {
                string ConfigPath = "";

                // is a new project loaded?
                if (myGlobalConfig.NewProject)
                {
                    BaseDirFromScc = "~TpNew";
                    myGlobalConfig.TouchProjectRoot_loadedeFromSCC = BaseDir + BaseDirFromScc + ".scc";
                    OrgBaseDir = BaseDir + "\\";
                }

                // define the pathroot where the TP project is saved
                else if ((prHelp != "") && (prHelp != "Project1.scc"))
                {
                    int CutPoint = prHelp.LastIndexOf(BaseDirFromScc);
                    if (CutPoint > -1)
                    {
                        OrgBaseDir = prHelp.Remove(CutPoint);
                    }

                }

                    // loop over all is it the right one
                    for (int i = 0; i < m_MainTouchConfig.Count; i++)
                    {
                        PanelData myTouchData = m_MainTouchConfig[i];

                        if (myTouchData.Name == Name)
                        {
                            // There is no separator between OrgBaseDir and the folder name; the
                            // "\" has to come from OrgBaseDir, as the cut above leaves it.
                            ConfigPath=(OrgBaseDir + BaseDirFromScc + @"\" + "Touch_" + m_MainTouchConfig[i].PanelModuleId.ToString());
                            return ConfigPath;
                        }

                    }
                    return null;
                }


            return null;
        }

        /// <summary>
        /// get the name of each touch panel
        /// </summary>
        /// <returns>a array of all names</returns>
        public string[] GetTouchPanelNames()
        {
            // Returns null, not an empty array, when there are no panels. The same holds for
            // GetTouchDirs and GetTouchSourceDir.
            if (m_MainTouchConfig.Count > 0)
            {
                string[] Names = new string[m_MainTouchConfig.Count];

                for (int i = 0; i < m_MainTouchConfig.Count; i++)
                {
                    Names[i] = m_MainTouchConfig[i].Name;
                }

                return Names;
            }
            return null;
        }

        /// <summary>
        /// get the dir names of all touch panels
        /// </summary>
        /// <returns>a array of all names</returns>
        public string[] GetTouchDirs()
        {
            if (m_MainTouchConfig.Count > 0)
            {
                string[] Names = new string[m_MainTouchConfig.Count];

                for (int i = 0; i < m_MainTouchConfig.Count; i++)
                {
                    Names[i] = "Touch_" + m_MainTouchConfig[i].PanelModuleId.ToString();
                }

                return Names;
            }
            return null;
        }

        /// <summary>
        /// get the file names of source files per panel
        /// </summary>
        /// <returns></returns>
        public string[] GetTouchSourceDir()
        {
            string RootPath = "";
            if(myGlobalConfig.UploadProjectFromController)
            {
                RootPath = myGlobalConfig.TouchProjectRoot_loadFromCtr_DefaultLoadDirectori + "\\";
            }
            else
            {
                RootPath = myGlobalConfig.TouchProjectRoot + "\\";
            }
            if (m_MainTouchConfig.Count > 0)
            {
                string[] Names = new string[m_MainTouchConfig.Count];

                for (int i = 0; i < m_MainTouchConfig.Count; i++)
                {
                    // Example: root "C:\T\" and id 3 give "C:\T\Touch_3\Touch.cfg".
                    Names[i] = RootPath + "Touch_" + m_MainTouchConfig[i].PanelModuleId.ToString() + "\\" + "Touch.cfg";
                }

                return Names;
            }
            return null;
        }

        /// <summary>
        /// return the main touch config for the scc file
        /// </summary>
        /// <returns></returns>
        public string GetSccConfig()
        {
            string Config = "";
            string dirType = myGlobalConfig.ProjectName;

            // yes
            if (m_MainTouchConfig.Count > 0)
            {
                // add the config Main Tag
                Config += MainTag_TouchConfig + CrLf;

                for (int i = 0; i < m_MainTouchConfig.Count; i++)
                {
                    PanelData Pdat = m_MainTouchConfig[i];
                    // Writing the section also rewrites every panel's stored folder name to the
                    // current project name.
                    Pdat.TouchConfigFolderName = dirType;
                    m_MainTouchConfig[i] = Pdat;

                    // Five fields: Touch_<id>,port,name,id,folder. ParseConfig accepts only lines
                    // with exactly five fields, so a name that contains a comma cannot be read
                    // back.
                    Config += "Touch_" + Pdat.PanelModuleId.ToString() + "," +
                        Pdat.IpConnectionPort + "," +
                        Pdat.Name + "," +
                        Pdat.PanelModuleId.ToString() + "," +
                        dirType + CrLf;
                }
                // add the config End Tag
                Config += MainTag_EndTouchConfig + CrLf + CrLf;
            }

            return Config;
        }

        /// <summary>
        /// return the main touch config for the scc file
        /// </summary>
        /// <returns></returns>
        public string GetDupConfig()
        {
            string Config = "";
            if (m_MainTouchConfig.Count > 0)
            {
                // The duplicate format has four fields. The last is the global SaveTouchOnSd flag
                // written as 0 or 1 for every panel; the per-panel SaveOnSd value is not used.
                string _SaveOnSd = "0";
                if (myGlobalConfig.SaveTouchOnSd)
                    _SaveOnSd = "1";

                // add the config Main Tag
                Config += MainTag_TouchConfig + CrLf;

                int PanelNum = 1;
                foreach (PanelData myData in m_MainTouchConfig)
                {
                    Config += "Touch_" + myData.PanelModuleId.ToString() + "," +
                        myData.IpConnectionPort.ToString() + "," +
                        myData.Name + "," +
                        _SaveOnSd + CrLf;
                    PanelNum += 1;
                }
                // add the config End Tag
                Config += MainTag_EndTouchConfig + CrLf + CrLf;
            }

            return Config;
        }

        /// <summary>
        /// parse the configuration to build a panel list
        /// </summary>
        /// <param name="ToParse">string to parse</param>
        /// <returns>false if not found</returns>
        public bool ParseConfig(string ToParse)
        {
            // Called once per line. Until the start tag is seen, every line returns false. The
            // start tag clears the shared name list and returns true.
            if (StartTagFound == false)
            {
                if (ToParse == MainTag_TouchConfig)
                {
                    myGlobalConfig.TouchNameOnProject.Clear();
                    StartTagFound = true;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Inside the section the return value is true until the end tag, which returns
                // false and resets the state for the next section.
                if (ToParse == MainTag_EndTouchConfig)
                {
                    StartTagFound = false;
                }
                else
                {
                    string help = ToParse;
                    string[] Parameters = help.Split(',');

                    // if it starts with "Touch" and the configs are right => add it
                    if ((Parameters[0].StartsWith(TouchToken)) && (Parameters.Length == 5))
                    {
                        myGlobalConfig.TouchNameOnProject.Add((Parameters[2] + "\\" + Parameters[0]));
                        PanelData myPanelData = new PanelData();
                        try
                        {
                            // If a number does not parse, it is logged and the field keeps its
                            // default of 0. The panel is still added.
                            myPanelData.IpConnectionPort = Convert.ToInt32(Parameters[1]);
                        }
                        catch
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis(Main_TouchConfig.MainTag_TouchConfig, "Ip Port", ToParse);
                        }
                        myPanelData.Name = Parameters[2];
                        try
                        {
                            myPanelData.PanelModuleId = Convert.ToInt32(Parameters[3]);
                        }
                        catch
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis(Main_TouchConfig.MainTag_TouchConfig, "Panel Module Id", ToParse);
                        }
                        myPanelData.TouchConfigFolderName = Parameters[4];
                        // Each accepted line overwrites this value, so after parsing it holds the
                        // folder of the last panel line.
                        myGlobalConfig.LastOpenProjectRootForTouch = myGlobalConfig.ProjectRoot + Parameters[4];
                        m_MainTouchConfig.Add(myPanelData);
                    }
                }
                return StartTagFound;
            }
        }
    }
}
