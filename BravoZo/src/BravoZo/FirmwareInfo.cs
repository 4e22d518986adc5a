/*
 * Holds the three header fields that Utils.GetFirmwareInfo cuts from a firmware image, kept as raw
 * strings; the setters store any value, including null, without checks.
 */
using System;

namespace BravoZo
{
	public class FirmwareInfo
	{
		private string _version;

		private string _size;

		private string _touchDeviceModel;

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

		public string Size
		{
			get
			{
				return _size;
			}
			set
			{
				_size = value;
			}
		}

		public string TouchDeviceModel
		{
			get
			{
				return _touchDeviceModel;
			}
			set
			{
				_touchDeviceModel = value;
			}
		}

		public FirmwareInfo()
		{
		}

		/// <summary>
		/// Assigns through the properties, so each value is stored exactly as passed.
		/// </summary>
		public FirmwareInfo(string version, string size, string touchDeviceModel)
		{
			Version = version;
			Size = size;
			TouchDeviceModel = touchDeviceModel;
		}
	}
}
