using System;
using System.Windows.Forms;
using System.Drawing;

namespace Touch_DLL.Touch_Objects.Utilities
{
public class TouchUtils
{

	/// <summary>
	/// Scales the image to fit the control while keeping its aspect ratio, using the longer side to
	/// pick the scale.
	/// </summary>
	public Image ResizeBitmap(Image OrgImage, int CtrlHeight, int CtrlWidth)
	{
		try
		{
			int HeightOrg = OrgImage.Height;
			int WidthOrg = OrgImage.Width;
			int H = CtrlHeight;
			int W = CtrlWidth;
			float ratio = 0;
			float ratioH = 0;
			// Landscape images take the control width, for example 400x200 into width 100 gives
			// ratio 0.25 and height 50; square or portrait images take the control height instead.
			if ((WidthOrg > HeightOrg))
			{
				ratio = (float)W / (float)WidthOrg;
				H = Convert.ToInt32(HeightOrg * ratio);
			}
			else
			{
				ratioH = (float)H / (float)HeightOrg;
				W = Convert.ToInt32(WidthOrg * ratioH);
			}
			Size size = new Size(W, H);
			Image image = new Bitmap(OrgImage, size);
			return image;
		}
		catch
		{
			// Any failure, such as a null image or a zero-sized source, returns null instead of
			// throwing.
			return null;
		}
	}
	/// <summary>   Converts a font represented as a string to  a Font object.</summary>
	/// <remarks>   Reversal of the FontToString method.  This assumed that the string passed is in
	///             a format that can be parsed and posses the  name, size, and style
	///             attributes.</remarks>
	/// <param name="FontSting">    The font string.</param>
	/// <returns>   A  Font object initialized with the passed string attributes.</returns>

	public Font StringToFont(string FontSting)
	{
		float FontSize = 8;
		try
		{
			string[] FontVector = FontSting.Split(';');
			string FontName = FontVector[0];
			FontSize = 8;
			try
			{
				// Only the whole part of the size is kept, so "9.75" or "9,75" both give 9,
				// whichever decimal separator the culture wrote.
				string[] FontSizeVector = FontVector[1].Split('.', ',');
				if(FontSizeVector.Length > 1)
					FontSize = (float)Convert.ToDecimal(FontSizeVector[0]);
				else
					FontSize = (float)Convert.ToDecimal(FontVector[1]);
			}
			catch
			{
				// A missing or unreadable size falls back to 8 but still keeps the parsed name and
				// style.
				FontSize = 8;
			}
			string StyleName = FontVector[2];
			FontStyle style = FontStyle.Regular;
			switch(FontVector[2])
			{
				case "Bold":
				  style = FontStyle.Bold;
				  break;
				case "Italic":
				  style = FontStyle.Italic;
				  break;
				case "Regular":
				  style = FontStyle.Regular;
				  break;
				case "Strikeout":
				  style = FontStyle.Strikeout;
				  break;
				case "Underline":
				  style = FontStyle.Underline;
				  break;
				// Combined styles such as "Bold, Italic" match no case and load as Regular.
				default:
				  style = FontStyle.Regular;
				  break;
			}
			Font ret = new Font(FontName, FontSize, style);

			return ret;
		}
		catch
		{
			// Any other failure, such as fewer than three fields or a null string, gives Tahoma 8
			// Regular.
			Font ret = new Font("Tahoma", 8, FontStyle.Regular);

			return ret;
		}
	}
	/// <summary>   Converts a passed font to a string.</summary>
	/// <remarks>   Converts a passed Font object to a string used to contain the font name, size,
	///             and style used to recreate the Font object with the StingToFont method.</remarks>
	/// <param name="FontToString"> The font to string.</param>
	/// <returns>   A semicolon delimited string containing the Font objects Name,Size and Style.</returns>

	public string FontToString(Font FontToString)
	{
		string workingSize = "";
		// The size is cut to its whole part, so 8.25 is saved as "8" and does not round-trip
		// exactly.
		string[] FontSizeVector = FontToString.Size.ToString().Split('.', ',');
		if(FontSizeVector.Length > 1)
			workingSize = FontSizeVector[0];
		else
			workingSize = FontToString.Size.ToString();
		return FontToString.FontFamily.Name + ";" + workingSize + ";" + FontToString.Style.ToString();
	}

	public string getTouchObjectType(object obj)
	{
		if(obj != null)
		{
			string ret = obj.GetType().ToString();
			string org = ret;
			// Returns the second dot-separated part of the full type name, for example "B" from
			// "A.B.C"; a type name with no dot is returned whole, and null gives an empty string.
			string[] tmp = org.Split('.');
			if(tmp.Length > 1)
				return tmp[1];
			else
				return ret;
		}
		else
			return "";
	}
}
}
