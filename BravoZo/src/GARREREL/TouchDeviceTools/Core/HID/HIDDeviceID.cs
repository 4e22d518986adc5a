/*
 * An immutable VID/PID pair with value equality, so two instances holding the same numbers compare
 * equal and hash alike.
 */
using System;

namespace GARREREL.TouchDeviceTools.Core.HID
{
    public sealed class HIDDeviceID : IEquatable<HIDDeviceID>
    {
        //VID
        public int VID { get; }

        //PID
        public int PID { get; }

        public HIDDeviceID(int vid, int pid)
        {
            this.VID = vid;
            this.PID = pid;
        }

        public bool Equals(HIDDeviceID other)
        {
            if ((object)other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Only the two numbers matter, so separate instances with equal VID and PID are equal.
            return this.VID == other.VID && this.PID == other.PID;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as HIDDeviceID);
        }

        public override int GetHashCode()
        {
            // The hash is derived from the same two fields used in Equals, so equal IDs hash
            // alike.
            return new Tuple<int, int>(this.VID, this.PID).GetHashCode();
        }

        public override string ToString()
        {
            // Gives lowercase hex padded to four digits, so VID 0x45E and PID 0x28 become
            // "VID_045e&PID_0028".
            return "VID_" + this.VID.ToString("x").PadLeft(4, '0') + "&" + "PID_" + this.PID.ToString("x").PadLeft(4, '0');
        }

        /// <summary>
        /// Two nulls are equal, and a null paired with a non-null is unequal.
        /// </summary>
        public static bool operator ==(HIDDeviceID lhs, HIDDeviceID rhs)
        {
            // Check for null on left side.
            if (lhs is null)
            {
                return rhs is null;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(HIDDeviceID lhs, HIDDeviceID rhs)
        {
            return !(lhs == rhs);
        }
    }
}
