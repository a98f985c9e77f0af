/*
 * Holds the settings of one page (number, name, background color, background image name and the
 * image itself) and can produce an independent copy of them.
 */
namespace Touch_DLL.Touch_Data
{
public class PageData
{
  private int m_PageNumber;
  private string m_PageName;
  private System.Drawing.Color m_BackColor;
  private string m_BackgroundImageName;
  private System.Drawing.Bitmap m_BackGroundImage;

  public int PageNumber
  {
    get 
    {
      return m_PageNumber;
    }
    set
    {
      m_PageNumber = value;
    }
  }

  public string PageName
  {
    get
    {
      return m_PageName;
    }
    set
    {
      m_PageName = value;
    }

  }

  public System.Drawing.Color BackColor
  {
    get
    {
      return m_BackColor;
    }
    set
    {
      m_BackColor = value;
    }
  }

  public string BackImageName
  {
    get
    {
      return m_BackgroundImageName;
    }
    set
    {
      m_BackgroundImageName = value;
    }
  }

  public System.Drawing.Bitmap BackGroundImage
  {
    get
    {
      return m_BackGroundImage;
    }
    set
    {
      m_BackGroundImage = value;
    }
  }
  /// <summary>
  /// Builds the new instance from ToCopy, not from this one. The bitmap is duplicated through the
  /// Bitmap constructor, so the copy can be changed or disposed apart from the source. A null image
  /// stays null.
  /// </summary>
  public PageData DoCopy(PageData ToCopy)
  {
    PageData NewData = new PageData();
    NewData.BackColor = ToCopy.BackColor;
    NewData.BackImageName = ToCopy.BackImageName;
    NewData.PageName = ToCopy.PageName;
    NewData.PageNumber = ToCopy.PageNumber;
    if(ToCopy.BackGroundImage != null)
      NewData.BackGroundImage = new System.Drawing.Bitmap(ToCopy.BackGroundImage);
    else
      NewData.BackGroundImage = null;
    return NewData;
  }
}
}
