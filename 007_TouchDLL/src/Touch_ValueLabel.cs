/*
 * A label on a touch page that shows a signal value converted into a physical reading with its
 * unit. SignalSource names where the value comes from, and RangeMin, RangeMax, ScaleFactor and
 * MeasuringUnit describe the conversion. Setting SignalValue recomputes Text at once, using either
 * a linear scale or one of two logarithmic scales. ParseConfig and GetConfigString read and write
 * these settings as key=value lines, using the page back color to keep transparency across a save
 * and reload.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using Touch_DLL.Touch_Objects.Utilities;

public class Touch_ValueLabel : Label
{
    private Touch_DLL.Touch_Objects.Utilities.TouchUtils myFontIO = new Touch_DLL.Touch_Objects.Utilities.TouchUtils();

    private string m_SignalSource; //source where value comes from ...... "none", "CAN", "LIN"
    private int m_RangeMin;		//Min value for signal (for converting ....)
    private int m_RangeMax;		//Max value for signal (for converting ....)
    private int m_Scalefactor;	//Values 0 = normalization 
                                // 2 = logarithmic 2 (20*x)
                                // 3 = logarithmic 3 (10*x)
    private string m_MeasuringUnit; //m/sec, deg C, ....
    private int m_SignalValue;	//current signal value ....

    public Touch_ValueLabel()
    {
        Size = new Size(75, 25);
        ForeColor = Color.Black;
        BackColor = Color.White;
        Text = "Show Value";
        TextAlign = ContentAlignment.TopLeft;

        m_SignalSource = "";
        m_RangeMin = 0;
        m_RangeMax = 100;
        m_Scalefactor = 0;
        m_MeasuringUnit = "?";
        m_SignalValue = 0;
    }

    #region config reading
    private const string Eq = "=";
    private const string CrLf = "\r\n";
    private const string cs_ObjectType = "ObjectType";
    private const string cs_Position = "Position";
    private const string cs_Size = "Size";
    private const string cs_SignalSource = "SourceSignal";
    private const string cs_SignalData = "SignalData";
    private const string cs_Font = "Font";
    private const string cs_ForeColor = "ForeColor";
    private const string cs_BackColor = "BackColor";

    /// <summary>
    /// UseBackCol receives the page's no-background-image flag and Col its decimal back color. When
    /// both apply and the label is Transparent, the page color is written in its place, and
    /// ParseConfig turns that color back into Transparent.
    /// </summary>
    public string GetConfigString(Touch_ValueLabel tmp, bool UseBackCol, string Col)
    {
        string tmpcfg = "";
        tmpcfg += cs_ObjectType + Eq + tmp.GetType().ToString() + CrLf;

        tmpcfg += cs_Position + Eq + tmp.Left + "," + tmp.Top + CrLf;
        tmpcfg += cs_Size + Eq + tmp.Width + "," + tmp.Height + CrLf;
        tmpcfg += cs_Font + Eq + myFontIO.FontToString(tmp.Font) + CrLf;
        tmpcfg += cs_ForeColor + Eq + tmp.ForeColor.ToArgb() + CrLf;
        if ((UseBackCol) && (tmp.BackColor.Equals(Color.Transparent)))
        {
            //Transparent is not hexable .... so copy color from Background!
            tmpcfg += cs_BackColor + Eq + Col + CrLf;
        }
        else
        {
            tmpcfg += cs_BackColor + Eq + tmp.BackColor.ToArgb() + CrLf;
        }

        tmpcfg += cs_SignalSource + Eq + tmp.SignalSource + CrLf;
        // SignalData packs four values as min,max,scale,unit, for example '0,100,0,deg C'.
        tmpcfg += cs_SignalData + Eq + tmp.RangeMin + "," + tmp.RangeMax + "," + tmp.ScaleFactor + "," + tmp.m_MeasuringUnit + CrLf;

        return tmpcfg;
    }

    /// <summary>
    /// ToParse is the property line already split on double quote, equals sign and backslash, and
    /// bgCol is the page's back color. The method returns this; unknown keys change nothing.
    /// </summary>
    public Touch_ValueLabel ParseConfig(string[] ToParse, Color bgCol)
    {
        if (ToParse.Length >= 1)
        {
            switch (ToParse[0])
            {
                case cs_Position:
                    string[] pos = ToParse[1].Split(new char[] { ',' });
                    try
                    {
                        Left = Convert.ToInt32(pos[0]);
                        Top = Convert.ToInt32(pos[1]);
                    }
                    catch { }
                    break;

                case cs_Size:
                    string[] size = ToParse[1].Split(new char[] { ',' });
                    try
                    {
                        Width = Convert.ToInt32(size[0]);
                        Height = Convert.ToInt32(size[1]);
                    }
                    catch { }
                    break;

                case cs_Font:
                    Font = myFontIO.StringToFont(ToParse[1]);
                    break;

                case cs_ForeColor:
                    try
                    {
                        ForeColor = Color.FromArgb(Convert.ToInt32(ToParse[1]));
                    }
                    catch
                    {
                        ForeColor = Color.Black;
                    }
                    break;

                case cs_BackColor:
                    try
                    {
                        BackColor = Color.FromArgb(Convert.ToInt32(ToParse[1]));
                        // The label becomes transparent for 16777215, which is
                        // Color.Transparent.ToArgb(), or for any color equal to the page color. An
                        // unparsable value also gives Transparent.
                        if ((ToParse[1] == "16777215") || (BackColor == bgCol))
                        {
                            BackColor = Color.Transparent;
                        }
                    }
                    catch
                    {
                        BackColor = Color.Transparent;
                    }
                    break;

                case cs_SignalData:
                    try
                    {
                        // Values are assigned in order, so a short list like '0,100' sets the
                        // range and then stops at the missing scale factor, keeping the old scale
                        // and unit. A unit containing a comma keeps only its first part.
                        string[] tmp = ToParse[1].Split(new char[] { ',' });
                        RangeMin = Convert.ToInt32(tmp[0]);
                        RangeMax = Convert.ToInt32(tmp[1]);
                        ScaleFactor = Convert.ToInt32(tmp[2]);
                        MeasuringUnit = tmp[3];
                    }
                    catch { }
                    break;

                case cs_SignalSource:
                    SignalSource = ToParse[1];
                    break;
            }

            return this;
        }

        return null;
    }
    #endregion

    #region Properties
    public string SignalSource
    {
        get { return m_SignalSource; }
        set { m_SignalSource = value; }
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
    public int ScaleFactor
    {
        get { return m_Scalefactor; }
        set { m_Scalefactor = value; }
    }
    public string MeasuringUnit
    {
        get { return m_MeasuringUnit; }
        set { m_MeasuringUnit = value; }
    }
    /// <summary>
    /// The value is stored even when out of range, but only 0 to 255 is converted; anything else
    /// shows '###.#'. Text is built from the current range, scale and unit, so those must be set
    /// before the value.
    /// </summary>
    public int SignalValue
    {
        get { return m_SignalValue; }
        set 
        { 
            m_SignalValue = value;
          
            if ((m_SignalValue >= 0) & (m_SignalValue <= 255))
            {
                switch (m_Scalefactor)
                {
                    case 0:
                        // Linear: with range 0..100, value 51 gives 51*100/255 = 20, shown as
                        // '20.0 unit'. Value 0 maps to RangeMin and 255 to RangeMax.
                        double tmp0 = ((double)m_SignalValue) * ((m_RangeMax - m_RangeMin)) / ((double)255) + m_RangeMin;
                        Text = tmp0.ToString("0.0") + " " + m_MeasuringUnit;
                        break;
                    case 2: //20*log10(scaleDownVal)
                        if (m_RangeMin != 1)
                        {
                            // Spans two decades upward from RangeMin and ignores RangeMax: with
                            // RangeMin 10, value 0 shows 10 and value 255 shows 1000.
                            double factor = ((double)2) * m_SignalValue / ((double)255);
                            double tmp = System.Math.Pow(10, factor) * ((double)m_RangeMin);
                            Text = tmp.ToString("0") + " " + m_MeasuringUnit;
                        }
                        else
                        {
                            //special processing for 20*log10() range
                            double factor = ((double)3) * (((double)m_SignalValue) + 1) / ((double)128);
                            // With RangeMin 1 the scale instead uses 0.1*10^(3*(v+1)/128): value
                            // 127 gives 10^3*0.1 = 100, and value 255 gives 10^6*0.1 = 100000.
                            double tmp = System.Math.Pow(10, factor) * 0.1;
                            Text = tmp.ToString("0") + " " + m_MeasuringUnit;
                        }
                        break;
                    case 3: //10*log10(scaleDownVal)
                        {
                        // Spans three decades from RangeMin, so value 255 shows 1000 times
                        // RangeMin. Like scale 2, the result is rounded to a whole number.
                        double factor = ((double)3) * ((double)m_SignalValue) / ((double)255);
                        double tmp = System.Math.Pow(10, factor) * ((double)m_RangeMin);
                        Text = tmp.ToString("0") + " " + m_MeasuringUnit;
                        }
                        break;
                    default:
                        // Any scale factor other than 0, 2 or 3 shows the placeholder text.
                        Text = "###.#";
                        break;
                }
            }
            else
            {
                Text = "###.#";
            }
        }
    }
    #endregion


    #region MakeCopy
    /// <summary>
    /// Copies position, appearance, text and the conversion settings. SignalValue starts at 0 in
    /// the copy, and Text is copied as shown rather than recomputed.
    /// </summary>
    public Touch_ValueLabel MakeCopy(Touch_ValueLabel toCopy)
    {
        Touch_ValueLabel tmp = new Touch_ValueLabel();
        tmp.Location = toCopy.Location;
        tmp.Size = toCopy.Size;
        tmp.Font = toCopy.Font;
        tmp.ForeColor = toCopy.ForeColor;
        tmp.BackColor = toCopy.BackColor;
        tmp.Text = toCopy.Text;

        tmp.SignalSource = toCopy.SignalSource;
        tmp.RangeMin = toCopy.RangeMin;
        tmp.RangeMax = toCopy.RangeMax;
        tmp.ScaleFactor = toCopy.ScaleFactor;
        tmp.MeasuringUnit = toCopy.MeasuringUnit;

        return tmp;
    }
    #endregion


    #region Set Config
    public void SetConfig(Font font, Color ForeCol, Color BackCol, string Ssource,
        int Rmin, int Rmax, int Sfac, string unit)
    {
        ForeColor = ForeCol;
        BackColor = BackCol;

        // Text shows a dash with the unit until a value arrives. m_SignalValue is reset through
        // the field, so the text is not recomputed here.
        Text = "- " + unit;
        Font = font;
        SignalSource = Ssource;
        RangeMin = Rmin;
        RangeMax = Rmax;
        ScaleFactor = Sfac;
        MeasuringUnit = unit;

        m_SignalValue = 0;
    }
    #endregion
}
