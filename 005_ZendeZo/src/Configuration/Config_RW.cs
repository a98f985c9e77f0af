/*
 * Copies a touch project's files into the current project's touch directory when a project is
 * saved as a copy or is new. Each public entry point wraps one save routine and turns an escaping
 * exception into a log entry and a false result. Both routines first build the destination tree:
 * the touch project root under the project root, then one subdirectory per touch panel reported by
 * the touch configuration. They then copy files from a source tree into that tree and may delete
 * the source afterwards. They read and update shared singleton state in the global configuration
 * and change the process's current directory.
 */
using System;
using System.IO;
using ZendeZo.ErrorHandler;
using ConfigLoader;

namespace ZendeZo.Configuration
{
	public class Config_RW
	{

		/// <summary>
		/// Shared touch configuration; its GetTouchDirs result decides which panel subdirectories
		/// are created and whether any copying happens at all.
		/// </summary>
		private ConfigLoader.Main_TouchConfig MainTouchData = ConfigLoader.Main_TouchConfig.GetInstance();
		private ConfigLoader.GlobalConfiguration myGlobalConfig = ConfigLoader.GlobalConfiguration.GetInstance();

		/// <summary>
		/// Shared error list; failures and each successful file copy are recorded here instead of
		/// being thrown.
		/// </summary>
		private ZendeZoErrors myErrorLog = ZendeZoErrors.GetErrorList();

        /// <summary>
        /// Passes the global ProjectRoot as RootDir; FileName only appears in the failure log
        /// entry. Returns false only when an exception leaves SaveTouchDirFiles, since that method
        /// logs and absorbs most of its own failures.
        /// </summary>
        public bool TouchData_Tofile(string FileName, bool CopyToNew)
		{
			try
			{
				SaveTouchDirFiles(ConfigLoader.GlobalConfiguration.GetInstance().ProjectRoot, FileName, CopyToNew);
				return true;
			}
			catch
			{
				myErrorLog.AddToLog("Config Saved","Failed",FileName);
				return false;
			}
        }
        /// <summary>
        /// Same wrapper, but drives SaveTouchDirFilesNew, which always takes the controller load
        /// directory as its source.
        /// </summary>
        public bool TouchData_TofileNew(string FileName, bool CopyToNew)
        {
            try
            {
                SaveTouchDirFilesNew(ConfigLoader.GlobalConfiguration.GetInstance().ProjectRoot, FileName, CopyToNew);
                return true;
            }
            catch
            {
                myErrorLog.AddToLog("Config Saved", "Failed", FileName);
                return false;
            }
        }
        /// <summary>
        /// Does nothing unless CopyDir is set or the global NewProject flag is on. RootDir and
        /// ProjectFileName are not read; all paths come from the global configuration.
        /// </summary>
        public void SaveTouchDirFiles(string RootDir,string ProjectFileName, bool CopyDir)
		{
			/// If we are doing a copy then COPY it
			/// CopyDir is TRUE when we are clicking Save As
			if (CopyDir || ConfigLoader.GlobalConfiguration.GetInstance().NewProject)
			{
				///----------------------------------------------------------
				///Setup the destination directory for the Touch Project Files
				string[] TouchPanelDirs = MainTouchData.GetTouchDirs();
				// A null or empty panel list skips both directory creation and copying.
				if (TouchPanelDirs != null && TouchPanelDirs.Length > 0)
				{
					///------------------------------------
					///Create the Touch-Project directory.
					try
					{
						// The current directory is set first so that a relative TouchProjectRoot
						// is created beneath ProjectRoot. It is then moved into the touch root so
						// each relative panel name becomes a subdirectory there. If any of these
						// three calls throws, no panel subdirectories are created, but the copy
						// below is still attempted.
						System.IO.Directory.SetCurrentDirectory(ConfigLoader.GlobalConfiguration.GetInstance().ProjectRoot);
						System.IO.Directory.CreateDirectory(ConfigLoader.GlobalConfiguration.GetInstance().TouchProjectRoot);
						System.IO.Directory.SetCurrentDirectory(ConfigLoader.GlobalConfiguration.GetInstance().TouchProjectRoot);

                        ///---------------------------------------
                        ///Then, create the Touch-Device SUBdirs.
                        foreach (string TouchDir in TouchPanelDirs)
                        {
                            // A failing panel directory is logged and the loop continues with the
                            // next one.
                            try
                            {
                                System.IO.Directory.CreateDirectory(TouchDir);
                            }
                            catch (Exception e)
                            {
                                myErrorLog.AddToLog("Config Saved", "Failed to Create Touch sub-dirs", TouchDir + " " + e.Message);
                            }
                        }
                    }
					catch (Exception Ex)
					{
						myErrorLog.AddToLog("Config Saved", "Failed to Create Touch-dirs", Ex.Message);
					}
					///----------------------------------------------------------


					///----------------------------------------------------------
					///Setup the source directory for the Touch Project Files.
					///Copy all the files from this directory to the 
					///destination directory
					///----------------------------------------------------------
					string Target_Dir="";
					// Set when the chosen source was null or missing and
					// LastOpenProjectRootForTouch was used instead; it stops the controller-upload
					// branch of the cleanup from deleting that directory.
					bool SourceFellBack = false;
				
					// Source precedence: a new project copies from the directory recorded as
					// loaded from SCC, a controller upload from the controller default load
					// directory, anything else from the last opened touch root.
					if (ConfigLoader.GlobalConfiguration.GetInstance().NewProject)
					{
						Target_Dir = ConfigLoader.GlobalConfiguration.GetInstance().TouchProjectRoot_loadedeFromSCC;
					}
					else if (ConfigLoader.GlobalConfiguration.GetInstance().UploadProjectFromController)
					{
						Target_Dir = ConfigLoader.GlobalConfiguration.GetInstance().TouchProjectRoot_loadFromCtr_DefaultLoadDirectori;
					}
					else
					{
						Target_Dir = ConfigLoader.GlobalConfiguration.GetInstance().LastOpenProjectRootForTouch;
					}
				
					string Target_Root = ConfigLoader.GlobalConfiguration.GetInstance().TouchProjectRoot;

					// Equal strings mean source and destination are the same, so nothing is copied
					// or deleted. The comparison is on the path text only.
					if (Target_Dir != Target_Root)  ///not the same directory --- ie so we have to do something here!
					{
						try
						{
							// If the fallback path is also null or missing, GetDirectories throws
							// and the outer catch logs it without updating the recorded source.
							if (Target_Dir == null)
							{
								Target_Dir = ConfigLoader.GlobalConfiguration.GetInstance().LastOpenProjectRootForTouch;
								SourceFellBack = true;
							}

							if (!System.IO.Directory.Exists(Target_Dir))
							{
								Target_Dir = ConfigLoader.GlobalConfiguration.GetInstance().LastOpenProjectRootForTouch;
								SourceFellBack = true;
							}

							// Only files directly inside each first-level subdirectory are copied;
							// files at the source's top level and in deeper nesting are not.
							string[] CurrDir = System.IO.Directory.GetDirectories(Target_Dir);
							if (CurrDir.Length > 0)
							{
								foreach (string CurrDir_Item in CurrDir)
								{
									string[] CurrDirFiles = System.IO.Directory.GetFiles(CurrDir_Item);
									if (CurrDirFiles.Length >= 0)
									{
										foreach (string CurrDirFiles_Item in CurrDirFiles)
										{
											try
											{
												string SourceFile = CurrDirFiles_Item;
												// The destination is made by replacing the source
												// root text with the target root. For example,
												// C:\Tmp\~TpNew\Panel1\a.tp with source
												// C:\Tmp\~TpNew and target C:\Proj\Touch becomes
												// C:\Proj\Touch\Panel1\a.tp. Replace is
												// case-sensitive and replaces every occurrence. The
												// copy overwrites existing files and throws, logged
												// per file, when the matching panel subdirectory was
												// not created above.
												string DestinationFile = CurrDirFiles_Item.Replace(Target_Dir, Target_Root);
												if (SourceFile != "" && DestinationFile != "")
												{
													System.IO.File.Copy(SourceFile, DestinationFile, true);
													myErrorLog.AddToLog("Config Save", "Copy Touch File Ok", SourceFile);
												}
											}
											catch
											{
												myErrorLog.AddToLog("Config Save", "Failed to Copy Touch File", CurrDirFiles_Item);
											}
										}
									}
								}

							}

							///------------------------------------------------
							///Finally, cleanup Touch files.
							///Need to make sure we only delete the Touch files
							///when we fetched it from the controller.
							if (Target_Dir.EndsWith("~TpNew") || (!SourceFellBack && ConfigLoader.GlobalConfiguration.GetInstance().UploadProjectFromController))
							{
								// The source is removed when it is a ~TpNew staging directory, or
								// when it came straight from a controller upload without falling
								// back; a failed delete is ignored.
								try
								{
									System.IO.Directory.Delete(Target_Dir, true);
								}
								catch
								{
								}
							}

							// Recording the destination as the SCC-loaded root means a later
							// new-project save finds source equal to destination and skips
							// copying. This line is reached only if no exception escaped the copy
							// and cleanup steps.
							ConfigLoader.GlobalConfiguration.GetInstance().TouchProjectRoot_loadedeFromSCC = Target_Root;
						}
						catch (Exception Ex)
						{
							myErrorLog.AddToLog("Config Saved", "Failed to get source Touch-dirs", Ex.Message);
						}
					}
				}
            }
        }

        /// <summary>
        /// Same steps as SaveTouchDirFiles, except the source is always the controller default load
        /// directory, with no fallback for a null or missing path. Such a path throws in
        /// GetDirectories and is logged by the outer catch.
        /// </summary>
        public void SaveTouchDirFilesNew(string RootDir, string ProjectFileName, bool CopyDir)
        {
            /// If we are doing a copy then COPY it
            /// CopyDir is TRUE when we are clicking Save As
            if (CopyDir || ConfigLoader.GlobalConfiguration.GetInstance().NewProject)
            {
                ///----------------------------------------------------------
                ///Setup the destination directory for the Touch Project Files
                string[] TouchPanelDirs = MainTouchData.GetTouchDirs();
                if (TouchPanelDirs != null && TouchPanelDirs.Length > 0)
                {
                    ///------------------------------------
                    ///Create the Touch-Project directory.
                    try
                    {
                        System.IO.Directory.SetCurrentDirectory(ConfigLoader.GlobalConfiguration.GetInstance().ProjectRoot);
                        System.IO.Directory.CreateDirectory(ConfigLoader.GlobalConfiguration.GetInstance().TouchProjectRoot);
                        System.IO.Directory.SetCurrentDirectory(ConfigLoader.GlobalConfiguration.GetInstance().TouchProjectRoot);

                        ///---------------------------------------
                        ///Then, create the Touch-Device SUBdirs.
                        foreach (string TouchDir in TouchPanelDirs)
                        {
                            try
                            {
                                System.IO.Directory.CreateDirectory(TouchDir);
                            }
                            catch (Exception e)
                            {
                                myErrorLog.AddToLog("Config Saved", "Failed to Create Touch sub-dirs", TouchDir + " " + e.Message);
                            }
                        }
                    }
                    catch (Exception Ex)
                    {
                        myErrorLog.AddToLog("Config Saved", "Failed to Create Touch-dirs", Ex.Message);
                    }
                    ///----------------------------------------------------------


                    ///----------------------------------------------------------
                    ///Setup the source directory for the Touch Project Files.
                    ///Copy all the files from this directory to the 
                    ///destination directory
                    ///----------------------------------------------------------
                    string Target_Dir = ConfigLoader.GlobalConfiguration.GetInstance().TouchProjectRoot_loadFromCtr_DefaultLoadDirectori;
                    string Target_Root = ConfigLoader.GlobalConfiguration.GetInstance().TouchProjectRoot;


                    if (Target_Dir != Target_Root)  ///not the same directory --- ie so we have to do something here!
                    {
                        try
                        {
                            string[] CurrDir = System.IO.Directory.GetDirectories(Target_Dir);
                            if (CurrDir.Length > 0)
                            {
                                foreach (string CurrDir_Item in CurrDir)
                                {
                                    string[] CurrDirFiles = System.IO.Directory.GetFiles(CurrDir_Item);
                                    if (CurrDirFiles.Length >= 0)
                                    {
                                        foreach (string CurrDirFiles_Item in CurrDirFiles)
                                        {
                                            try
                                            {
                                                string SourceFile = CurrDirFiles_Item;
                                                string DestinationFile = CurrDirFiles_Item.Replace(Target_Dir, Target_Root);
                                                if (SourceFile != "" && DestinationFile != "")
                                                {
                                                    System.IO.File.Copy(SourceFile, DestinationFile, true);
                                                    myErrorLog.AddToLog("Config Save", "Copy Touch File Ok", SourceFile);
                                                }
                                            }
                                            catch
                                            {
                                                myErrorLog.AddToLog("Config Save", "Failed to Copy Touch File", CurrDirFiles_Item);
                                            }
                                        }
                                    }
                                }

                            }

                            ///------------------------------------------------
                            ///Finally, cleanup Touch files.
                            ///Need to make sure we only delete the Touch files
                            ///when we fetched it from the controller.
                            if (Target_Dir.EndsWith("~TpNew") || ConfigLoader.GlobalConfiguration.GetInstance().UploadProjectFromController)
                            {
                                // Here the cleanup runs for any controller upload, and a failed
                                // delete is not swallowed: it reaches the outer catch, so the SCC
                                // root below is left unchanged.
                                System.IO.Directory.Delete(Target_Dir, true);
                            }

                            // Reached only after the copy pass and any cleanup completed without
                            // an escaping exception.
                            ConfigLoader.GlobalConfiguration.GetInstance().TouchProjectRoot_loadedeFromSCC = Target_Root;                            
                        }
                        catch (Exception Ex)
                        {
                            myErrorLog.AddToLog("Config Saved", "Failed to get source Touch-dirs", Ex.Message);
                        }
                    }
                }
            }
        }
    }
}
