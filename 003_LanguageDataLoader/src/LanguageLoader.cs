/*
 * Loads a table of translated strings, whose fields are separated by tabs or semicolons, into one
 * shared instance and looks up text by key for a selected language column. Each line becomes a
 * dictionary entry: the first field is the key and the remaining fields hold one value per
 * language. The "[Language]" and "[LangShort]" rows also fill the language name lists. Callers get
 * the instance from GetInstance(file), call SetLanguage with a short code, then call GetText.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LanguageDataLoader
{
	public class LanguageLoader
	{
		protected string m_errormsg=""; //some variable that stores error log string
		
		private static LanguageLoader LoadedLanguage;
		protected string[] m_containedLanguages;
		protected string[] m_ShortLanguages;
		protected int m_FoundNumberOfLanguages;
		protected int m_SelectedLanguage = 0;
		private Dictionary<string,string[]> m_LanguageData; //Contains all the language data...
		private static object syncLock = new object();
		
		public static LanguageLoader GetInstance()
		{
			// The instance is checked again inside the lock, so two threads that both see null
			// create only one instance.
			if (LoadedLanguage == null) 
                {
                lock (syncLock) 
                    {
                    if (LoadedLanguage == null) 
                        {
                        LoadedLanguage = new LanguageLoader();
                        }
                    }
                }
                return LoadedLanguage;
		}
		
		/// <summary>
		/// The file is read only when this call creates the instance, so later arguments are
		/// ignored. If the parameterless overload ran first, no file is read.
		/// </summary>
		public static LanguageLoader GetInstance(string LanguageFile)
		{
			if (LoadedLanguage == null) 
                {
                lock (syncLock) 
                    {
                    if (LoadedLanguage == null) 
                        {
                        LoadedLanguage = new LanguageLoader();
                        LoadedLanguage.ReadLanguageFile(LanguageFile);
                        }
                    }
                }
                return LoadedLanguage;
		}
		
		
		
		private LanguageLoader() {
			m_LanguageData = new Dictionary<string, string[]>();
			// These ten-slot arrays hold nulls until the "[LangShort]" and "[Language]" rows
			// replace them with arrays sized to those rows.
			m_ShortLanguages = new string[10]; //support no more then 10 languages
			m_containedLanguages = new string[10]; //support no more then 10 languages
		}
		
		public int NoLanguagesFound()
		{
			return m_FoundNumberOfLanguages;
		}
		
		public string[] getLanguages()
		{
			return m_containedLanguages;
		}
		
		public string[] getShortLanguages()
		{
			return m_ShortLanguages;
		}
		
		private bool ReadLanguageFile(string LanguageFile)
		{
			string[] langData;
			
			if (File.Exists(LanguageFile))
			{
				try
				{
					langData = File.ReadAllLines(LanguageFile, Encoding.Default);
					// A file of three or fewer lines adds nothing but still returns true.
					if (langData.Length > 3){
						//Clear any previous dict
						m_LanguageData = new Dictionary<string, string[]>();
						
						for (int i=0; i < langData.Length; i++)
						{
							AddToDict(langData[i]);
						}
					}
					
					langData = null;
					return true;
				} catch 
				{
					m_errormsg = "Error reading: "+LanguageFile;
					return false;
				}
			}else{
				m_errormsg = "File Not Found: "+LanguageFile;
				return false;
			}
		}
		
		public bool SetLanguage(string WantedLanguage)
		{
			if (m_ShortLanguages.Length > 0){
				// The matching index becomes the column that GetText reads. For example,
				// "[LangShort];en;de" gives ["en","de"], so "de" selects column 1.
				for (int i=0; i < m_ShortLanguages.Length; i++)
				{
					if (m_ShortLanguages[i] == WantedLanguage){
						m_SelectedLanguage = i; return true;
					}
				}
				
				return false;
				
			}else{
				return false;
			}
		}
		
		public string GetText(string TextKey, string DefaultText)
		{
			try
			{
				// A missing key or a column past the end of the row throws, and the catch returns
				// DefaultText.
				string RetVal = (m_LanguageData[TextKey])[m_SelectedLanguage];
				if (RetVal != "")
				{
					return RetVal;
				}else{
					return DefaultText;
				}
			} catch
			{
				return DefaultText;
			}
		}
		
		private bool AddToDict(string linetocheck)
		{
			string tocheck = linetocheck;
			// For example, "Greeting;Hi;Hallo" splits to ["Greeting","Hi","Hallo"], which stores
			// the key Greeting with the values ["Hi","Hallo"].
			string[] tmpData = tocheck.Split(new char[] { '\t', ';'});
			if (tmpData.Length > 2){
				//First fetch the Tag
				string tmpTag = tmpData[0];
				//Then Add all lines...
				string[] TempLang = new string[tmpData.Length-1];
				for (int i=0; i < tmpData.Length-1; i++)
				{
					TempLang[i] = tmpData[i+1];
				}
				
				//Make sure we dont add twice...
				if (!m_LanguageData.ContainsKey(tmpTag)){
					m_LanguageData.Add(tmpTag, TempLang);
					
					if (tmpTag == "[Language]"){
						m_containedLanguages = TempLang;
						m_FoundNumberOfLanguages = TempLang.Length;
					}
					
					if (tmpTag == "[LangShort]"){
						m_ShortLanguages = TempLang;
					}
				}
				
				
				return true;
			}else{
				// ReadLanguageFile ignores this false result, so only m_errormsg records the
				// rejected row.
				m_errormsg = tmpData[0] + ": This tag does contain the wanted language !";
				return false;
			}
		}
		
	}
}
