/*
 * A PictureBox that shows one of two images depending on an integer signal value and saves its
 * layout, image file names and signal names as Key=Value lines. SetConfig, or ParseConfig called
 * once per saved line, loads the on and off images into two holder PictureBoxes and falls back to
 * embedded placeholder bitmaps. Setting SignalValue then copies the matching holder's image into
 * the visible control. GetConfigString writes only file names, which ParseConfig later joins with
 * an image folder.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

public class Touch_SignalImage : PictureBox
{
	#region private_members

	// Do not localize this strings
	private const string Eq						= "=";
	private const string CrLf					= "\r\n";
	private const string cs_ObjectType			= "ObjectType";
	private const string cs_Position			= "Position";
	private const string cs_Size				= "Size";
	private const string cs_SourceSignal		= "SourceSignal";
	private const string cs_SignalTarget		= "TargetSignal";
	private const string cs_ImageOn				= "ImageOn";
	private const string cs_ImageOff			= "ImageOff";

	/// <summary>
	/// Reused by every placeholder load; each load replaces myStream with a new resource stream.
	/// </summary>
	Assembly myAssembly;
	Stream myStream;

	private string			m_ImageOn;
	private string			m_ImageOff;

	private string			m_SignalSource;
	private string			m_SignalTarget;

	/// <summary>
	/// Holders for the two images; only their Image is copied into this control.
	/// </summary>
	private PictureBox		m_PictureOn;
	private PictureBox		m_PictureOff;

	private int				m_SignalValue;

	private string Resource_NoOffPicture = "Touch_DLL.Resources.NoPicture.bmp";
	private string Resource_NoOnPicture = "Touch_DLL.Resources.NoPictureBack.bmp";
	#endregion

	#region configfile_handling

	/// <summary>
	/// Handles one raw line such as Position=10,20. Splitting on quote, equals sign and backslash
	/// makes values[1] the text between the key and the next such character, so signal names stop
	/// at the first backslash or quote. Unknown keys are ignored and this is returned.
	/// </summary>
	public Touch_SignalImage ParseConfig(String ConfigLine, String  ImageFolder)
	{	String[]	values;
		String[]	parsedString;
		String[] parsedStringslash;
		String[] parsedStringslash2;
		String	ImageFullPathOn;
		String	ImageFullPathOff;
		values = ConfigLine.Split('"', '=', '\\');

		if (values.Length >= 1)
		{
			switch (values[0])
			{
				case cs_Position:
					parsedString = values[1].Split(',');
					try
					{	this.Left	= Convert.ToInt32(parsedString[0]);
						this.Top	= Convert.ToInt32(parsedString[1]);
					}
					catch	
					{}
					break;

				case cs_Size:
					parsedString = values[1].Split(',');
					try
					{	this.Width	= Convert.ToInt32(parsedString[0]);
						this.Height = Convert.ToInt32(parsedString[1]);
					}
					catch	
					{}
					break;

				case cs_ImageOn:	
					// Re-split on '=' only so a full path survives, then keep its last backslash
					// segment: ImageOn=C:\pics\lamp.bmp gives lamp.bmp, looked up as
					// ImageFolder\lamp.bmp.
					parsedString = ConfigLine.Split('=');
					parsedStringslash = null;
					if (parsedString[1] != null)
					{
						if (parsedString[1].Split('\\').Length >1)
						{
							parsedStringslash = parsedString[1].Split('\\');
							parsedString[1] = parsedStringslash[parsedStringslash.Length -1];
						}
					}
					// The name is kept even when the file is missing, so GetConfigString writes it
					// back unchanged.
					ImageOn = parsedString[1];
					ImageFullPathOn = ImageFolder + "\\" + parsedString[1];
					if (File.Exists(ImageFullPathOn))
					{
							PictureOn.Image	= Common.Utils.GetImageFromFile(ImageFullPathOn);
					}
					else
					{
						// File not found: use the embedded placeholder, or no image if the
						// resource cannot be read.
						try
						{
							myAssembly = Assembly.GetExecutingAssembly();
							myStream = myAssembly.GetManifestResourceStream(Resource_NoOffPicture);
							PictureOn.Image = Image.FromStream(myStream);
						}
						catch	
						{
							PictureOn.Image	= null;
						}
					}
					break;

				case cs_ImageOff:
					parsedString = ConfigLine.Split('=');
					parsedStringslash2 = null;
					if (parsedString[1] != null)
					{
						
						if (parsedString[1].Split('\\').Length > 1)
						{
							parsedStringslash2 = parsedString[1].Split('\\');
							parsedString[1] = parsedStringslash2[parsedStringslash2.Length -1];
						}
					}
					ImageOff = parsedString[1];
					ImageFullPathOff = ImageFolder + "\\" + parsedString[1];
					if (File.Exists(ImageFullPathOff))
					{
						PictureOff.Image	= Common.Utils.GetImageFromFile(ImageFullPathOff);
					}
					else
					{
						try
						{
							myAssembly = Assembly.GetExecutingAssembly();
							myStream = myAssembly.GetManifestResourceStream(Resource_NoOnPicture);
							PictureOff.Image = Image.FromStream(myStream);
						}
						catch	
						{
							PictureOff.Image	= null;
						}
					}
					break;

				case cs_SourceSignal:
					SignalSource = values[1];
					break;
				
				case cs_SignalTarget:
					SignalTarget = values[1];
					break;
			}
			return this;
		}
		return null;
	}
	#endregion

	#region accessors



	public String ImageOn
	{	get	{	return m_ImageOn;}
		set	{	m_ImageOn = value;}
	}

	public String ImageOff
	{	get	{	return m_ImageOff;}
		set	{	m_ImageOff = value;}
	}

	public String SignalSource
	{	get	{	return m_SignalSource;}
		set	{	m_SignalSource = value;}
	}

	public String SignalTarget
	{	get	{	return m_SignalTarget;}
		set	{	m_SignalTarget = value;}
	}

	public System.Windows.Forms.PictureBox PictureOn
	{	get	{	return m_PictureOn;}
		set	{	m_PictureOn = value;}
	}

	public System.Windows.Forms.PictureBox PictureOff
	{
		get	{	return m_PictureOff;}
		set	{	m_PictureOff = value;}
	}

	/// <summary>
	/// Any non-zero value shows PictureOn's image and zero shows PictureOff's, so load the holders
	/// before setting this; an empty holder blanks the control.
	/// </summary>
	public int SignalValue
	{	get	{	return m_SignalValue;}
		set	
		{
			m_SignalValue = value;
			if (m_SignalValue != 0)
			{	this.Image = PictureOn.Image;}
			else
			{	this.Image = PictureOff.Image;}
		}
	}

	#endregion

	#region construction

	/// <summary>
	/// Starts at 10,10 and 50x50, stretching images, with empty names and the placeholder shown; a
	/// failed resource load is logged, not thrown.
	/// </summary>
	public Touch_SignalImage()
	{	this.Location = new System.Drawing.Point(10, 10);
		this.Size = new System.Drawing.Size(50, 50);
		this.SizeMode = PictureBoxSizeMode.StretchImage;

		m_ImageOn		= "";
		m_ImageOff		= "";
		m_SignalTarget = "";
		m_SignalSource = "";

		m_PictureOn = new PictureBox();
		m_PictureOff = new PictureBox();

		try
		{
			myAssembly = Assembly.GetExecutingAssembly();
			myStream = myAssembly.GetManifestResourceStream(Resource_NoOffPicture);
			this.Image = Image.FromStream(myStream);
		}
		catch	(Exception Ex){Common.AppLogger.GetInstance().LogException(Ex);}
	}

	#endregion

	/// <summary>
	/// The copy shares ToCopy's two holder PictureBox objects and its current Image rather than
	/// getting new ones; SignalValue is not carried over.
	/// </summary>
	public Touch_SignalImage MakeCopy(Touch_SignalImage ToCopy)
	{
		Touch_SignalImage	copy = new Touch_SignalImage();

		copy.ImageOn		= ToCopy.ImageOn;
		copy.ImageOff		= ToCopy.ImageOff;
		copy.SignalSource	= ToCopy.SignalSource;
		copy.SignalTarget	= ToCopy.SignalTarget;
		copy.m_PictureOn	= ToCopy.m_PictureOn;
		copy.m_PictureOff	= ToCopy.m_PictureOff;
		copy.Location		= ToCopy.Location;
		copy.Size			= ToCopy.Size;
		copy.Image			= ToCopy.Image;
		
		return copy;
	}

/// <summary>
/// Paths starting with a backslash are stored as given and nothing is loaded for them. An existing
/// file is loaded and its stored name cut to the last path segment, so only the file name is saved.
/// Returns true only when the off image file exists; the on image does not affect the result.
/// </summary>
public bool SetConfig(String PathToImageOn, String PathToImageOff, String SignalSource, String SignalTarget)
	{
		String[]	parsedString;
String[] parsedStringslash2;
		m_SignalSource	= SignalSource;
		m_SignalTarget	= SignalTarget;

		m_ImageOn	= PathToImageOn;
		m_ImageOff	= PathToImageOff;

		if (!PathToImageOn.StartsWith("\\"))
		{	if (File.Exists(m_ImageOn))
			{
				m_PictureOn.Image = Common.Utils.GetImageFromFile(m_ImageOn);
				parsedString = null;
				if (PathToImageOn != null)
				{
					if(PathToImageOn.Split('\\').Length > 1)
					{
						parsedString = PathToImageOn.Split('\\');
						m_ImageOn = parsedString[parsedString.Length - 1];
					}
				}
				
				
			}
			else
			{
				try
				{
					myAssembly = Assembly.GetExecutingAssembly();
					myStream = myAssembly.GetManifestResourceStream(Resource_NoOnPicture);
					m_PictureOn.Image = Image.FromStream(myStream);
				}
				catch	
				{
				}
			}
		}

		if (!PathToImageOff.StartsWith("\\"))
		{	if (File.Exists(m_ImageOff))
		{
				m_PictureOff.Image = Common.Utils.GetImageFromFile(m_ImageOff);
				// The off image is shown at once, matching a signal value of zero.
				this.Image = PictureOff.Image;
parsedStringslash2 = null;
				if (PathToImageOn != null)
				{
					if(PathToImageOff.Split('\\').Length > 1)
					{
						parsedStringslash2 = PathToImageOff.Split('\\');
						m_ImageOff = parsedStringslash2[parsedStringslash2.Length - 1];
					}
				}
				
				return true;
		}
			else
			{
				try
				{
					myAssembly = Assembly.GetExecutingAssembly();
					myStream = myAssembly.GetManifestResourceStream(Resource_NoOffPicture);
					m_PictureOff.Image = Image.FromStream(myStream);
				}
				catch	
				{
				}
			}
		}

		return false;
	}

#region Configfile_Handling
	/// <summary>
	/// Writes tmp's fields, e.g. Position=10,20 then ImageOn=lamp.bmp; image names are the
	/// shortened forms left by SetConfig or ParseConfig.
	/// </summary>
	public String GetConfigString(Touch_SignalImage tmp)
	{	
		String	config = "";

		config						+= cs_ObjectType + Eq + tmp.GetType().ToString() + CrLf;
		config						+= cs_Position + Eq + tmp.Left.ToString() + "," + tmp.Top.ToString() + CrLf;
		config						+= cs_Size + Eq +  tmp.Width.ToString() + "," + tmp.Height.ToString() + CrLf;

		config						+= cs_ImageOn + Eq +  tmp.m_ImageOn + CrLf;
		config						+= cs_ImageOff + Eq +  tmp.m_ImageOff + CrLf;
		config						+= cs_SourceSignal + Eq +  tmp.SignalSource + CrLf;
		config						+= cs_SignalTarget + Eq +  tmp.SignalTarget + CrLf;
		return config;
	}	
#endregion
}
