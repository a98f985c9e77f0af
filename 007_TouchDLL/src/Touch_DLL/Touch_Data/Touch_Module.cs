/*
 * Reads and writes a touch panel's Touch.cfg, which holds panel-wide keys and page blocks. Loading
 * splits the file into lines and feeds each non-empty one to ParseConfig. ParseConfig fills the
 * Paneldata and, between [PAGE] and [END PAGE], hands lines to a Touch_Page kept in instance state
 * until the block closes. Saving reverses this: GetCfgString writes the same keys, asks each page
 * for its own text and prefixes a header holding a hex 32-bit hash of that text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Threading;


namespace Touch_DLL.Touch_Data
{
public class Touch_Module
{

	public class Info : EventArgs
	{
		public readonly int IrqType;
		public readonly string IrqMessage;
		public Info(int MType, string Message)
		{
			this.IrqType = MType;
			this.IrqMessage = Message;
		}
	}
	public delegate void PanelIrq(object a, Info info);
	private Paneldata m_Panel;
  private List<Touch_Page> m_Panel_Pages;
  private List<string> m_ImageTotal;

  public Paneldata Panel
  {
    get
    {
      return m_Panel;
    }
    set
    {
      m_Panel = value;
    }
  }

  public List<Touch_Page> Panel_Pages
  {
    get
    {
      return m_Panel_Pages;
    }
    set
    {
      m_Panel_Pages = value;
    }
  }

  public List<string> ImageTotal
  {
    get
    {
      return m_ImageTotal;
    }
    set
    {
      m_ImageTotal = value;
    }
  }
  private const string Eq = "=";
  private const string CrLf = "\r\n";
  private const string SubTag_Panel = "[TOUCH MODULE]";
  private const string SubTag_EndPanel = "[END TOUCH MODULE]";
  private const string cs_PanelName = "PanelName";
  private const string cs_ScreenSize = "ScreenSize";
  private const string cs_PanelTabbedPages = "PanelTabbedPages";
  private const string cs_PanelNoPages = "PanelNoPages";
  private const string cs_PanelIpPort = "PanelIpPort";
  private const string SubTag_PageStart = "[PAGE]";
  private const string SubTag_PageEnd = "[END PAGE]";
  private const string csTouchCfgFilename = "\\Touch.cfg";
  private enum Loading
  {
    Touch_PageConfig,
    Nothing
  }
  /// <summary>
  /// Per instance, so each module keeps its own page parsing state.
  /// </summary>
  private Loading NowParsing = Loading.Nothing;
  /// <summary>
  /// The page being filled between [PAGE] and [END PAGE]. Each page's ParseConfig result replaces
  /// it, and it is appended to Panel_Pages when the block ends.
  /// </summary>
  private Touch_Page NewPage;
  public Touch_Module()
  {
    m_Panel = new Paneldata();
    // Starting at -1 makes the first AddPage give its page number 0.
    m_Panel.LastPageNumber = -1;
    m_Panel_Pages = new List<Touch_Page>();
    m_ImageTotal = new List<string>();
  }
  /// <summary>
  /// Increments the panel's last page number and stamps it on the page before appending, so numbers
  /// keep rising from the value the constructor or a loaded file left. Pages read by ParseConfig
  /// are appended without this numbering.
  /// </summary>
  public void AddPage(Touch_Page page)
  {
    m_Panel.m_LastPageNumber++;
    page.PageData.PageNumber = m_Panel.m_LastPageNumber;
    m_Panel_Pages.Add(page);
  }

  public event PanelIrq Panel_Config_Irq;

  public void BroadcastInfo(object a, Info myData)
  {
    if(Panel_Config_Irq != null)
    {
      this.Panel_Config_Irq(a, myData);
    }
  }

	public void RaiseEvent(int mType, string message)
	{
		Info myData = new Info(mType, message);
		BroadcastInfo(this, myData);
	}

/// <summary>
/// Returns null when the file does not exist and an empty list when reading fails.
/// </summary>
public List<string> ScanTouchConfigImages(string Tpconfig)
  {
    string result = "";
    string[] ConfigFile = null;

    if(File.Exists(Tpconfig))
    {
      List<string> ImageList = new List<string>();
      System.Threading.Thread.Sleep(100);
      try
      {
        result = File.ReadAllText(Tpconfig);
        ConfigFile = result.Split('\r', '\n');
      }
      catch
      {
      }
      if(ConfigFile != null)
      {
        for (int i = 0; i < ConfigFile.Length; i++)
        {
          if(ConfigFile[i] != "")
          {
            // Backslash, quote and equals all split the line. Only a plain KEY=VALUE line gives
            // two parts; for example, ImageOn=lamp.png yields lamp.png.
            string[] KeyPair = ConfigFile[i].Split('\"', '=', '\\');
            if(KeyPair.Length == 2 && KeyPair[1] != "")
            {
              switch(KeyPair[0])
              {
                case "PageBackImg":
                case "ImagePath":
                case "ImageOn":
                case "ImageOff":
                  if(!ImageList.Contains(KeyPair[1]))
                    ImageList.Add(KeyPair[1]);
                  break;
              }
            }
          } // End if(ConfigFile[i] != "")
        } // End for (int i = 0; i < ConfigFile.Length; i++)
      }
      return ImageList;
    } // End if(File.Exists(Tpconfig))
    return null;

  }

  /// <summary>
  /// Builds and returns a fresh module rather than filling this one. Returns null when ConfigPath
  /// followed by \Touch.cfg does not exist.
  /// </summary>
  public Touch_Module LoadTouchModuleConfig(string ConfigPath)
  {
    Touch_Module Module = new Touch_Module();

    //This function reads the touch.cfg file, put all the lines in the array
    //Then pass it one by one to the ParceConfig.

    string ConfigPathFull = ConfigPath + csTouchCfgFilename;
    if(File.Exists(ConfigPathFull))
    {
      string Panel_Config = File.ReadAllText(ConfigPathFull);
      string[] ConfigFile = Panel_Config.Split('\r', '\n');
      for (int i = 0; i < ConfigFile.Length; i++)
      {
        if(ConfigFile[i] != "")
        {
          Module.ParseConfig(ConfigFile[i], ConfigPath);
        }
      }
      return Module;
    }
    return null;
  }
  /// <summary>
  /// Handles one line and returns this. The NowParsing and NewPage state left by earlier calls
  /// decides whether an unknown key belongs to a page, so lines must arrive in file order.
  /// </summary>
  public Touch_Module ParseConfig(string ConfigLine, string ImgRootPath)
  {
    //This function separate the header value from the value and
    //assigns them to the approprite property of the module or the page

    string value = "";

    //Divide line to KEY and VALUE int KeyPair[0] and keyPair[1]
    //KEY = VALUE -> KeyPair[0] = KEY , KeyPair[1] = VALUE
    string[] KeyPair = ConfigLine.Split('\"', '=', '\\');
    // A marker such as [PAGE] has no separator and arrives whole in KeyPair[0]. Any line that does
    // not split into exactly two parts leaves value empty.
    if(KeyPair.Length == 2)
      value = KeyPair[1];

    string[] ParceXY;
    string[] ParceWH;
    switch(KeyPair[0])  
    {
      case cs_PanelName:
        m_Panel.m_PanelName = value;
        NowParsing = Loading.Nothing;
        break;
      // Expects width,height; for example, 800,480 sets width 800 and height 480. A malformed
      // value is ignored after any part that already parsed.
      case cs_ScreenSize:
        try
        {
          ParceXY = value.Split(',');
          m_Panel.m_PanelPixelWith = Convert.ToInt32(ParceXY[0]);
          m_Panel.m_PanelPixelHeight = Convert.ToInt32(ParceXY[1]);
        }
        catch
        {
        }
        break;
      case cs_PanelTabbedPages:
        // Only True, as bool.ToString writes it, or 1 gives true.
        m_Panel.m_PanelTabbedPages = (value == "True" || value  == "1");
        break;
      case cs_PanelNoPages:
        try
        {
          // The PanelNoPages value goes to LastPageNumber, matching what GetCfgString writes under
          // that key, so AddPage continues after it.
          m_Panel.m_LastPageNumber= Convert.ToInt32(value);
        }
        catch
        {
        }
        break;
      case cs_PanelIpPort:
        break;
      case SubTag_PageStart:
        NowParsing = Loading.Touch_PageConfig;
        NewPage = new Touch_Page();
        break;
      case SubTag_PageEnd:
        Panel_Pages.Add(NewPage);
        NowParsing = Loading.Nothing;
        foreach(string i in NewPage.ImageList)
        {
          if((i != "") && !ImageTotal.Contains(i))
            ImageTotal.Add(i);
        }
        break;
      default:
        // Lines outside a page block that match no key, such as the outer tags or the hash header,
        // are ignored.
        if(NowParsing == Loading.Touch_PageConfig)
          NewPage = NewPage.ParseConfig(ConfigLine, ImgRootPath);
        break;
    }
    return this;
  }

  /// <summary>
  /// Returns false for a null or empty path and for any exception while building or writing the
  /// text.
  /// </summary>
  public bool SaveTouchConfig(string RootPathToSave, Touch_Module ModuleToSave)
  {
    if(RootPathToSave != null && RootPathToSave != "")
    {
      try
      {
        string ConfigPathFull = RootPathToSave + csTouchCfgFilename;

        File.WriteAllText(ConfigPathFull, ModuleToSave.GetCfgString(ModuleToSave));
        return true;
      }
      catch
      {
        return false;
      }
    }
    return false; //No file File name found
  }

  /// <summary>
  /// With a null module the body is empty, but the key header is still produced, hashed over the
  /// empty string.
  /// </summary>
  public string GetCfgString(Touch_Module tmp)
  {
    string ret = "";
    if(tmp != null)
    {
      ret += "[TOUCH CONFIG]\r\n";

      ret += SubTag_Panel + CrLf;
      ret = ret + cs_PanelName + Eq + tmp.Panel.m_PanelName + CrLf;
      ret = ret + cs_ScreenSize + Eq + tmp.Panel.m_PanelPixelWith.ToString() + "," + tmp.Panel.m_PanelPixelHeight.ToString() + CrLf;
      ret = ret + cs_PanelTabbedPages + Eq + tmp.Panel.m_PanelTabbedPages.ToString() + CrLf;
      ret = ret + cs_PanelNoPages + Eq + tmp.Panel.LastPageNumber.ToString() + CrLf;

      if(tmp.Panel_Pages != null && tmp.Panel_Pages.Count > 0)
      {
        // Add Pages
        foreach(Touch_Page page in tmp.Panel_Pages)
        {
          // Each page is preceded by a blank line and wrapped in the markers ParseConfig uses to
          // start and close a page.
          ret += "\r\n" + SubTag_PageStart + CrLf;
          ret += page.GetConfigString(page);
          ret += SubTag_PageEnd + CrLf;
        }
      }
      ret += SubTag_EndPanel + CrLf;
      ret += "[END TOUCH CONFIG]\r\n\r\n";
    }
    {
      string All = "";
      All = "[TPCONFIGKEY]\r\n";
      // The hash covers only the body in ret and is written as lowercase hex without leading
      // zeros.
      All = All + GetHashCode32(ret).ToString("x") + CrLf;
      All += "[END TPCONFIGKEY]\r\n";
      All = All + ret;
      return All;
    }
  }

  /// <summary>
  /// Reads the string's chars as 32-bit ints, two chars per int, into two running values with the
  /// same seed. Each pass mixes the first pair into hash1 and the second into hash2 and moves on
  /// four chars. When two or fewer chars remain, only hash1 is updated before the loop stops. An
  /// empty string skips the loop and returns the combined seeds.
  /// </summary>
  unsafe public static int GetHashCode32(string s)
  {
    fixed(char* str = s.ToCharArray())
    {
      char* chPtr = str;

      int hash1 = (5381 << 16) + 5381;
      int hash2 = hash1;

      int* pint = (int*)chPtr;
      int len;
      for(len = s.Length; len > 0; len -= 4)                                                                                             
      {                                                               
        hash1 = ((hash1<<5) + hash1 + (hash1 >> 27)) ^ *pint;
        if(len <= 2)
          break;
        hash2 = ((hash2 << 5) + hash2 + (hash2 >> 27)) ^ *(pint+1);
        pint = (pint+2);                                     
      }                                                               
      return hash1 + (hash2 * 1566083941);
    }
  }
}
}
