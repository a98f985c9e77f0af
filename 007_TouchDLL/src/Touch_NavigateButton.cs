/*
 * A button on a touch page that stores which page to go to, both by number and by name.
 * ParseConfig receives one property line already split into pieces and sets the matching property.
 * GetConfigString writes every property back as key=value lines. MakeCopy fills a new button from
 * another button, and SetConfig fills this one from explicit values.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using Touch_DLL.Touch_Objects.Utilities;

public class Touch_NavigateButton : Button
{
    private Touch_DLL.Touch_Objects.Utilities.TouchUtils myFontIO = new Touch_DLL.Touch_Objects.Utilities.TouchUtils();
    private int m_NavigateToPage;
    private string m_GotoPageName;

    public int NavigateTo
    {
        get { return m_NavigateToPage; }
        set { m_NavigateToPage = value; }
    }
    public string GotoPageName
    {
        get { return m_GotoPageName; }
        set { m_GotoPageName = value; }
    }


    public Touch_NavigateButton()
    {
        // -1 means no target page; an unparsable TargetPage value also falls back to it.
        m_NavigateToPage = -1;
        m_GotoPageName = "";
        Size = new Size(75, 25);

        ForeColor = Color.Black;
        BackColor = Color.LightGray;
        AutoSize = false;
        TextAlign = ContentAlignment.MiddleCenter;
        Text = "Go Page";
    }

    #region config reading
    private const string Eq = "=";
    private const string CrLf = "\r\n";
    private const string cs_ObjectType = "ObjectType";

    private const string cs_Position = "Position";
    private const string cs_Size = "Size";
    private const string cs_ForeColor = "ForeColor";
    private const string cs_BackColor = "BackColor";
    private const string cs_Font = "Font";
    private const string cs_Text = "Text";
    private const string cs_TargetPage = "TargetPage";
    private const string cs_ToPageName = "TargetPageName";

    
    /// <summary>
    /// Writes the same keys ParseConfig reads. Colors are decimal ToArgb values, and the Font line
    /// comes from the TouchUtils conversion that ParseConfig reverses.
    /// </summary>
    public string GetConfigString(Touch_NavigateButton tmp)
    {
        string tmpcfg = "";
        tmpcfg += cs_ObjectType + Eq + tmp.GetType().ToString() + CrLf;

        tmpcfg += cs_Position + Eq + tmp.Left + "," + tmp.Top + CrLf;
        tmpcfg += cs_Size + Eq + tmp.Width + "," + tmp.Height + CrLf;
        tmpcfg += cs_Font + Eq + myFontIO.FontToString(tmp.Font) + CrLf;
        tmpcfg += cs_ForeColor + Eq + tmp.ForeColor.ToArgb() + CrLf;
        tmpcfg += cs_BackColor + Eq + tmp.BackColor.ToArgb() + CrLf;
        tmpcfg += cs_Text + Eq + tmp.Text + CrLf;
        tmpcfg += cs_TargetPage + Eq + tmp.NavigateTo.ToString() + CrLf;
        tmpcfg += cs_ToPageName + Eq + tmp.GotoPageName + CrLf;

        return tmpcfg;
    }
    #endregion

    #region MakeCopy
    /// <summary>
    /// Copies every property that GetConfigString writes, so the copy saves to the same lines as
    /// the original.
    /// </summary>
    public Touch_NavigateButton MakeCopy(Touch_NavigateButton toCopy)
    {
        Touch_NavigateButton tmp = new Touch_NavigateButton();

        tmp.Location = toCopy.Location;
        tmp.Size = toCopy.Size;
        tmp.Font = toCopy.Font;
        tmp.ForeColor = toCopy.ForeColor;
        tmp.BackColor = toCopy.BackColor;
        tmp.Text = toCopy.Text;
        tmp.NavigateTo = toCopy.NavigateTo;
        tmp.GotoPageName = toCopy.GotoPageName;

        return tmp;
    }
    #endregion

    #region Set Config
    /// <summary>
    /// Sets text, font, colors and the target page number; GotoPageName and the bounds are left
    /// unchanged.
    /// </summary>
    public void SetConfig(string Text, int ToPage, Font font, Color ForCol, Color BackCol)
    {

        ForeColor = ForCol;
        BackColor = BackCol;


        this.Text = Text;
        Font = font;
        NavigateTo = ToPage;
    }
    #endregion

    #region Parse Config
    /// <summary>
    /// ToParse is the line split on double quote, equals sign and backslash, so ToParse[1] holds
    /// the value only up to the first of these: 'Text=A=B' sets Text to 'A'. Lines with no value
    /// and unknown keys change nothing, and every path returns this.
    /// </summary>
    public Touch_NavigateButton ParseConfig(string[] ToParse)
    {
        if (ToParse.Length > 1)
        {
            switch (ToParse[0])
            {
                case cs_Position:
                    // 'Position=10,20' moves the button to (10,20). If a number fails, the early
                    // return is skipped and the bad value is ignored.
                    string[] pos = ToParse[1].Split(new char[] { ',' });
                    try
                    {
                        Left = Convert.ToInt32(pos[0]);
                        Top = Convert.ToInt32(pos[1]);
                        return this;
                    }
                    catch { }
                    break;

                case cs_Size:
                    string[] size = ToParse[1].Split(new char[] { ',' });
                    try
                    {
                        Width = Convert.ToInt32(size[0]);
                        Height = Convert.ToInt32(size[1]);
                        return this;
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
                        // An unparsable fore color falls back to black.
                        ForeColor = Color.Black;
                    }
                    break;

                case cs_BackColor:
                    try
                    {
                        BackColor = Color.FromArgb(Convert.ToInt32(ToParse[1]));
                        // Color.Transparent.ToArgb() is 16777215, so a transparent back color
                        // written by GetConfigString is read back as the named Transparent instead
                        // of an equal unnamed color. Unparsable values give black.
                        if (ToParse[1] == "16777215")
                        {
                            BackColor = Color.Transparent;
                        }
                    }
                    catch
                    {
                        BackColor = Color.Black;
                    }
                    break;

                case cs_Text:
                    Text = ToParse[1];
                    break;

                case cs_TargetPage:
                    try
                    {
                        NavigateTo = Convert.ToInt32(ToParse[1]);
                    }
                    catch { NavigateTo = -1; }
                    break;
                case cs_ToPageName:
                    GotoPageName = ToParse[1];
                    break;
            }

            return this;
        }

        return this;
    }
    #endregion
}
