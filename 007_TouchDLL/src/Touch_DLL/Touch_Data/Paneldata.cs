/*
 * Holds panel-wide settings: name, pixel size, tabbed-page flag, page count and last page number.
 * They are exposed both as public fields and through matching properties, with a copy method and a
 * layout comparison.
 */
namespace Touch_DLL.Touch_Data
{
public class Paneldata
{
  public string m_PanelName;
  public int m_PanelPixelWith;
  public int m_PanelPixelHeight;
  public bool m_PanelTabbedPages;
  public int m_pageCount;
  /// <summary>
  /// Touch_Module's constructor sets this to -1 so that its first added page gets number 0.
  /// </summary>
  public int m_LastPageNumber;

  public string PanelName
  {
    get
    {
      return m_PanelName;
    }
    set
    {
      m_PanelName = value;
    }
  }

  public int PanelPixelWith
  {
    get
    {
      return m_PanelPixelWith;
    }
    set
    {
      m_PanelPixelWith = value;
    }
  }

  public int PanelPixelHeight
  {
    get
    {
      return m_PanelPixelHeight;
    }
    set
    {
      m_PanelPixelHeight = value;
    }
  }

  public bool PanelTabbedPages
  {
    get
    {
      return m_PanelTabbedPages;
    }
    set
    {
      m_PanelTabbedPages = value;
    }
  }

  public int PanelNoPages
  {
    get
    {
      return m_pageCount;
    }
    set
    {
      m_pageCount = value;
    }
  }

  public int LastPageNumber
  {
    get
    {
      return m_LastPageNumber;
    }
    set
    {
      m_LastPageNumber = value;
    }
  }

  /// <summary>
  /// Copies all six values from ToCopy into a new instance; the object it is called on is not used.
  /// </summary>
  public Paneldata DoCopy(Paneldata ToCopy)
  {
    Paneldata NewData = new Paneldata();
    NewData.LastPageNumber = ToCopy.LastPageNumber;
    NewData.PanelName = ToCopy.PanelName;
    NewData.PanelNoPages = ToCopy.PanelNoPages;
    NewData.PanelPixelHeight = ToCopy.PanelPixelHeight;
    NewData.PanelPixelWith = ToCopy.PanelPixelWith;
    NewData.PanelTabbedPages = ToCopy.PanelTabbedPages;
    return NewData;
  }

  /// <summary>
  /// Returns true when the two differ in height, width or tabbed flag. Name and page counters are
  /// ignored, so a renamed panel alone reports no difference.
  /// </summary>
  public bool DoCompare(Paneldata a, Paneldata b)
  {
    if( (a.PanelPixelHeight != b.PanelPixelHeight) || 
        (a.PanelPixelWith != b.PanelPixelWith) ||
        (a.PanelTabbedPages != b.PanelTabbedPages))
      return true;
    else
      return false;
  }

}
}
