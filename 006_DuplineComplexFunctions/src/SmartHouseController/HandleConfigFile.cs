/*
 * Keeps a working copy of a watched config file and of a tool config file on flash storage, loads
 * the copy's lines into a static list, and runs a polling thread that parses those lines and
 * rebuilds the bus setup when parsing succeeds. The constructor does a first load;
 * CheckForConfigFileChanges, started on its own thread, then polls and reloads whenever the
 * watched file's creation, access or write time differs from the stored values. The static flags,
 * timestamps and line list are shared by the constructor, the polling loop and the static
 * accessors. GlobalApplicationConfigClass.main_ConfigFileInUse is raised during the constructor's
 * load, and while it is true each loop pass only sleeps. Each detected change gets up to five
 * parse attempts before the loop gives up and waits for the next change.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.IO;



namespace SmartHouseController
{
    public class HandleConfigFile
    {
        /// <summary>
        /// The watched file; its lines are never read directly, only through the working copy at
        /// m_ConfigFileChangedPath.
        /// </summary>
        private static String m_ConfigFilePath = @"\NandFlash\SmartHouse\SmartHouseConfig.dup";
        private static String m_ConfigFileChangedPath = @"\NandFlash\SmartHouse\SmartHouseConfig_Changed.dup";
        private static String m_ConfigSccFilePath = @"\NandFlash\SmartHouse\ToolConfig.Scc";
        private static String m_ConfigSccFileChangedPath = @"\NandFlash\SmartHouse\ToolConfig_Changed.Scc";
        /// <summary>
        /// Set true once the working copy has been read and the timestamps recorded; the loop
        /// clears it when the watched file disappears, which makes it redo the first-time pickup.
        /// </summary>
        public static Boolean m_ConfigFileFound = false;
        /// <summary>
        /// False means the loop should parse the current lines on its next pass; true means they
        /// were parsed and only timestamps are watched.
        /// </summary>
        public static Boolean m_ConfigFileParsed = false;
        /// <summary>
        /// These three times of the watched file are taken at the last load; a change in any one of
        /// them triggers a reload in the loop.
        /// </summary>
        private static  DateTime m_ConfigFileCreationTime;
        private static DateTime m_ConfigFileLastAccessTime;
        private static DateTime m_ConfigFileLastWriteTime;

        private Thread m_CheckConfigFileThread;
        private HandleParseConfigFile m_ConfigFileParser = new HandleParseConfigFile(m_ConfigFilePath);
        /// <summary>
        /// Holds the trimmed, upper-cased, non-empty lines of the working copy. It is static so
        /// GetSizeOfConfigFile and ReadLineFromConfigFile work without an instance, and each
        /// constructor call replaces it with a new list.
        /// </summary>
        private static List<String> m_ConfigFileLines;

        public HandleConfigFile()
        {
            // The list must exist before InitHandleConfigFileData runs, because
            // ReadAllLinesFromConfigFile calls Clear on it first.
            m_ConfigFileLines = new List<String>();
            InitHandleConfigFileData();
        } 

//=============================================================================================================
// Functionname: InitHandleConfigFileData
//
// Description:
//        This function is used to Setup all  configuration history properties or Global config file variables.
//=============================================================================================================
        public void InitHandleConfigFileData()
        {
            try
            { 
                // If the file is missing or another load is in progress, nothing is read here and
                // m_ConfigFileFound stays false, so the polling loop picks the file up later.
                if(File.Exists(m_ConfigFilePath) && GlobalApplicationConfigClass.main_ConfigFileInUse==false)   //at start up config file might not be present should work but need to find it on the way
                {
                    // Raising the flag makes the polling loop skip its work until this load has
                    // finished.
                    GlobalApplicationConfigClass.main_ConfigFileInUse = true;   

                    // A working copy that already exists keeps the parameter changes made on the
                    // controller; it is replaced only when the watched file is newer, and the lines
                    // read below come from it and not from the watched file.
                    if(!File.Exists(m_ConfigFileChangedPath))
                    {
                       File.Copy(m_ConfigFilePath, m_ConfigFileChangedPath);  //save copy
                    }
                    else if (File.GetLastWriteTime(m_ConfigFilePath) > File.GetLastWriteTime(m_ConfigFileChangedPath))
                    {
                       File.Copy(m_ConfigFilePath, m_ConfigFileChangedPath, true);  //overwrite old copy
                       // The tool config copy is refreshed together with the config copy, and only
                       // when the watched config file is newer than its copy.
                       if (File.Exists(m_ConfigSccFilePath))
                       {
                           File.Copy(m_ConfigSccFilePath, m_ConfigSccFileChangedPath, true);
                       }
                    }

                    // On a first run the tool config copy is created if it is missing, even when
                    // the config copy already existed.
                    if (!File.Exists(m_ConfigSccFileChangedPath) && File.Exists(m_ConfigSccFilePath))
                    {
                        File.Copy(m_ConfigSccFilePath, m_ConfigSccFileChangedPath);  //save copy
                    }

                    ReadAllLinesFromConfigFile();

                    //also change ToolConfig.Scc !!! m_ConfigSccFilePath!!!!!
                    ChangeToolSccFile.ToolConfigChanger.Instance.ToolCofigurationChanged();

                    // Timestamps are recorded after the read, and the loop compares against these
                    // values.
                    m_ConfigFileCreationTime = File.GetCreationTime(m_ConfigFilePath);
                    m_ConfigFileLastAccessTime = File.GetLastAccessTime(m_ConfigFilePath);
                    m_ConfigFileLastWriteTime = File.GetLastWriteTime(m_ConfigFilePath);
                    m_ConfigFileFound = true;

                    GlobalApplicationConfigClass.main_ConfigFileInUse = false;
                }
                else
                {
                    m_ConfigFileFound = false;
                }
                // Parsed is reset on every path that gets this far, so the loop parses the freshly
                // read lines; an exception skips this line and leaves the flag unchanged.
                m_ConfigFileParsed = false;
            }
             catch  
            {
                // File errors are swallowed; the in-use flag is released so the loop is not
                // blocked, and m_ConfigFileFound keeps its previous value.
                GlobalApplicationConfigClass.main_ConfigFileInUse = false;
            }
        }

//=============================================================================================================
// Functionname: GetPathOfConfigFile
//
// Description:
//        This function returns the path of the configuration file.
//=============================================================================================================
        public string GetPathOfConfigFile()
        {
            return m_ConfigFilePath;
        }

//=============================================================================================================
// Functionname: StartConfigFileThread
//
// Description:
//     This function is to start configuration file thread for change in configuration file.
//=============================================================================================================
         public void StartConfigFileThread()
        {
            // The thread runs CheckForConfigFileChanges, which loops forever, so it ends only
            // through StopConfigFileThread.
            m_CheckConfigFileThread = new Thread(new ThreadStart(this.CheckForConfigFileChanges));
            m_CheckConfigFileThread.Priority = ThreadPriority.Normal;
            m_CheckConfigFileThread.Name = "ConfigFileThread";
            m_CheckConfigFileThread.Start();
        }

//=============================================================================================================
// Functionname: StopConfigFileThread
//
// Description:
//     This function is to stop configuration file thread for change in configuration file.
//=============================================================================================================
        public void StopConfigFileThread()
        {
            // StartConfigFileThread must have run first, or the field is null. Abort raises
            // ThreadAbortException in the loop; its bare catch catches it, but the runtime
            // rethrows it at the end of the catch, so the loop still ends.
            m_CheckConfigFileThread.Abort();
        }

//=============================================================================================================
// Functionname: ReadAllLinesFromConfigFile
//
// Description:
//     This function is to Read all Lines from configuration file during change in configuration file.
//=============================================================================================================
        public void ReadAllLinesFromConfigFile()
        {
            // Cleared before the try, so if the working copy cannot be read the list stays empty
            // and GetSizeOfConfigFile returns 0.
            m_ConfigFileLines.Clear();
            try
            {
                // Reads the working copy, so lines come from the copy and not from the watched
                // file.
                using (FileStream fs = File.OpenRead(@m_ConfigFileChangedPath))
                {
                    using (StreamReader reader = new StreamReader(fs, Encoding.UTF8))
                    {
                        String line;

                        while ((line = reader.ReadLine()) != null)
                        {
                            // For example, a line "  abc = 1 " is stored as "ABC = 1", and lines
                            // holding only whitespace become empty and are dropped.
                            line = line.Trim();
                            line = line.ToUpper();
                            if (!String.Equals(line, ""))//Don't add emptyline.
                            {
                                
                                m_ConfigFileLines.Add(line);
                            }
                        }
                        reader.Close();
                    }
                    fs.Close();
                }
            }
            catch 
            {
            }
        }

//=============================================================================================================
// Functionname: GetSizeOfConfigFile
//
// Description:
//     This function is to Get getsize of configuration file.
//=============================================================================================================
        public static int GetSizeOfConfigFile()
        {
            // Number of stored lines, which is 0 before the first successful read and after
            // DeleteConfigFile.
            return m_ConfigFileLines.Count;
        }

//=============================================================================================================
// Functionname: ReadLineFromConfigFile
//
// Description:
//     This function is to read all the lines from the configuration file.
//=============================================================================================================
        public static string ReadLineFromConfigFile(int LineIndex)
        {
            // LineIndex must lie between 0 and GetSizeOfConfigFile() - 1, or the list throws
            // ArgumentOutOfRangeException.
            return m_ConfigFileLines[LineIndex];
        }

//=============================================================================================================
// Functionname: DeleteConfigFile
//
// Description:
//     This function is used to Delete the Configuration File.
//=============================================================================================================
        public static String DeleteConfigFile()
        {
            // Errors are returned as a message string instead of being thrown. If a delete fails
            // partway, the files already deleted stay deleted.
            try
            {
                if (File.Exists(m_ConfigFilePath))
                {
                    // The working copy is deleted only when the watched file existed, and tool
                    // parameter updates are stopped before that copy is removed.
                    File.Delete(m_ConfigFilePath);
                    if (File.Exists(m_ConfigFileChangedPath))
                    {
                        ChangeToolSccFile.ToolConfigChanger.Instance.StopConfigParamUpdats();
                        File.Delete(m_ConfigFileChangedPath);
                    }
                    m_ConfigFileLines.Clear();
                }

                // ALso check scc Files
                if (File.Exists(m_ConfigSccFilePath))
                {
                    // The tool config files are checked separately from the config files, so they
                    // are removed even when no config file exists.
                    File.Delete(m_ConfigSccFilePath);
                    if (File.Exists(m_ConfigSccFileChangedPath))
                    {
                        File.Delete(m_ConfigSccFileChangedPath);
                    }
                }

                return "Config File Deleted";
            }
            catch (Exception e)
            {
                return String.Format("Delete Config File Error: {0}", e.Message);
            }
        }
//=============================================================================================================
// Functionname: StartNewConfiguration
//
// Description:
//     This function is to Start New configuration when changes are made in configuration file.
// Notes:
//     This function called when valid configuration file is found and parsed.
//=============================================================================================================
        private void StartNewConfiguration()
        {
            // The global found-and-parsed flag is cleared before the rebuild.
            GlobalApplicationConfigClass.main_ConfigFileFoundAndParsed = false;


            // The bus handler is rebuilt from the global bus and channel counts first, then all
            // functions subscribe to SPI data, and then the SPI interface restarts, in that order.
            GlobalApplicationConfigClass.main_BusHandlerReference.SetupBusHandler(GlobalApplicationConfigClass.main_NumberOfBusses, GlobalApplicationConfigClass.main_NumberOfChannels);
            
            GlobalApplicationConfigClass.SubscribeAllFunctionsToSPIData();
            GlobalApplicationConfigClass.main_BusHandlerReference.RestartSpiInterface();
        }


//=============================================================================================================
// Functionname: CheckForConfigFileChanges
//
// Description:
//     This function is to check for config  file changes .
//=============================================================================================================

        public void CheckForConfigFileChanges()
        {
            // parseCount counts failed attempts for the current file state: 0 to 4 means more
            // attempts remain, 5 means the fifth attempt failed, and 6 means the failure was
            // reported and no more attempts are made until a timestamp change resets it to 0.
            int parseCount = 0;
            while (true)
            {
               
                try
                {
                    // While the constructor's load holds the flag, each pass only does the
                    // one-second sleep at the end.
                    if(GlobalApplicationConfigClass.main_ConfigFileInUse==false)
                    {
                          // First-time pickup, used when the constructor found no file or the file
                          // has reappeared. Unlike the constructor, this keeps an existing working
                          // copy whatever its age.
                          if (File.Exists(m_ConfigFilePath) && m_ConfigFileFound == false)
                          {
                              if (!File.Exists(m_ConfigFileChangedPath))
                              {
                                  File.Copy(m_ConfigFilePath, m_ConfigFileChangedPath);  //save copy
                              }

                              if (!File.Exists(m_ConfigSccFileChangedPath) && File.Exists(m_ConfigSccFilePath))
                              {
                                  File.Copy(m_ConfigSccFilePath, m_ConfigSccFileChangedPath);  //save copy
                              }

                              ReadAllLinesFromConfigFile();

                              //also change ToolConfig.Scc !!! m_ConfigSccFilePath
                              ChangeToolSccFile.ToolConfigChanger.Instance.ToolCofigurationChanged();

                              m_ConfigFileCreationTime = File.GetCreationTime(m_ConfigFilePath);
                              m_ConfigFileLastAccessTime = File.GetLastAccessTime(m_ConfigFilePath);
                              m_ConfigFileLastWriteTime = File.GetLastWriteTime(m_ConfigFilePath);
                              m_ConfigFileFound = true;
                          }

                          if (m_ConfigFileFound == true)
                          {
                              // Trace: five failed parses raise parseCount from 0 to 5. The next
                              // pass takes the inner else branch, sets it to 6 and clears the
                              // status bit once. After that the outer else runs and only watches
                              // the timestamps.
                              if (m_ConfigFileParsed == false && parseCount < 6)   //if error we try 5 times
                              {
                                  if (parseCount < 5)
                                  {
                                      // The running bit is cleared before every attempt and set
                                      // again only after a successful parse and restart.
                                      GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.CONFIG_RUNNING, false);

                                      // The parser gets the shared line list by reference.
                                      if (HandleParseConfigFile.ParseConfigFile(ref m_ConfigFileLines) == true)
                                      {
                                          m_ConfigFileParsed = true;  //ready
                                          parseCount = 0; //ok
                                          // The new configuration is started only after the flag
                                          // and counter are set, so a later change is detected
                                          // against a clean state.
                                          StartNewConfiguration();

                                          GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.CONFIG_RUNNING, true);
                                      }
                                      else
                                      {
                                          parseCount++;

                                          m_ConfigFileParsed = false;
                                          // A failed parse clears all global configuration, so no
                                          // half-applied configuration stays active between
                                          // attempts.
                                          GlobalApplicationConfigClass.ClearAllForNewConfig();
                                          GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.CONFIG_RUNNING, false);

                                      }
                                  }
                                  else
                                  {
                                      if (parseCount == 5) //generate error event only once
                                      {
                                          parseCount++; //set 6
                                          GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.CONFIG_RUNNING, false);
                                      }
                                  }

                              }
                              else
                              {
                                  // This runs after a successful parse or after giving up, and
                                  // checks whether the watched file changed.
                                  if (File.Exists(m_ConfigFilePath))
                                  {
                                      DateTime tempCreationTime = File.GetCreationTime(m_ConfigFilePath);
                                      DateTime tempAccessTime = File.GetLastAccessTime(m_ConfigFilePath);
                                      DateTime tempWriteTime = File.GetLastWriteTime(m_ConfigFilePath);

                                      // Only one of the three times needs to differ: the creation
                                      // time is checked first, then the access time, then the
                                      // write time.
                                      if (m_ConfigFileCreationTime.Equals(tempCreationTime) == false)
                                      {
                                          m_ConfigFileParsed = false;
                                          parseCount = 0;
                                      }
                                      else
                                      {
                                          if (m_ConfigFileLastAccessTime.Equals(tempAccessTime) == false)
                                          {
                                              m_ConfigFileParsed = false;
                                              parseCount = 0;
                                          }
                                          else
                                              if (m_ConfigFileLastWriteTime.Equals(tempWriteTime) == false)
                                              {
                                                  m_ConfigFileParsed = false;
                                                  parseCount = 0;
                                              }
                                      }

                                      // Reached with parsed false only when a timestamp changed,
                                      // because the earlier branch handles every other unparsed
                                      // case. The reload leaves parsed false, so the next pass
                                      // parses the new lines.
                                      if (m_ConfigFileParsed == false && parseCount < 6)
                                      {
                                          GlobalApplicationConfigClass.main_ConfigFileFoundAndParsed = false;
                                          m_ConfigFileLines.Clear();
                                          GlobalApplicationConfigClass.ClearAllForNewConfig();

                                          // Tool parameter updates are stopped before the working
                                          // copies are overwritten and resumed through
                                          // ToolCofigurationChanged after the new lines are read.
                                          ChangeToolSccFile.ToolConfigChanger.Instance.StopConfigParamUpdats();

                                          // Overwrites the working copy with the watched file, so
                                          // any edits held only in the copy are replaced.
                                          File.Copy(m_ConfigFilePath, m_ConfigFileChangedPath, true);  //copy from old,new and overwrite if new
                                          if (File.Exists(m_ConfigSccFilePath))
                                          {
                                              File.Copy(m_ConfigSccFilePath, m_ConfigSccFileChangedPath, true);
                                          }
                                          ReadAllLinesFromConfigFile();

                                          //also change ToolConfig.Scc !!!m_ConfigSccFilePath
                                          ChangeToolSccFile.ToolConfigChanger.Instance.ToolCofigurationChanged();

                                          m_ConfigFileCreationTime = tempCreationTime;
                                          // The access time is read again after the copy and read
                                          // instead of taking tempAccessTime, so an access caused
                                          // by the reload itself is not seen as a change on the
                                          // next pass.
                                          m_ConfigFileLastAccessTime = File.GetLastAccessTime(m_ConfigFilePath);
                                          m_ConfigFileLastWriteTime = tempWriteTime;
                                      }
                                      else
                                      {
                                          // Nothing changed, or the retries are exhausted, so the
                                          // loop waits five seconds in addition to the one-second
                                          // sleep below.
                                          Thread.Sleep(5000); //wait 
                                      }
                                  }
                                  else
                                  {
                                      // The watched file vanished, so both flags are cleared and
                                      // the first-time pickup runs when it reappears.
                                      m_ConfigFileFound = false;
                                      m_ConfigFileParsed = false;
                                      Thread.Sleep(2000);
                                  }
                              }
                          }
                          else
                          {
                              // Reached when no file was found on this pass, so the loop keeps
                              // polling.
                              m_ConfigFileFound = false;
                              m_ConfigFileParsed = false;
                              Thread.Sleep(5000);
                          }
                      }
                      // Every pass that finishes without an exception ends with this one-second
                      // pause.
                      Thread.Sleep(1000);

                }
                catch
                {
                }
            }
        }

    }

}
