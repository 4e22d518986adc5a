/*
 * Loads a flat key-to-text table from an XML file named after a language code and answers lookups
 * from it. One shared instance is created on the first GetInstance call, and setting Language
 * reloads the table from that language's file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using StringResources;

namespace Localization
{
	internal class LanguageResources
	{
		public enum LanguageCode
		{
			EN,
			ZH
		}

		private string _loadedFilePath;

		private LanguageCode _language;

		private Dictionary<string, string> _strings;

		private string _languageDirectory;

		private static LanguageResources _instance;

		public string GetLoadedFilePath()
		{
			return _loadedFilePath;
		}

		private void SetLoadedFilePath(string filePath)
		{
			_loadedFilePath = filePath;
		}

		public LanguageCode Language
		{
			get
			{
				return _language;
			}
			set
			{
				if (value != _language)
				{
					// The file name is the enum name plus a fixed decoded suffix, looked up in the
					// directory saved by the constructor.
					string filePath = Path.Combine(_languageDirectory, value.ToString() + StringTable.Decode(22));
					if (!File.Exists(filePath))
					{
						throw new ArgumentException(StringTable.Decode(34));
					}
					try
					{
						LoadStrings(filePath);
					}
					catch (Exception innerException)
					{
						throw new Exception(StringTable.Decode(62), innerException);
					}
					// The language and its file path change only after the load succeeds.
					SetLoadedFilePath(filePath);
					_language = value;
				}
			}
		}

		/// <summary>
		/// Only the first call's arguments are used, and later calls get the existing instance
		/// whatever directory or language they pass.
		/// </summary>
		public static LanguageResources GetInstance(string languageDirectory, LanguageCode language)
		{
			if (_instance == null)
			{
				_instance = new LanguageResources(languageDirectory, language);
			}
			return _instance;
		}

		public string GetString(string key)
		{
			if (!_strings.ContainsKey(key))
			{
				throw new ArgumentException(StringTable.Decode(112));
			}
			return _strings[key];
		}

		public string Translate(string key)
		{
			// Callers pass display sentences; one the file does not hold comes back unchanged.
			return _strings.ContainsKey(key) ? _strings[key] : key;
		}

		private LanguageResources(string languageDirectory, LanguageCode language)
		{
			string filePath = Path.Combine(languageDirectory, language.ToString() + StringTable.Decode(22));
			if (!File.Exists(filePath))
			{
				throw new ArgumentException(StringTable.Decode(34));
			}
			SetLoadedFilePath(filePath);
			// _languageDirectory must be set before Language, because the setter builds its path
			// from it. The setter does nothing when the language equals the field's default EN, so
			// the load below fills the table in that case.
			_languageDirectory = languageDirectory;
			Language = language;
			try
			{
				LoadStrings(filePath);
			}
			catch (Exception innerException)
			{
				throw new Exception(StringTable.Decode(62), innerException);
			}
		}

		private void LoadStrings(string filePath)
		{
			if (_strings == null)
			{
				_strings = new Dictionary<string, string>();
			}
			// The file is parsed before the current strings are cleared, so a malformed file leaves
			// them as they were.
			XElement root = XElement.Load(filePath);
			_strings.Clear();
			foreach (XElement xElement in root.Elements())
			{
				// Each direct child of the root becomes one entry keyed by its element name. A
				// repeated name keeps the last value, and a child with nested elements stores
				// their combined text.
				_strings[xElement.Name.ToString()] = xElement.Value;
			}
		}
	}
}
