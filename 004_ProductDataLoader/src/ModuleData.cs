/*
 * Loads product module definitions from tab- or semicolon-separated text files into one shared
 * ModuleLoader and answers lookups on them. The two-argument GetInstance builds that loader once:
 * it reads ModuleList_<language>.csv, or ModuleList_eng.csv if the first read fails, and then
 * reads ModuleSignals.csv. Signal lines attach ModuleSignals records to ModuleBasic entries that
 * are keyed by type number. The module list must load before the signals, because each signal line
 * looks up a module that is already in the dictionary. The static BaseDir and Language are set
 * before reading because module parsing uses them to look for image and datasheet files.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace ProductDataLoader
{
    /// <summary>
    /// One module as described by a [Module] line, plus the signal list and counters that
    /// ReadModuleSignals fills in afterwards.
    /// </summary>
    public class ModuleBasic
    {
        private int m_Productgroup;
        private string m_ModuleHandler;
        private string m_Housing;
        private string m_Supply;
        private string m_NickName;
        private string m_Description;
        private int m_Xresolution;
        private int m_Yresolution;
        private bool m_ImageExist;
        private bool m_PdfExist;
        /// <summary>
        /// Not set in the constructor, so it stays 0 when the module line has no eleventh field.
        /// </summary>
        private double m_Consumption;

        /// <summary>
        /// Raised for every signal added, while NoInputs and NoOutputs count only directions 1 and
        /// 0, so NoInOut can exceed their sum.
        /// </summary>
        private int m_NoInOut;
        private int m_NoInputs;
        private int m_NoOutputs;
        /// <summary>
        /// Created by the constructor, so it is non-null unless the setter assigns null.
        /// </summary>
        private List<ModuleSignals> m_ModuleIOs;


        public int Productgroup
        {
            get { return m_Productgroup; }
            set { m_Productgroup = value; }
        }

        public string ModuleHandler
        {
            get { return m_ModuleHandler; }
            set { m_ModuleHandler = value; }
        }
        public string NickName
        {
            get { return m_NickName; }
            set { m_NickName = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }
        public double Consumption
        {
            get { return m_Consumption; }
            set { m_Consumption = value; }
        }
        public string Supply
        {
            get { return m_Supply; }
            set { m_Supply = value; }
        }
        public string Housing
        {
            get { return m_Housing; }
            set { m_Housing = value; }
        }
        public int Xresolution
        {
            get { return m_Xresolution; }
            set { m_Xresolution = value; }
        }
        public int Yresolution
        {
            get { return m_Yresolution; }
            set { m_Yresolution = value; }
        }
        public bool ImageExist
        {
            get { return m_ImageExist; }
            set { m_ImageExist = value; }
        }
        public bool PdfExist
        {
            get { return m_PdfExist; }
            set { m_PdfExist = value; }
        }
        public int NoInOut
        {
            get { return m_NoInOut; }
            set { m_NoInOut = value; }
        }
        public int NoInputs
        {
            get { return m_NoInputs; }
            set { m_NoInputs = value; }
        }
        public int NoOutputs 
        {
            get { return m_NoOutputs; }
            set { m_NoOutputs = value; }
        }
        public List<ModuleSignals> ModuleIOs
        {
            get { return m_ModuleIOs; }
            set { m_ModuleIOs = value; }
        }

        /// <summary>
        /// Strings start empty rather than null, and both resolutions stay 0 when the module line
        /// leaves either of them blank.
        /// </summary>
        public ModuleBasic()
        {
            m_Productgroup = 0;
            m_ModuleHandler = "";
            m_Housing = "";
            m_Supply = "";
            m_NickName = "";
            m_Description = "";
            m_Xresolution = 0;
            m_Yresolution = 0;
            m_ImageExist = false;
            m_PdfExist = false;
            m_NoInOut = 0;
            m_NoInputs = 0;
            m_NoOutputs = 0;
            m_ModuleIOs = new List<ModuleSignals>();
        }

    }

    /// <summary>
    /// Holds the parsed module, supply-option and product-group tables behind one process-wide
    /// instance.
    /// </summary>
    public class ModuleLoader
    {
        /// <summary>
        /// The shared instance. ReloadDatabase replaces it as a whole rather than changing it in
        /// place.
        /// </summary>
        private static ModuleLoader LoadedModules;
        private static Object syncLock = new Object();


        private Dictionary<string, ModuleBasic> m_ModuleData;
        private Dictionary<int, string> m_SupplyOptions;
        private Dictionary<int, string> m_ProductGroup;
        /// <summary>
        /// Static and shared by every load. The most recent load's values stay in effect after it
        /// finishes.
        /// </summary>
        private static string BaseDir;
        private static string Language;

        //--------------------------------------------------------------------------------------
        public static ModuleLoader GetInstance()
        {
            // Double-checked creation. If this overload runs first, the shared instance holds no
            // data, and the two-argument overload then returns that empty instance without
            // loading, because it only loads when nothing is shared yet.
            if (LoadedModules == null)
            {
                lock (syncLock)
                {
                    if (LoadedModules == null)
                    {
                        LoadedModules = new ModuleLoader();
                    }
                }
            }
            return LoadedModules;
        }

        /// <summary>
        /// Loads only on the first call that finds no shared instance. Later calls ignore both
        /// arguments and return the existing loader. For example, sprog "ger" and Basedir "C:\Data"
        /// read "C:\Data\ModuleList_ger.csv".
        /// </summary>
        public static ModuleLoader GetInstance(string sprog, string Basedir)
        {
            // Logs the arguments on every call, including calls that load nothing.
            Common.AppLogger.GetInstance().LogInfo("SmartHouseProducts.cs -> GetModules: sprog =" + sprog + "; Basedir = " + Basedir);


            if (LoadedModules == null)
            {
                lock (syncLock)
                {
                    if (LoadedModules == null)
                    {
                        ModuleLoader loader = new ModuleLoader();
                        BaseDir = Basedir;
                        Language = sprog;
                        // The English list is tried when the language-specific read returns false.
                        // That happens for a missing file, an I/O error or a failed line. In the
                        // last case, modules parsed before the failure stay until the English read
                        // recreates the dictionaries.
                        if (loader.ReadModuleList(Basedir + @"\ModuleList_" + sprog + ".csv"))
                        {
                            // The signal-read result is ignored, so a failed signal read still
                            // leaves a usable module list with some or no signals.
                            if (loader.ReadModuleSignals(Basedir + @"\ModuleSignals.csv")) { }
                        }
                        else
                        {
                            if (loader.ReadModuleList(Basedir + @"\ModuleList_eng.csv"))
                            {
                                if (loader.ReadModuleSignals(Basedir + @"\ModuleSignals.csv")) { }
                            }
                        }
                        // Published whether or not either read succeeded. After a total failure,
                        // m_ModuleData may be null, and only getNumberOfModules handles that.
                        LoadedModules = loader;

                    }
                }
            }
            return LoadedModules;
        }

        //--------------------------------------------------------------------------------------
        public void ReloadDatabase(string sprog, string Basedir)
        {
            // Loads a new instance under syncLock and replaces the shared one once loaded. Callers
            // holding the old instance keep its old data. The instance this is called on is not changed.
            lock (syncLock)
            {
                ModuleLoader loader = new ModuleLoader();
                // Set before reading, because ParseModuleList builds the image and datasheet paths
                // from these statics.
                BaseDir = Basedir;
                Language = sprog;
                if (loader.ReadModuleList(Basedir + @"\ModuleList_" + sprog + ".csv"))
                {
                    if (loader.ReadModuleSignals(Basedir + @"\ModuleSignals.csv")) { }
                }
                else
                {
                    if (loader.ReadModuleList(Basedir + @"\ModuleList_eng.csv"))
                    {
                        if (loader.ReadModuleSignals(Basedir + @"\ModuleSignals.csv")) { }
                    }
                }
                LoadedModules = loader;
            }
        }
        //--------------------------------------------------------------------------------------
        private bool ReadModuleList(string ModuleFile)
        {
            bool Status;
            string[] LineArr;
            int pos;
            // A missing file returns false without touching the existing tables.
            if (System.IO.File.Exists(ModuleFile))
            {
                try
                {
                    Status = true;
                    LineArr = System.IO.File.ReadAllLines(ModuleFile, Encoding.Default);
                    // A file of three or fewer lines returns true without creating the tables, so
                    // they keep whatever they held before.
                    if (LineArr.Length > 3)
                    {
                        m_ModuleData = new Dictionary<string, ModuleBasic>();
                        m_SupplyOptions = new Dictionary<int, string>();
                        m_ProductGroup = new Dictionary<int, string>();
                        // The product-group names are fixed here and not read from the file.
                        // getProductGroup only looks up keys 1 to 9.
                        m_ProductGroup.Add(0x00, "All");
                        m_ProductGroup.Add(0x01, "LightSwitch");
                        m_ProductGroup.Add(0x02, "Motion");
                        m_ProductGroup.Add(0x03, "Remote");
                        m_ProductGroup.Add(0x04, "Temperature");
                        m_ProductGroup.Add(0x05, "Environment");
                        m_ProductGroup.Add(0x06, "Alarm");
                        m_ProductGroup.Add(0x07, "Decentral");
                        m_ProductGroup.Add(0x08, "Cabinet");
                        m_ProductGroup.Add(0x09, "TouchScreen");

                        // Every line is parsed, including header lines. Lines with an unknown
                        // first field are ignored, and the first line that throws stops the loop
                        // with false, keeping the modules added so far.
                        for (pos = 0; pos < LineArr.Length; pos++)
                        {
                            if (!ParseModuleList(LineArr[pos]))
                            {
                                Status = false;
                                break;
                            }
                        }
                    }
                    LineArr = null;
                    return Status;
                }
                catch (Exception )
                {
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// Splits on both tab and semicolon, so either separator works. Lines with fewer than three
        /// fields are skipped. Any exception returns false, such as a non-numeric field, a missing
        /// field, an unknown supply index or a duplicate key in Add.
        /// </summary>
        private bool ParseModuleList(string linetocheck)
        {
            string[] LineArr;
            string linetype;
            try
            {
                LineArr = linetocheck.Split('\t', ';');
                if (LineArr.Length > 2)
                {
                    linetype = LineArr[0];
                    switch (linetype)
                    {
                        case "[SupplyOption]":
                            // Supply options must appear above the modules that refer to them,
                            // because the module branch looks them up by index.
                            int val = Convert.ToInt32(LineArr[1]);
                            m_SupplyOptions.Add(val, LineArr[2]);
                            break;
                        case "[Module]":
                            // Expects fields in the order tag, type number, product group,
                            // handler, X resolution, Y resolution, housing, supply index,
                            // nickname, description and optional consumption. A line with fewer
                            // than ten fields throws here.
                            ModuleBasic m = new ModuleBasic();
                            string typeno = LineArr[1];
                            m.Productgroup = Convert.ToInt32(LineArr[2]);
                            m.ModuleHandler = LineArr[3];
                            // Both resolution fields must be non-empty. If either is blank, both
                            // resolutions stay 0.
                            if ((LineArr[4] != "") && (LineArr[5] != ""))
                            {
                                m.Xresolution = Convert.ToInt32(LineArr[4]);
                                m.Yresolution = Convert.ToInt32(LineArr[5]);
                            }
                            m.Housing = LineArr[6];
                            int supidx = Convert.ToInt32(LineArr[7]);
                            m.Supply = m_SupplyOptions[supidx];
                            m.NickName = LineArr[8];
                            m.Description = LineArr[9];
                            if (LineArr.Length > 10)   //consumption
                            {
                                try
                                {
                                    // The invariant culture makes "0.5" parse with a dot
                                    // regardless of the machine locale. An unparsable value gives
                                    // 1.
                                    m.Consumption = Convert.ToDouble(LineArr[10], System.Globalization.CultureInfo.InvariantCulture);
                                }
                                catch
                                {
                                    m.Consumption = 1;
                                }
                            }
                            // With BaseDir "C:\Data" and type number "X1", this checks
                            // "C:\Data\X1\X1.jpg".
                            string pngpath = BaseDir + @"\" + typeno + @"\" + typeno + @".jpg";
                            m.ImageExist = System.IO.File.Exists(pngpath);
                            // For Language "ger" this checks "C:\Data\X1\X1 DS_ger.pdf" first,
                            // then "C:\Data\X1\X1 DS_eng.pdf".
                            string pdfpath = BaseDir + @"\" + typeno + @"\" + typeno + @" DS_" + Language + ".pdf";
                            m.PdfExist = System.IO.File.Exists(pdfpath);
                            if (m.PdfExist == false)
                            {
                                pdfpath = BaseDir + @"\" + typeno + @"\" + typeno + @" DS_eng.pdf";
                                m.PdfExist = System.IO.File.Exists(pdfpath);
                            }

                            // A repeated type number throws here, which makes the whole list read
                            // stop and return false.
                            m_ModuleData.Add(typeno, m);
                            break;
                    }
                }
                return true;
            }
            catch (Exception )
            {
                return false;
            }
        }
        //--------------------------------------------------------------------------------------
        private bool ReadModuleSignals(string IOfile)
        {
            bool Status;
            string[] LineArr;
            int pos;
            // Same shape as ReadModuleList but creates no tables. Signals are appended to the
            // modules that are already loaded.
            if (System.IO.File.Exists(IOfile))
            {
                try
                {
                    Status = true;
                    LineArr = System.IO.File.ReadAllLines(IOfile, Encoding.Default);
                    if (LineArr.Length > 3)
                    {
                        for (pos = 0; pos < LineArr.Length; pos++)
                        {
                            if (!ParseModuleSignals(LineArr[pos]))
                            {
                                Status = false;
                                break;
                            }
                        }
                    }
                    LineArr = null;
                    return Status;
                }
                catch (Exception )
                {
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// Only [S] lines are used. Errors inside a signal line are swallowed by the inner try, so
        /// the method still returns true and reading continues.
        /// </summary>
        private bool ParseModuleSignals(string ParseLine)
        {
            string[] LineArr;
            string linetype, typeno;
            ModuleSignals moduleSignal;

            try
            {
                LineArr = ParseLine.Split('\t', ';');
                if (LineArr.Length > 2)
                {
                    linetype = LineArr[0];
                    switch (linetype)
                    {
                        case "[S]":
                            typeno = LineArr[1];

                            moduleSignal = new ModuleSignals();
                            // A non-numeric field, a missing field or an unknown type number drops
                            // just this signal. Nothing is added, because the list add comes after
                            // all parsing.
                            try
                            {
                                // An empty IO number field skips the line entirely.
                                if (LineArr[2] != "")
                                {
                                    // Fields follow the order IO number, direction, IO type,
                                    // signal kind, icon, range min, range max, unit, scale factor,
                                    // preferred channel, nickname and index, at positions 2 to 13.
                                    moduleSignal.IOnumber = Convert.ToInt32(LineArr[2]);
                                    moduleSignal.IoDirection = Convert.ToInt32(LineArr[3]);
                                    moduleSignal.IOType = LineArr[4];
                                    moduleSignal.SignalArt = LineArr[5];
                                    moduleSignal.SignalIcon = LineArr[6];
                                    moduleSignal.RangeMin = Convert.ToInt32(LineArr[7]);
                                    moduleSignal.RangeMax = Convert.ToInt32(LineArr[8]);
                                    moduleSignal.MeasuringUnit = LineArr[9];
                                    moduleSignal.Scalefactor = Convert.ToInt32(LineArr[10]);

                                    // A blank channel keeps the constructor's -1, which is also
                                    // what ChanneltoInt returns for an unusable code.
                                    if (LineArr[11].Trim() != "")
                                    {
                                        moduleSignal.Preferred_Address = ChanneltoInt(LineArr[11].Trim());
                                    }
                                    moduleSignal.SignalNickName = LineArr[12];
                                    if (LineArr[13].Trim() != "")
                                    {
                                        moduleSignal.IoIndex = LineArr[13].Trim();
                                    }
                                    m_ModuleData[typeno].ModuleIOs.Add(moduleSignal);
                                    m_ModuleData[typeno].NoInOut++;
                                    // Direction 0 counts as an output and 1 as an input. Any other
                                    // value is counted only in NoInOut.
                                    if (moduleSignal.IoDirection == 0)
                                    {
                                        m_ModuleData[typeno].NoOutputs++;
                                    }
                                    if (moduleSignal.IoDirection == 1)
                                    {
                                        m_ModuleData[typeno].NoInputs++;
                                    }
                                }
                            }
                            catch { }
                            break;
                    }
                }
                return true;
            }
            catch (Exception )
            {
                return false;
            }
        }
        /// <summary>
        /// Maps a channel code to a number as (letter - 'A') * 8 + (digit - '1'), using only the
        /// first two characters after uppercasing. For example, "b3" becomes "B3" and gives 1 * 8 +
        /// 2 = 10, and "A1" gives 0. A string shorter than two characters gives -1 * 8 + -1 = -9,
        /// and any result outside 0 to 127 returns -1.
        /// </summary>
        int ChanneltoInt(string ch)
        {
            int val1 = -1;
            int val2 = -1;
            int retw = -1;

            char[] channelA = ch.ToUpper().ToCharArray();
            if (channelA.Length >= 2)
            {
                val1 = channelA[0] - 65;
                val2 = channelA[1] - 49;
            }
            retw = val1 * 8 + val2;

            if ((retw >= 0) && (retw <= 127))
            {
                return retw;
            }
            return -1;
        }
      
        // ---------- Functions
        public int getNumberOfModules()
        {
            // Returns 0 when no module list has been loaded.
            if (m_ModuleData != null) return m_ModuleData.Count;
            return 0;
        }

        public bool ModuleHasIos(string TypeNr)
        {
            // False for an unknown type number or for a module whose signal list is empty.
            return ( (m_ModuleData.ContainsKey(TypeNr)) && (m_ModuleData[TypeNr].ModuleIOs.Count > 0) );
        }

        public string getProductGroup(int PrdGrp)
        {
            // 0 and any value outside 1 to 9 map to "All".
            if ((PrdGrp >= 1) && (PrdGrp <= 9))
            {
                if (m_ProductGroup.ContainsKey(PrdGrp))
                {
                    return m_ProductGroup[PrdGrp];
                }
            }
            return "All";
        }

        /// <summary>
        /// Returns the first signal whose IOnumber matches. If the type or IO number is not found,
        /// it returns a new default ModuleSignals (IOnumber 0, Preferred_Address -1) rather than
        /// null. Null comes only from an exception.
        /// </summary>
        public ModuleSignals getModuleIo(string TypeNr, int IoNo)
        {
            ModuleSignals IO = new ModuleSignals();

            try
            {
                if (m_ModuleData.ContainsKey(TypeNr))
                {
                    List<ModuleSignals> List = m_ModuleData[TypeNr].ModuleIOs;
                    foreach (ModuleSignals m in List)
                    {
                        if (m.IOnumber == IoNo)
                        {
                            return m;
                        }
                    }

                }
            }
            catch { return null; }
            return IO;
        }

        /// <summary>
        /// Returns the shared object itself, so changes made by a caller are seen by every other
        /// user of the loader.
        /// </summary>
        public ModuleBasic getModuleInfo(string TypeNr)
        {

            if (m_ModuleData.ContainsKey(TypeNr))
            {
                return m_ModuleData[TypeNr];
            }
            return null;
        }



        /// <summary>
        /// Product group 0 returns every type number. Otherwise only modules with that exact group
        /// are returned, in dictionary enumeration order.
        /// </summary>
        public List<string> GetModulesByProductGroup(int ProductGroup)
        {
            List<string> list = new List<string>();
            foreach (KeyValuePair<string, ModuleBasic> item in m_ModuleData)
            {
                if (ProductGroup == 0)
                {
                    list.Add(item.Key);
                }
                else
                {
                    if (item.Value.Productgroup == ProductGroup)
                    {
                        list.Add(item.Key);
                    }
                }
            }
            return list;

        }

        /// <summary>
        /// Returns the module's own list rather than a copy, or null for an unknown type number.
        /// </summary>
        public List<ModuleSignals> GetModuleIoSignals(string TypeNr )
        {
            if (m_ModuleData.ContainsKey(TypeNr))
            {
                return m_ModuleData[TypeNr].ModuleIOs;
            }

            return null;

        }

    }

    /// <summary>
    /// One row of the signals file, attached to a module's ModuleIOs list.
    /// </summary>
    [Serializable]
    public class ModuleSignals
    {
        private int m_IOnumber;
        private int m_IoDirection;
        private string m_IOType;
        private string m_SignalArt;
        private string m_SignalIcon;
        private int m_RangeMin;
        private int m_RangeMax;
        private string m_MeasuringUnit;
        private int m_Scalefactor;
        private string m_IoIndex;
        private int m_preferred_Address;
        private string m_SignalNickName;

        public int IOnumber
        {
            get { return m_IOnumber; }
            set { m_IOnumber = value; }
        }

        public int IoDirection
        {
            get { return m_IoDirection; }
            set { m_IoDirection = value; }
        }
        public string IOType
        {
            get { return m_IOType; }
            set { m_IOType = value; }
        }
        public string SignalArt
        {
            get { return m_SignalArt; }
            set { m_SignalArt = value; }
        }
        public string SignalIcon
        {
            get { return m_SignalIcon; }
            set { m_SignalIcon = value; }
        }

        public int RangeMin
        {
            get { return m_RangeMin; }
            set { m_RangeMin = value; }
        }

        public int RangeMax
        {
            get { return m_RangeMax; }
            set { m_RangeMax = value; }
        }

        public string MeasuringUnit
        {
            get { return m_MeasuringUnit; }
            set { m_MeasuringUnit = value; }
        }
        public int Scalefactor
        {
            get { return m_Scalefactor; }
            set { m_Scalefactor = value; }
        }
        public string IoIndex
        {
            get { return m_IoIndex; }
            set { m_IoIndex = value; }
        }
        public int Preferred_Address
        {
            get { return m_preferred_Address; }
            set { m_preferred_Address = value; }
        }
        public string SignalNickName
        {
            get { return m_SignalNickName; }
            set { m_SignalNickName = value; }
        }

        /// <summary>
        /// Preferred_Address starts at -1, meaning no channel is given. Every other number starts
        /// at 0 and every string starts empty.
        /// </summary>
        public ModuleSignals()
        {
            m_IOnumber = 0;
            m_IoDirection = 0;
            m_IOType = "";
            m_SignalArt = "";
            m_SignalIcon = "";

            m_RangeMin = 0;
            m_RangeMax = 0;
            m_MeasuringUnit = "";
            m_Scalefactor = 0;
            m_IoIndex = "";
            m_preferred_Address = -1;
            m_SignalNickName = "";
        }
    }
}
