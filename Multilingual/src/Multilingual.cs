/*
 * Loads a language's text file from an embedded resource into a hashtable and looks strings up by
 * key. Each assignment to Language clears and reloads the table, so the parameterless constructor
 * leaves it empty.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections;

namespace Multilingual
{
	/// <summary>
	/// Liest eine Sprachdatei aus einem embedded Ressourcen und erstellt
	/// eine HashTable mit den Werten der Textdatei
	/// </summary>
	public class Multilingual
	{
		private enmLanguage _language=enmLanguage.german;
		private Hashtable languageStrings=new Hashtable();

		public enmLanguage Language 
		{
			set 
			{
				_language=value;
				ReadResource();
			}

			get 
			{
				return _language;
			}
		}

		public Multilingual()
		{
		}

		public Multilingual(enmLanguage language)
		{
			Language=language;
		}


		public string GetLanguageString(string id)  
		{
			try
			{
				// A missing key yields null, whose ToString throws, so the catch returns an empty
				// string.
				return languageStrings[id].ToString();
			}
			catch
			{
				return string.Empty;
			}
			
		}

		private void ReadResource() 
		{
			StreamReader txtReader=null;

			languageStrings.Clear();
			
			if (Language==enmLanguage.german)
			{
				txtReader=new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Multilingual.language.ger.txt"),System.Text.Encoding.Default);
			}
			else if (Language==enmLanguage.english)
			{
				txtReader=new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Multilingual.language.eng.txt"),System.Text.Encoding.Default);
			}

			while (txtReader.Peek()>-1) 
			{
				string line=txtReader.ReadLine();
				// Lines starting with # are skipped as comments.
				if (!line.StartsWith("#"))
				{
					string[] splits;
					splits=line.Split(new char[] {'~'});
					// "greet~Hallo" stores key "greet" with value "Hallo". Any text after a second
					// ~ is dropped, and a duplicate key makes Add throw.
					languageStrings.Add(splits[0],splits[1]);
				}
				
			}
			txtReader.Close();
		
		}
	
	}

	public enum enmLanguage 
	{
		german,
		english
	
	}
}
