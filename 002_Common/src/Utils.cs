/*
 * Helpers for WinForms screens: loading an image from a file, choosing a text color from a usage
 * code, and reading list box items as plain strings. The multi-list overload also strips leading
 * code parts, separated by double spaces, before the first part that is not a code.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Common
{
    public class Utils
    {
        private const int UsageNotUsed = 0;
        private const int UsageInUse = 1;

        public static System.Drawing.Image GetImageFromFile(string path)
        {
            System.Drawing.Image img = null;
            // FileMode.Open throws if the path does not exist.
            System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            img = System.Drawing.Image.FromStream(fs);
            fs.Close();
            return img;
        }

        /// <summary>
        /// Any code other than the two constants, such as 2 or -1, yields red.
        /// </summary>
        public static System.Drawing.Color GetForeTextColorByUsage(int usageStatus)
        {
            System.Drawing.Color foreColor = System.Drawing.Color.Black;
            switch (usageStatus)
            {
                case UsageNotUsed: foreColor = System.Drawing.Color.Black;
                    break;
                case UsageInUse: foreColor = System.Drawing.Color.MediumSlateBlue;
                    break;
                default: foreColor = System.Drawing.Color.Red;
                    break;
            }
            return foreColor;
        }

        public static IList<string> GetTextFromList(ListBox lstBox)
        {
            IList<string> toret = new List<string>();
            foreach (object obj in lstBox.Items)
            {
                string text = obj.ToString();
                // Four characters are removed, the marker and the character after it, so "(I)
                // Speed" becomes "Speed"; the (Fx) check runs next, so "(I) (Fx) Rate" yields
                // "Rate".
                if (text.StartsWith("(I)"))
                {
                    text = text.Remove(0, 4);
                }
                if (text.StartsWith("(Fx) "))
                {
                    text = text.Remove(0, 5);
                }
                toret.Add(text);
            }
            return toret;
        }

        public static IList<string> GetTextFromList(params ListBox[] lstBoxes)
        {
            string item = string.Empty;
            IList<string> toret = new List<string>();
            foreach(ListBox lstBox in lstBoxes)
            {
                foreach (object obj in lstBox.Items)
                {
                    string fullText = obj.ToString();
                    string text = obj.ToString();
                    //Splitted the text in parts to strip extra data
                    string[] parts = text.Split(new string[] { "  "}, StringSplitOptions.RemoveEmptyEntries);
                    //for each part of the text
                    for(int p = 0; p < parts.Length; p++)
                    {  
                        // Matches a leading t, / or p followed by three digits.
                        Regex regex = new Regex(@"^[t/p][0-9][0-9][0-9]");
                        string textPart = parts[p];
                        //Increased the length of the string to 4 chars
                        while (textPart.Length < 4) textPart = textPart + "0";
                        // Short parts are padded first, so "t12" is tested as "t120" and counts as
                        // a code.
                        Match match =  regex.Match(textPart.ToString());
                        if (!match.Success)
                        {
                            // Removes each earlier part at its first occurrence and trims, so
                            // "t001  p002  Engine temp" loses the first two parts and becomes
                            // "Engine temp".
                            for(int erase = 0; erase < p; erase++)
                            {
                                //Erase the parts that doesn't match
                                fullText = fullText.Remove(fullText.IndexOf(parts[erase]),parts[erase].Length).Trim();
                            }
                            item = fullText;
                            // Only the first non-code part triggers this, so later parts stay in
                            // the item even if they look like codes.
                            break;
                        }
                    }
                    // The same marker stripping as the single-list overload, applied after the
                    // codes are removed.
                    if (item.StartsWith("(I)"))
                    {
                        item = item.Remove(0, 4);
                    }
                    if (item.StartsWith("(Fx) "))
                    {
                        item = item.Remove(0, 5);
                    }
                    toret.Add(item);
                }
            }
            return toret;
        }
    }
}
