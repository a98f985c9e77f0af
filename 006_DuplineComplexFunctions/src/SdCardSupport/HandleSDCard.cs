using System;
using System.Threading;
using System.IO;
using System.Diagnostics;

using SmartHouseController;
using GPIO_Support;
using Utility_Support;

namespace SdCardSupport
{
    // Class to handle the SD card with parallel thread
    public class HandleSDCard
    {
        // Thread for various SD card handling
        private Thread m_SD_CardThread;
        // Root path on SD card
        private string m_SdCardRootPath = "\\SD Memory Card\\";
        // Config files file path and name on SD card
        private string m_SdCardConfigFilePath = "\\SD Memory Card\\SmartHouseConfig.dup";
        private string m_SdCardConfigFilePathOld = "\\SD Memory Card\\DuplineConfig.dup";
        private string m_SdCardMgToolConfigFilePath = "";
        // Firmware file path and name on SD card (must end in .exe)
        private string m_SdCardFirmwareFilePath = "\\SD Memory Card\\SmartHouseApp.exe";
        // Start file path and name on SD card (must end in .exe)
        private string m_SdCardStartAppFilePath = "\\SD Memory Card\\SmartHouseStartApp.exe";

        // Config files file path and name on local machine
        private string m_ConfigLocalFilePath = "\\NandFlash\\SmartHouse\\SmartHouseConfig.dup";
        private string m_MgToolConfigLocalFilePath = "\\NandFlash\\SmartHouse\\ToolConfig.Scc";
        private string m_LocalPathForTsConfigs = "\\NandFlash\\SmartHouse\\";

        // Firmware file path and name on local machine (must end in .exe)
        private string m_LocalFirmwareFilePath = "\\NandFlash\\SmartHouse\\NewSmartHouseApp.exe";
        // Start file path and name on local machine (must end in .exe)
        private string m_LocalStartAppFilePath = "\\NandFlash\\SmartHouseStartApp.exe";

        // Flags passed between threads
        private bool COMMLedFree = false;
        private bool m_FoundConfig = false;
        private bool m_FoundConfigOld = false;
        private bool m_FoundFirmware = false;
        private bool m_FoundStartApp = false;
        private bool m_FirmwareCopiedOk = false;
        private uint m_WaitForConfigFilesToBeFree = 0;
        private bool m_SdCardHasControlOverGlobalConfigFiles = false;

        // All SD card states
        private enum SdCardStates
        {
            NO_CARD_PRESENT,
            CARD_PRESENT,
            FIND_CARD_ROOT_DIR,
            STOP_FLASHLOADER,
            FIND_FILES_ON_CARD,
            COPY_FILES_FROM_CARD,
            CARD_IDLE_AFTER_COPY
        }

        // State machine variable
        private SdCardStates m_SdCardState = SdCardStates.NO_CARD_PRESENT;

        #region Public methods

        // Constructor
        public HandleSDCard()
        {
            // Setup GPIO pin for SD card present detection and for LED on SD PCI card
            GPIO_Support.HandleGPIO.SetupPhysicalPin("SDDT", 'B', 30U, 0U, '\0', '\x0003');     // Inputs with internal pull-up, enable Schmitt trigger
            // The COMM LED is active-low: driving the pin low turns it on, as in ControlCommLed.
            GPIO_Support.HandleGPIO.SetupPhysicalPin("COMM", 'A', 22U, 0U, '\0', '\x0004');     // Output, enable low-drive drivers

            // Set LED on
            GPIO_Support.HandleGPIO.SetGpioPinLow('A', 22U);

            // Stop flashloader
            StopFlashLoader();

            // Set LED off
            GPIO_Support.HandleGPIO.SetGpioPinHigh('A', 22U);

            // Create thread
            m_SD_CardThread = new Thread(new ThreadStart(SDCardThread));
            // Set priority
            m_SD_CardThread.Priority = ThreadPriority.Lowest;
            // Set name
            m_SD_CardThread.Name = "SDCardThread";
            // Start thread
            m_SD_CardThread.Start();
        }

        // Free the COMM LED to be used by other classes
        public void FreeCOMLed()
        {
            // One-way switch: once set, this thread never drives the LED again.
            COMMLedFree = true;
        }

        // Check for SD card
        public bool CheckForSdCardFileIP()
        {
            bool FileFound = false;

            try
            {
                // Only the new config name is checked. Any exception reports no file.
                if (File.Exists(m_SdCardConfigFilePath))
                {
                    FileFound = true;
                }
            }
            catch
            {
            }

            return FileFound;
        }

        #endregion Public methods

        #region Private methods

        // Start flashloader process
        private void StartFlashLoader()
        {
            try
            {
                // Failures are swallowed; the caller still waits 5 s and continues as if it
                // started.
                Process.Start("flashloader.exe", "on");
            }
            catch
            {
                // Fail silently
            }
        }

        // Stop flashloader process
        private void StopFlashLoader()
        {
            try
            {
                Process.Start("flashloader.exe", "off");
            }
            catch
            {
                // Fail silently
            }
        }

        // Copy file from SD card to local file
        private bool CopyFilesFromSDCard(string SdCardPath, string LocalPath)
        {
            bool FileCopied = false;

            try
            {
                if (File.Exists(SdCardPath))
                {
                    // Overwrites an existing local file. Returns false if the source is missing or
                    // anything throws, for example when the destination folder does not exist.
                    File.Copy(SdCardPath, LocalPath, true);
                    FileCopied = true;
                }
            }
            catch
            {
                // Fail silently
            }

            return FileCopied;
        }

        // Check for known files on SD card
        private bool CheckForKnownFilesOnSdCard()
        {
            bool FoundFiles = false;
            
            try
            {
                // Any exception here skips every later check in this method, so FoundFiles stays
                // false even if firmware or start-app files are present.
                string[] sccFileNames = Directory.GetFiles(m_SdCardRootPath, "*.scc");
                if (sccFileNames.Length > 0)
                {
                    DateTime latestDate = new DateTime();
                    string latest = "";
                    m_SdCardMgToolConfigFilePath = "";
                    foreach (var sccFileName in sccFileNames)
                    {
                        DateTime dateTime = File.GetLastWriteTime(sccFileName);
                        if (latestDate.CompareTo(dateTime) < 0)
                        {
                            latest = sccFileName;
                            latestDate = dateTime;
                        }
                    }

                    // Picks the .scc file with the newest last-write time. latestDate starts at
                    // the default DateTime, so the first file always wins the first comparison.
                    // The strict "< 0" keeps the earlier-listed file on a tie. The path is only
                    // reset when at least one .scc file exists, so otherwise it keeps its value
                    // from an earlier pass.
                    m_SdCardMgToolConfigFilePath += latest;
                }
               
                // Check for config files
                if (File.Exists(m_SdCardConfigFilePathOld) && File.Exists(m_SdCardMgToolConfigFilePath))
                {
                    m_FoundConfigOld = true;
                    FoundFiles = true;
                }
                else if (File.Exists(m_SdCardConfigFilePath))
                {
                    m_FoundConfig = true;
                    FoundFiles = true;
                }

                // Check for firmware file
                if (File.Exists(m_SdCardFirmwareFilePath))
                {
                    m_FoundFirmware = true;
                    FoundFiles = true;
                }

                // Check for SmartHouse - Start APP
                if (File.Exists(m_SdCardStartAppFilePath))
                {
                    m_FoundStartApp = true;
                    FoundFiles = true;
                }
            }
            catch
            {
                // Fail silently
            }

            return FoundFiles;
        }

        // Check for SD card root path
        private bool CheckForSdCardRootPath()
        {
            bool Found = false;

            try
            {
                if (Directory.Exists(m_SdCardRootPath))
                {
                    Found = true;
                }
            }
            catch
            {
                // Fail silently
            }

            return Found;
        }

        // Controls the LED on the SD PCI card
        private void ControlCommLed(bool LedOn)
        {
            if (LedOn)
            {
                GPIO_Support.HandleGPIO.SetGpioPinLow('A', 22U);
            }
            else
            {
                GPIO_Support.HandleGPIO.SetGpioPinHigh('A', 22U);
            }
        }


        // Check for SD card present
        private bool CheckForSdCardPresent()
        {
            bool Found = false;

            // Check SD card detect pin
            if (GPIO_Support.HandleGPIO.GetPinState('B', 30U) == 0)
            {
                Found = true;
            }

            return Found;
        }

        // SD-card thread
        private void SDCardThread()
        {
            // At start-up, a pending update flag is dropped when no card is present, clearing both
            // the update and reboot requests.
            if (Program.sdUpdateFlag)
            {
                if (!CheckForSdCardPresent())
                {
                    Program.sdUpdateFlag = false;
                    Program.timerReboot = false;
                }
            }

            // Let other threads boot up before doing any clever SD card stuff...
            Thread.Sleep(5000);

            // Loop forever
            while (true)
            {
                // Check state
                switch (m_SdCardState)
                {
                    // Idle
                    case SdCardStates.NO_CARD_PRESENT:
                        // Check for card inserted
                        if (CheckForSdCardPresent())
                        {
                            // Yep - there is a card
                            m_SdCardState = SdCardStates.CARD_PRESENT;
                            // Turn LED on
                            if (!COMMLedFree) ControlCommLed(true);
                        }
                        else
                        {
                            // No card sense
                            Thread.Sleep(1500);

                            // Same clearing as at start-up, repeated every idle poll, about every
                            // 2.5 s with the loop sleep.
                            if (Program.sdUpdateFlag)
                            {
                                if (!CheckForSdCardPresent())
                                {
                                    Program.sdUpdateFlag = false;
                                    Program.timerReboot = false;
                                }
                            }
                        }
                        break;

                    // Card is present - start to check files
                    case SdCardStates.CARD_PRESENT:
                        // Check for card removed
                        if (CheckForSdCardPresent() == false)
                        {
                            // Nope - card was removed
                            m_SdCardState = SdCardStates.NO_CARD_PRESENT;
                            // Turn LED off
                            if (!COMMLedFree) ControlCommLed(false);
                        }
                        else
                        {
                            // Card present - start flashloader
                            StartFlashLoader();
                            // Reset variables

                            m_FoundConfig = false;
                            // Reset on every insertion so results and the lock-retry count from an
                            // earlier card are not reused.
                            m_FoundConfigOld = false;
                            m_FoundFirmware = false;
                            m_FoundStartApp = false;
                            m_WaitForConfigFilesToBeFree = 0;

                            // Wait a while for flashloader to do its thing..
                            Thread.Sleep(5000);
                            // New State
                            m_SdCardState = SdCardStates.FIND_CARD_ROOT_DIR;
                        }
                        break;

                    // Check files
                    case SdCardStates.FIND_CARD_ROOT_DIR:
                        if (CheckForSdCardPresent() == false)
                        {
                            // Card removed before the root check; stop the flashloader and return
                            // to idle.
                            m_SdCardState = SdCardStates.STOP_FLASHLOADER;
                        }
                        else
                        {
                            // Check for root path - must always exist
                            if (CheckForSdCardRootPath())
                            {
                                // Root folder exists, so the card is readable and the file search
                                // can start.
                                m_SdCardState = SdCardStates.FIND_FILES_ON_CARD;
                            }
                            else
                            {
                                // Nope - the card is broken, without root path
                                m_SdCardState = SdCardStates.STOP_FLASHLOADER;
                            }
                        }
                        break;

                    // Stop flashloader and go back to idle
                    case SdCardStates.STOP_FLASHLOADER:
                        // Stop flashloader
                        StopFlashLoader();
                        // Turn LED off
                        if (!COMMLedFree) ControlCommLed(false);
                        // wait
                        Thread.Sleep(3000);

                        // Removal or failure always comes through here, so the flashloader is
                        // stopped before idle. Next poll is at least 4 s later (3 s + 1 s loop
                        // sleep).
                        m_SdCardState = SdCardStates.NO_CARD_PRESENT;
                        break;

                    // Card found - now try to copy files
                    case SdCardStates.FIND_FILES_ON_CARD:
                        // When a config file was found, the shared main_ConfigFileInUse flag is
                        // taken before copying. If it is busy, it is polled up to 5 times, 2 s
                        // apart plus the 1 s loop sleep, then the attempt is abandoned.
                        // m_SdCardHasControlOverGlobalConfigFiles records that this thread set the
                        // flag, so only this thread's lock is ever released here.
                        if (CheckForSdCardPresent() == false)
                        {
                            m_SdCardState = SdCardStates.STOP_FLASHLOADER;
                        }
                        else
                        {
                            // Check for files
                            if (CheckForKnownFilesOnSdCard())
                            {
                                // Keep going
                                if (m_FoundConfig || m_FoundConfigOld)
                                {
                                    // Check for config file safe to write..
                                    if (GlobalApplicationConfigClass.main_ConfigFileInUse == false)
                                    {
                                        // Lock file
                                        GlobalApplicationConfigClass.main_ConfigFileInUse = true;
                                        // Use lock
                                        m_SdCardHasControlOverGlobalConfigFiles = true;
                                        // Wait some more
                                        Thread.Sleep(3000);
                                        // Ready to copy
                                        m_SdCardState = SdCardStates.COPY_FILES_FROM_CARD;
                                    }
                                    else
                                    {
                                        // Wait for config file to be free, but only a while
                                        if (m_WaitForConfigFilesToBeFree < 5)
                                        {
                                            // one more time...
                                            m_WaitForConfigFilesToBeFree++;
                                            // Wait a while
                                            Thread.Sleep(2000);
                                        }
                                        else
                                        {
                                            // Enough - go home
                                            m_SdCardState = SdCardStates.STOP_FLASHLOADER;
                                        }
                                    }
                                }
                                else
                                {
                                    // Ready to copy
                                    m_SdCardState = SdCardStates.COPY_FILES_FROM_CARD;
                                }
                            }
                            else
                            {
                                // Nope - Idle
                                m_SdCardState = SdCardStates.CARD_IDLE_AFTER_COPY;
                            }
                        }
                        break;
                        

                    // Copy file from SD Card to local drive
                    case SdCardStates.COPY_FILES_FROM_CARD:
                        // If the card is pulled mid-copy, the config lock is released only if this
                        // thread took it. Otherwise other users of the config file would stay
                        // blocked.
                        if (CheckForSdCardPresent() == false)
                        {
                            // Unlock file
                            if (m_SdCardHasControlOverGlobalConfigFiles)
                            {
                                GlobalApplicationConfigClass.main_ConfigFileInUse = false;
                                m_SdCardHasControlOverGlobalConfigFiles = false;
                            }
                            m_SdCardState = SdCardStates.STOP_FLASHLOADER;
                        }
                        else
                        {
                            // Check for files
                            if (m_FoundConfigOld)
                            {
                                // Copy it
                                try
                                {
                                    // The copy result is ignored; the next copy runs either way.
                                    // The 1 s sleeps pace successive writes.
                                    if (CopyFilesFromSDCard(m_SdCardMgToolConfigFilePath, m_MgToolConfigLocalFilePath))
                                    {
                                    }
                                    else
                                    {
                                    }
                                    // Wait a while before trying next file
                                    Thread.Sleep(1000);

                                    // Copy dup file
                                    if (CopyFilesFromSDCard(m_SdCardConfigFilePathOld,
                                        m_ConfigLocalFilePath))
                                    {
                                    }
                                    else
                                    {
                                    }
                                    // Wait a while before trying next file
                                    Thread.Sleep(1000);

                                    // Copy Touch Screen Configuration files
                                    string mgToolDir =
                                        m_SdCardMgToolConfigFilePath.Remove(
                                                m_SdCardMgToolConfigFilePath.Length - 4, 4)
                                            .Trim();
                                    // Stays null when the tool folder does not exist, which leads
                                    // to the last branch below.
                                    string[] directories = null;
                                    if (Directory.Exists(mgToolDir))
                                    {
                                        // Only subfolders matching Touch_* are taken, and only
                                        // their top-level files are copied below. Nested folders
                                        // are not copied.
                                        directories = Directory.GetDirectories(mgToolDir, "Touch_*");
                                    }

                                    if (directories != null)
                                        if (directories.Length > 0)
                                        {
                                            foreach (var directory in directories)
                                            {
                                                // The last path segment becomes the local folder
                                                // name. "...\\House\\Touch_1" maps to
                                                // "\\NandFlash\\SmartHouse\\Touch_1".
                                                var name = directory.Split('\\');
                                                var fixedDir = m_LocalPathForTsConfigs + name[name.Length - 1];
                                                var files = directory;

                                                // Creating an existing folder is a no-op, so
                                                // repeated updates reuse the same local folder.
                                                Directory.CreateDirectory(fixedDir);
                                                // Yields the rest of the time slice to other threads
                                                // before the file copies.
                                                Thread.Sleep(0);

                                                foreach (var file in Directory.GetFiles(files))
                                                {
                                                    var fileName = file.Split('\\');
                                                    // Rebuilds the source path from folder and file
                                                    // name, giving the same path as file.
                                                    var copyStr = files + "\\" +
                                                                  fileName[
                                                                      fileName.Length - 1];
                                                    var copyLocal = fixedDir + "\\" +
                                                                    fileName[
                                                                        fileName.Length - 1];
                                                    CopyFilesFromSDCard(copyStr, copyLocal);
                                                    Thread.Sleep(1000);
                                                }
                                            }

                                            // All three branches request a reboot, so a copied
                                            // old-format config always triggers one whether or not
                                            // touch-screen folders exist. An exception anywhere in
                                            // this block skips the request.
                                            Program.timerReboot = true;
                                            Program.sdUpdateFlag = true;
                                        }
                                        else
                                        {
                                            Program.timerReboot = true;
                                            Program.sdUpdateFlag = true;
                                        }
                                    else
                                    {
                                        Program.timerReboot = true;
                                        Program.sdUpdateFlag = true;
                                    }
                                }
                                catch
                                {
                                    // Something wrong..
                                }

                                // Found-flags are cleared even when the copy failed. The state
                                // then goes to CARD_IDLE_AFTER_COPY, which only leaves on removal,
                                // so each insertion copies at most once.
                                m_FoundConfigOld = false;
                            }
                            else if (m_FoundConfig)
                            {
                                // Copy it
                                try
                                {
                                    // Result ignored as above; a failed copy leaves the existing
                                    // local config in place.
                                    if (CopyFilesFromSDCard(m_SdCardConfigFilePath, m_ConfigLocalFilePath))
                                    {
                                    }
                                    else
                                    {
                                    }
                                    // Wait a while before trying next file
                                    Thread.Sleep(1000);
                                }
                                catch
                                {
                                    // Something wrong..
                                }

                                m_FoundConfig = false;
                            }

                            // SmartHouse - Check for files
                            if (m_FoundStartApp)
                            {
                                // Copy it
                                try
                                {
                                    // The start app is copied to the NandFlash root, not into the
                                    // SmartHouse folder.
                                    if (CopyFilesFromSDCard(m_SdCardStartAppFilePath, m_LocalStartAppFilePath))
                                    {
                                    }
                                    else
                                    {
                                    }
                                    // Wait a while before trying next file
                                    Thread.Sleep(1000);
                                }
                                catch
                                {
                                    // Something wrong..
                                }

                                m_FoundStartApp = false;
                            }

                            // Check for files
                            if (m_FoundFirmware)
                            {
                                // Copy it
                                try
                                {
                                    // Firmware goes to NewSmartHouseApp.exe, a different name from
                                    // the card file, so the copy does not target the card's file
                                    // name.
                                    if (CopyFilesFromSDCard(m_SdCardFirmwareFilePath, m_LocalFirmwareFilePath))
                                    {
                                        // m_FirmwareCopiedOk is what makes CARD_IDLE_AFTER_COPY
                                        // reboot once the card is removed. It is cleared on a
                                        // failed copy or an exception.
                                        m_FirmwareCopiedOk = true;
                                        Program.timerReboot = true;
                                        Program.sdUpdateFlag = true;
                                    }
                                    else
                                    {
                                        m_FirmwareCopiedOk = false;
                                    }
                                    // Wait a while before trying next file
                                    Thread.Sleep(1000);
                                }
                                catch
                                {
                                    // Something wrong..
                                    m_FirmwareCopiedOk = false;
                                }

                                m_FoundFirmware = false;
                            }

                            // Unlock file
                            if (m_SdCardHasControlOverGlobalConfigFiles)
                            {
                                // Released after all copies, so firmware and start-app copies also
                                // run while the config file is locked.
                                GlobalApplicationConfigClass.main_ConfigFileInUse = false;
                                m_SdCardHasControlOverGlobalConfigFiles = false;
                            }

                            // Finish
                            m_SdCardState = SdCardStates.CARD_IDLE_AFTER_COPY;
                        }
                        break;

                        // Stay here
                    case SdCardStates.CARD_IDLE_AFTER_COPY:

                        // Turn LED off
                        if (!COMMLedFree) ControlCommLed(false);

                        // Wait for SD card to be removed
                        if (CheckForSdCardPresent() == false)
                        {
                            // stop flash loader
                            m_SdCardState = SdCardStates.STOP_FLASHLOADER;

                            // Reboot IF new firmware was copied
                            if (m_FirmwareCopiedOk)
                            {
                                // Clear current config file name
                                GlobalApplicationConfigClass.ClearAllForNewConfig();
                                // Release the GPIO driver before reboot
                                GPIO_Support.HandleGPIO.CloseGPIODriver();
                                // Reboot
                                RebootClass reboot = new RebootClass();

                                // Now
                                reboot.RebootController();
                            }
                        }

                        // Delay
                        Thread.Sleep(1000);

                        break;

                    // Anything else...
                    default:
                        // Any unexpected state is treated like a failure: stop the flashloader and
                        // go idle.
                        m_SdCardState = SdCardStates.STOP_FLASHLOADER;
                        break;
                }

                // Sleep a little
                Thread.Sleep(1000);
            }
        }
        #endregion Private methods
    }
}
