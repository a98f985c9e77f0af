/*
 * A picture-box control for a touch page whose image comes from a file named in the configuration.
 * It starts with a placeholder read from an embedded resource of the executing assembly.
 * xSetConfig and ParseConfig swap in a file image, or fall back to that placeholder when the file
 * is missing. GetConfigString writes position, size and path in the key=value form ParseConfig
 * reads, and MakeCopy builds a fresh control with the same path, bounds and image.
 */
using System;

using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Reflection;
using Common;

public class Touch_Image : PictureBox
{
    /// <summary>
    /// The assembly and stream are kept as fields and reloaded every time the placeholder is
    /// needed.
    /// </summary>
    Assembly myAssembly;
    Stream myStream;
    #region own definitions
    /// <summary>
    /// The path exactly as configured, possibly relative. GetConfigString writes this value back,
    /// not the resolved path used to load the file.
    /// </summary>
    private string m_ImagePath;

    public string ImagePath
    {
        get { return m_ImagePath; }
        set { m_ImagePath = value; }
    }
    #endregion

    private string csNoImage = "Touch_DLL.Resources.NoPicture.bmp";
    public Touch_Image()
    {
        Left = 50;
        Top = 50;
        Size = new Size(50, 50);
        SizeMode = PictureBoxSizeMode.StretchImage;

        m_ImagePath = "";

        // If the resource cannot be read, the exception is swallowed and the control starts with
        // no image.
        try
        {
            myAssembly = Assembly.GetExecutingAssembly();
            myStream = myAssembly.GetManifestResourceStream(csNoImage);
            Image = Image.FromStream(myStream);
        }
        catch (Exception)
        {
        }
    }

    #region config reading
    private const string Eq = "=";
    private const string CrLf = "\r\n";
    private const string cs_ObjectType = "ObjectType";
    private const string cs_Position = "Position";
    private const string cs_Size = "Size";
    private const string cs_ImagePath = "ImagePath";

  

    
    public string GetConfigString(Touch_Image tmp)
    {
        string tmpcfg = "";

        tmpcfg += cs_ObjectType + Eq + tmp.GetType().ToString() + CrLf;

        tmpcfg += cs_Position + Eq + tmp.Left + "," + tmp.Top + CrLf;
        tmpcfg += cs_Size + Eq + tmp.Width + "," + tmp.Height + CrLf;
        tmpcfg += cs_ImagePath + Eq + tmp.ImagePath + CrLf;


        return tmpcfg;
    }

    public Touch_Image MakeCopy(Touch_Image ToCopy)
    {
        Touch_Image tmp = new Touch_Image();
        tmp.ImagePath = ToCopy.ImagePath;
        tmp.Location = ToCopy.Location;
        tmp.Size = ToCopy.Size;
        tmp.Image = ToCopy.Image;
        return tmp;
    }

    /// <summary>
    /// Returns true and keeps the given path only when the file exists. Otherwise it shows the
    /// placeholder, clears the path so GetConfigString writes an empty ImagePath, and returns
    /// false; if the placeholder also fails, Image becomes null.
    /// </summary>
    public bool xSetConfig(string PathToImage)
    {
        if (File.Exists(PathToImage))
        {
            Image = Utils.GetImageFromFile(PathToImage);
            m_ImagePath = PathToImage;

            return true;
        }
        else
        {
            try
            {
                myAssembly = Assembly.GetExecutingAssembly();
                myStream = myAssembly.GetManifestResourceStream(csNoImage);
                Image = Image.FromStream(myStream);
                m_ImagePath = "";
                return false;
            }
            catch (Exception)
            {
                Image = null;
                m_ImagePath = "";
                return false;
            }
        }
    }

    /// <summary>
    /// Called for each property line of an image block with the whole line, plus the folder that
    /// relative paths are resolved against. It returns this so the page keeps the same instance.
    /// </summary>
    public Touch_Image ParseConfig(string ConfigLine, string ImageFolder)
    {
        string[] tmp = ConfigLine.Split(new Char[] { '"', '=' , '\\' });
        if (tmp.Length >= 1)
        {
            switch (tmp[0])
            {
                case cs_Position:
                    // 'Position=10,20' gives Left 10 and Top 20. A bad value leaves the old
                    // coordinates, although Left is already changed when only the second number
                    // fails.
                    string[] pos = tmp[1].Split(new char[] { ',' });
                    try
                    {
                        Left = Convert.ToInt32(pos[0]);
                        Top = Convert.ToInt32(pos[1]);
                    }
                    catch { }
                    break;

                case cs_Size:
                    string[] size = tmp[1].Split(new char[] { ',' });
                    try
                    {
                        Width = Convert.ToInt32(size[0]);
                        Height = Convert.ToInt32(size[1]);
                    }
                    catch { }
                    break;

                case cs_ImagePath:
                    // Split on '=' only so backslashes in the path survive; a path that itself
                    // contains '=' is cut at it.
                    string[] tmpimagepath = ConfigLine.Split(new char[] { '=' });
                    ImagePath = tmpimagepath[1];
                    // Rooted paths are used as they are; otherwise 'btn.bmp' with folder 'C:\img'
                    // becomes 'C:\img\btn.bmp'.
                    string imagepath = Path.IsPathRooted(tmpimagepath[1]) ? tmpimagepath[1] : ImageFolder + "\\" + tmpimagepath[1];
                    if (File.Exists(imagepath))
                    {
                        Image = Utils.GetImageFromFile(imagepath);
                    }
                    else
                    {
                        try
                        {
                            myAssembly = Assembly.GetExecutingAssembly();
                            myStream = myAssembly.GetManifestResourceStream(csNoImage);
                            Image = Image.FromStream(myStream);
                        }
                        catch (Exception)
                        {
                            // With neither the file nor the placeholder available, the light blue
                            // back color marks the empty box.
                            BackColor = Color.LightBlue;
                        }
                    }
                    break;
            }
            return this;
        }
        
        return null;
    }
    #endregion
}
