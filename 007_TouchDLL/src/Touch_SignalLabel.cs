/*
 * A Windows Forms label that shows OnText or OffText according to an integer signal value. When
 * flashing is enabled for the current state, it switches its text between FlashColor and TextColor
 * on each FlashState change. Its settings go out as KEY=VALUE lines through GetConfigString and
 * come back one pre-split key/value pair at a time through ParseConfig, with TouchUtils converting
 * fonts both ways. SignalValue must be set before flash ticks, since it records the on/off state
 * that FlashState reads.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Touch_DLL.Touch_Objects.Utilities;

public class Touch_SignalLabel : System.Windows.Forms.Label
{
  private const string Eq = "=";
  private const string CrLf = "\r\n";
  private const string cs_ObjectType = "ObjectType";
  private const string cs_Position = "Position";
  private const string cs_Size = "Size";
  private const string cs_SourceSignal = "SourceSignal";
  private const string cs_Font = "Font";
  private const string cs_OnText = "OnText";
  private const string cs_OffText = "OffText";
  private const string cs_FlashOn = "FlashOn";
  private const string cs_FlashOff = "FlashOff";
  private const string cs_FlashColor = "FlashColor";
  private const string cs_ForeColor = "ForeColor";
  private const string cs_BackColor = "BackColor";
  private const string cs_StatusType = "StatusType";
  private const string cs_FunctionType = "FxType";

    /// <summary>
    /// Writes one KEY=VALUE line per setting. ObjectType is the runtime type name, which is
    /// Touch_SignalLabel for this class; a subclass writes its own name.
    /// </summary>
    public string GetConfigString(Touch_SignalLabel tmp, bool UseBackCol, string Col)
    {
      string ret = "";

      ret = ret + cs_ObjectType + Eq + tmp.GetType().ToString() + CrLf;
      ret = ret + cs_Position + Eq + tmp.Left.ToString() + "," + tmp.Top.ToString() + CrLf;
      ret = ret + cs_Size + Eq + tmp.Width.ToString() + "," + tmp.Height.ToString() + CrLf;

      // TouchUtils writes Name;Size;Style with the size cut to its integer part; for example,
      // Tahoma 9.75 Bold becomes Tahoma;9;Bold.
      ret = ret + cs_Font + Eq + myFontIO.FontToString(tmp.Font) + CrLf;
      // TextColor is saved rather than ForeColor because FlashState may have left ForeColor set to
      // FlashColor.
      ret = ret + cs_ForeColor + Eq + tmp.TextColor.ToArgb() + CrLf;

      // When UseBackCol is set, a transparent background is written as the caller's Col text
      // instead of the ARGB of Transparent. On loading, ParseConfig turns a color equal to bgCol
      // back into Transparent.
      if(UseBackCol && tmp.BackColor.Equals(Color.Transparent))
        ret = ret + cs_BackColor + Eq + Col + CrLf;
      else
        ret = ret + cs_BackColor + Eq + tmp.BackColor.ToArgb() + CrLf;

      ret = ret + cs_FlashColor + Eq + tmp.FlashColor.ToArgb() + CrLf;

      ret = ret + cs_OnText + Eq + tmp.OnText + CrLf;
      ret = ret + cs_OffText + Eq + tmp.OffText + CrLf;

      ret = ret + cs_FlashOn + Eq + tmp.FlashWhenOn.ToString() + CrLf;
      ret = ret + cs_FlashOff + Eq + tmp.FlashWhenOff.ToString() + CrLf;

      // FxType and StatusType are written only for the Fx_CarHeating function type.
      if ((tmp.SetFxType != null) && tmp.SetFxType.Equals("Fx_CarHeating"))
      {
          ret = ret + cs_FunctionType + Eq + tmp.SetFxType.ToString() + CrLf;
          ret = ret + cs_StatusType + Eq + tmp.TargetPropertyNumber.ToString() + CrLf;
      }

      ret = ret + cs_SourceSignal + Eq + tmp.SignalSource + CrLf;
      return ret;
    }
    TouchUtils myFontIO = new TouchUtils();
    private string m_SignalSource;
    public string SignalSource
    {
      get 
      {
        return m_SignalSource;
      }
      set 
      {
        m_SignalSource = value;
      }
    }
    private string m_FxType;
    public string SetFxType
    {
        get
        {
            return m_FxType;
        }
        set
        {
            m_FxType = value;
        }
    }

    private string m_OnText;
    public string OnText
    {
      get 
      {
        return m_OnText;
      }
      set 
      {
        m_OnText = value;
      }
    }

    private int m_TargetPropertyNumber;
    public int TargetPropertyNumber
    {
      get
      {
        return m_TargetPropertyNumber;
      }
      set
      {
        m_TargetPropertyNumber = value;
      }
    }

    private string m_OffText;
    public string OffText
    {
      get
      {
        return m_OffText;
      }
      set
      {
        m_OffText = value;
      }
    }

    private bool m_FlashWhenOn;
    public bool FlashWhenOn
    {
      get
      {
        return m_FlashWhenOn;
      }
      set
      {
        m_FlashWhenOn = value;
      }
    }

    private bool m_FlashWhenOff;
    public bool FlashWhenOff
    {
      get
      {
        return m_FlashWhenOff;
      }
      set
      {
        m_FlashWhenOff = value;
      }
    }

    /// <summary>
    /// Backs TextColor, the normal text color. It is kept apart from the control's ForeColor so
    /// that flashing can restore it.
    /// </summary>
    private Color m_ForeColor;

    private Color m_FlashColor;
    public Color FlashColor
    {
      get
      {
        return m_FlashColor;
      }
      set
      {
        m_FlashColor = value;
      }
    }

    public Color TextColor
    {
      get
      {
        return m_ForeColor;
      }
      set
      {
        m_ForeColor = value;
      }
    }

    private int m_SignalValue;
    /// <summary>
    /// Any value above zero shows OnText and marks the state on; zero or below shows OffText. With
    /// the defaults, 1 gives ON, and 0 or -1 gives OFF.
    /// </summary>
    public int SignalValue
    {
      get
      {
        return m_SignalValue;
      }
      set
      {
        m_SignalValue = value;

        if(m_SignalValue > 0)
        {
          Text = OnText;
          m_SignalState = true;
        }
        else
        {
          Text = OffText;
          m_SignalState = false;
        }
      }
    }
    private bool m_FlashState;
    public bool FlashState
    {
      get
      {
        return m_FlashState;
      }
      set
      {
        m_FlashState = value;
        // Flashing applies only when the flag for the current state is set. Each FlashState change
        // then shows FlashColor for true and TextColor for false; otherwise the text stays
        // TextColor.
        if((m_SignalState && m_FlashWhenOn) || (!m_SignalState && m_FlashWhenOff))
        {
          if(m_FlashState)
            this.ForeColor = FlashColor;
          else
            this.ForeColor = TextColor;
        }
        else
          this.ForeColor = TextColor;
      }
    }
    protected bool m_SignalState;

    /// <summary>
    /// Defaults are 75 by 25, black text on white, a red flash color, ON and OFF texts, and no
    /// flashing.
    /// </summary>
    public Touch_SignalLabel()
    {
      this.Size = new System.Drawing.Size(75, 25);// Width 75, Height 25);
      this.ForeColor = Color.Black;
      this.BackColor = Color.White;
      this.ForeColor = Color.Black;
      TextColor = Color.Black;
      FlashColor = Color.Red;
      this.Text = "Show Signal";
      m_OnText = "ON";
      m_OffText = "OFF";
      TextAlign = ContentAlignment.TopLeft;
      m_FlashWhenOn = false;
      m_FlashWhenOff = false;
      TargetPropertyNumber = 0;
    }
    
    /// <summary>
    /// Builds a new label from toCopy, not from this instance, taking its placement, font, colors,
    /// texts, flash flags, signal source and target property number.
    /// </summary>
    public Touch_SignalLabel MakeCopy(Touch_SignalLabel toCopy)
    {
      Touch_SignalLabel ret = new Touch_SignalLabel();
      ret.Location = toCopy.Location;
      ret.Size = toCopy.Size;
      ret.Font = toCopy.Font;
      ret.ForeColor = toCopy.ForeColor;
      ret.BackColor = toCopy.BackColor;
      ret.Text = toCopy.Text;
      ret.SignalSource = toCopy.SignalSource;
      ret.OnText = toCopy.OnText;
      ret.OffText = toCopy.OffText;
      ret.FlashWhenOn = toCopy.FlashWhenOn;
      ret.FlashWhenOff = toCopy.FlashWhenOff;
      ret.TextColor = toCopy.TextColor;
      ret.FlashColor = toCopy.FlashColor;
      ret.TargetPropertyNumber = toCopy.TargetPropertyNumber;
      return ret;
    }

    /// <summary>
    /// Starts the label in the off state. Text is set to TextOff and the signal state is cleared,
    /// so flashing follows FlashOff until a SignalValue arrives.
    /// </summary>
    public void SetConfig(string TextOn, string TextOff, Font font, bool FlashOn, bool FlashOff, Color TxtCol, Color FlashCol, Color BackCol)
    {
      ForeColor = TxtCol;
      BackColor = BackCol;
      Text = TextOff;
      Font = font;
      OnText = TextOn;
      OffText = TextOff;
      FlashWhenOn = FlashOn;
      FlashWhenOff = FlashOff;
      TextColor = TxtCol;
      FlashColor = FlashCol;
      TargetPropertyNumber = TargetPropertyNumber;
      m_SignalState = false;
    }

    /// <summary>
    /// Applies one setting given as key ToParse[0] and value ToParse[1] and returns this. An empty
    /// array returns null, and an unknown key changes nothing.
    /// </summary>
    public Touch_SignalLabel ParseConfig(string[] ToParse, Color bgCol)
    {

      if(ToParse.Length >= 1)
      {
        string[] ParseWH;
        string[] ParceXY;
        switch(ToParse[0])
        {
          case cs_Position:
            // Expects x,y; for example, 10,20 puts Left at 10 and Top at 20. A bad number leaves
            // the remaining coordinate unchanged.
            ParceXY = ToParse[1].Split(',');
            try
            {
              this.Left = Convert.ToInt32(ParceXY[0]);
              this.Top = Convert.ToInt32(ParceXY[1]);
            }
            catch
            {
            }
            break;
          case cs_Size:
            ParseWH = ToParse[1].Split(',');
            try
            {
              this.Width = Convert.ToInt32(ParseWH[0]);
              this.Height = Convert.ToInt32(ParseWH[1]);
            }
            catch
            {
            }
            break;
          case cs_Font:
            // A string StringToFont cannot read gives Tahoma 8 Regular.
            this.Font = myFontIO.StringToFont(ToParse[1]);
            break;
          case cs_ForeColor:
            try
            {
              // Sets both TextColor and ForeColor so the normal color survives later flashing. An
              // unreadable value falls back to black.
              TextColor = this.ForeColor = Color.FromArgb(Convert.ToInt32(ToParse[1]));
            }
            catch
            {
              TextColor = this.ForeColor = Color.Black;
            }
            break;
          case cs_BackColor:
            try
            {
              this.BackColor = Color.FromArgb(Convert.ToInt32(ToParse[1]));
              // Either the literal value shown or a color equal to the page background bgCol is
              // stored as Transparent. An unreadable value also becomes Transparent.
              if((ToParse[1] == "16777215") || (this.BackColor == bgCol))
                this.BackColor = Color.Transparent;
            }
            catch
            {
              this.BackColor = Color.Transparent;
            }
            break;
          case cs_FlashColor:
            try
            {
              FlashColor = Color.FromArgb(Convert.ToInt32(ToParse[1]));
            }
            catch
            {
              // Falls back to red, the same as the constructor default.
              FlashColor = Color.Red;
            }
            break;
          case cs_OnText:
            OnText = ToParse[1];
            break;
          case cs_OffText:
            OffText = ToParse[1];
            break;
          case cs_FlashOn:
            // Only the exact text True, as bool.ToString writes it, enables flashing.
            FlashWhenOn = ToParse[1] == "True";
            break;
          case cs_StatusType:
            TargetPropertyNumber = Convert.ToInt32(ToParse[1]);
            break;
          case cs_FunctionType:
            SetFxType = Convert.ToString(ToParse[1]);
            break;
          case cs_FlashOff:
            FlashWhenOff = ToParse[1] == "True";
            break;
          case cs_SourceSignal:
            SignalSource = ToParse[1];
            break;
          default:
            break;
        }
        return this;
      }
      else
        return null;
    }

  }
