/*
 * Wraps a device path string and extracts VID and PID from it each time Path is set. If the path
 * has no readable "vid_xxxx…pid_xxxx" text, both values become -1.
 */
using System;
using System.Text.RegularExpressions;

namespace GARREREL.TouchDeviceTools.Core.HID
{
    public class HIDDevicePath
    {
        private string _path;
        //設備路徑
        public string Path { get => _path; set { _path = value; ParseVidPid(); } }

        //VID
        public int VID { get; private set; }

        //PID
        public int PID { get; private set; }

        /// <summary>
        /// Case-insensitive, and vid_ must come before pid_. Each group takes exactly four word
        /// characters, which can include non-hex letters.
        /// </summary>
        static readonly string pattern = @"vid_(?<vid>\w{4}).*pid_(?<pid>\w{4})";

        public HIDDevicePath(string path)
        {
            this.Path = path;
        }

        public override string ToString()
        {
            return "VID_" + this.VID.ToString("x").PadLeft(4, '0') + "&" + "PID_" + this.PID.ToString("x").PadLeft(4, '0') + "&" + this.Path + "&";
        }

        private void ParseVidPid()
        {
            try
            {
                Match m = Regex.Match(this.Path, pattern, RegexOptions.IgnoreCase);
                if (m.Success)
                {
                    // Named groups are the only groups, so they are numbered 1 and 2. For example,
                    // "vid_1234&pid_abcd" gives VID 4660 and PID 43981.
                    this.VID = Convert.ToInt32(m.Groups[1].Value, 16);
                    this.PID = Convert.ToInt32(m.Groups[2].Value, 16);
                }
                else
                {
                    // This throw and any FormatException or null-path error are caught just below,
                    // and all of them set -1.
                    throw new Exception("無法解析VID or PID！");
                }
            }
            catch
            {
                this.VID = -1;
                this.PID = -1;
            }
        }
    }
}
