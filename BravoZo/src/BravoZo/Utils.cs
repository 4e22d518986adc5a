/*
 * Pulls identifying data out of firmware images and byte buffers, and formats exceptions as text.
 * A firmware path is opened read-only and passed to the stream overload, which reads a fixed
 * 13-character header, splits it into fields and throws when version or size fails its pattern.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using StringResources;

namespace BravoZo
{
	public class Utils
	{
		public static FirmwareInfo GetFirmwareInfo(string firmwareFilePath)
		{
			using (FileStream firmwareFileStream = new FileStream(firmwareFilePath, FileMode.Open, FileAccess.Read))
			{
				return GetFirmwareInfo(firmwareFileStream);
			}
		}

		/// <summary>
		/// Formats two groups of three bytes taken from the end of the buffer, and the last two
		/// bytes are not read. For a 100-byte array, indices 92–94 feed the first format and 95–97
		/// the second.
		/// </summary>
		public static KOFileInfo GetKOFileInfo(byte[] pData)
		{
			if (pData.Length < 8)
			{
				throw new Exception(StringTable.Decode(144));
			}
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(string.Format(StringTable.Decode(172), pData[pData.Length - 8], pData[pData.Length - 7], pData[pData.Length - 6]));
			stringBuilder.Append(string.Format(StringTable.Decode(200), pData[pData.Length - 5], pData[pData.Length - 4], pData[pData.Length - 3]));
			return new KOFileInfo(stringBuilder.ToString());
		}

		public static FirmwareInfo GetFirmwareInfo(FileStream firmwareFileStream)
		{
			FirmwareInfo firmwareInfo = new FirmwareInfo();
			// Disposing the reader also closes the caller's stream, so that stream cannot be used
			// again after this call.
			using (BinaryReader binaryReader = new BinaryReader(firmwareFileStream))
			{
				binaryReader.BaseStream.Seek(69632L, SeekOrigin.Begin);
				// A file shorter than the offset plus 13 bytes yields fewer bytes, and the
				// Substring calls below then throw.
				byte[] bytes = binaryReader.ReadBytes(13);
				string header = Encoding.ASCII.GetString(bytes);
				// By character position, 0–4 is the version, 6–8 the touch model and 10–11 the
				// size, while 5, 9 and 12 are skipped. Only version and size are pattern-checked.
				firmwareInfo.Version = header.Substring(0, 5);
				firmwareInfo.TouchDeviceModel = header.Substring(6, 3);
				firmwareInfo.Size = header.Substring(10, 2);
				if (!Regex.IsMatch(firmwareInfo.Version, StringTable.Decode(224)))
				{
					throw new Exception(StringTable.Decode(244) + firmwareInfo.Version);
				}
				if (!Regex.IsMatch(firmwareInfo.Size, StringTable.Decode(300)))
				{
					throw new Exception(StringTable.Decode(316) + firmwareInfo.Size);
				}
				return firmwareInfo;
			}
		}

		public static string GetExceptionInfo(Exception ex, bool recursive, string msg = null)
		{
			StringBuilder stringBuilder = new StringBuilder();
			if (!string.IsNullOrEmpty(msg))
			{
				stringBuilder.AppendLine(msg);
			}
			stringBuilder.AppendLine(StringTable.Decode(372));
			// Uses local time in the current culture's format.
			stringBuilder.AppendLine(DateTime.Now.ToString());
			AppendExceptionDetails(stringBuilder, ex, recursive);
			return stringBuilder.ToString();
		}

		private static void AppendExceptionDetails(StringBuilder builder, Exception exception, bool recursive)
		{
			builder.AppendLine(StringTable.Decode(470) + exception.GetType().ToString());
			builder.AppendLine(StringTable.Decode(508) + exception.Message);
			builder.AppendLine(StringTable.Decode(532) + (exception.InnerException != null));
			if (exception.TargetSite != null)
			{
				builder.AppendLine(StringTable.Decode(580) + exception.TargetSite.Name);
			}
			if (exception.StackTrace != null)
			{
				builder.AppendLine(StringTable.Decode(610));
				builder.AppendLine(exception.StackTrace);
			}
			// Each inner exception is written with the same fields after a separator line, down to
			// the end of the chain.
			if (recursive && exception.InnerException != null)
			{
				builder.AppendLine(StringTable.Decode(642));
				AppendExceptionDetails(builder, exception.InnerException, true);
			}
		}
	}
}
