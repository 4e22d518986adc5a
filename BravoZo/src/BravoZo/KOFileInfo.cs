/*
 * Wraps the version text that Utils.GetKOFileInfo builds from a byte array; ToString puts a fixed
 * decoded label before it.
 */
using System;
using StringResources;

namespace BravoZo
{
	public class KOFileInfo
	{
		private string _version;

		public KOFileInfo(string version)
		{
			Version = version;
		}

		public string Version
		{
			get
			{
				return _version;
			}
			set
			{
				_version = value;
			}
		}

		public override string ToString()
		{
			return StringTable.Decode(0) + Version;
		}
	}
}
