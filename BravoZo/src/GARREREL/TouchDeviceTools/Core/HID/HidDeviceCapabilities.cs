/*
 * Holds a read-only snapshot of a HID device's capability values, copied field by field from the
 * native capabilities structure when the object is built.
 */
using System;
using HidNative;

namespace GARREREL.TouchDeviceTools.Core.HID
{
    public class HidDeviceCapabilities
    {
        /// <summary>
        /// Internal, so only code in this assembly can create instances from native data; the
        /// private setters keep the values from changing after construction.
        /// </summary>
        internal HidDeviceCapabilities(NativeMethods.HidCapabilities capabilities)
        {
            Usage = capabilities.Usage;
            UsagePage = capabilities.UsagePage;
            InputReportByteLength = capabilities.InputReportByteLength;
            OutputReportByteLength = capabilities.OutputReportByteLength;
            FeatureReportByteLength = capabilities.FeatureReportByteLength;
            Reserved = capabilities.Reserved;
            NumberLinkCollectionNodes = capabilities.NumberLinkCollectionNodes;
            NumberInputButtonCaps = capabilities.NumberInputButtonCaps;
            NumberInputValueCaps = capabilities.NumberInputValueCaps;
            NumberInputDataIndices = capabilities.NumberInputDataIndices;
            NumberOutputButtonCaps = capabilities.NumberOutputButtonCaps;
            NumberOutputValueCaps = capabilities.NumberOutputValueCaps;
            NumberOutputDataIndices = capabilities.NumberOutputDataIndices;
            NumberFeatureButtonCaps = capabilities.NumberFeatureButtonCaps;
            NumberFeatureValueCaps = capabilities.NumberFeatureValueCaps;
            NumberFeatureDataIndices = capabilities.NumberFeatureDataIndices;
        }

        /// <summary>
        /// In HID terms, Usage and UsagePage together identify the device's top-level collection,
        /// such as a touch screen or digitizer.
        /// </summary>
        public Int16 Usage { get; private set; }
        public Int16 UsagePage { get; private set; }
        /// <summary>
        /// These three byte lengths give the sizes of the input, output and feature reports; a
        /// value of zero means the device has no report of that kind.
        /// </summary>
        public Int16 InputReportByteLength { get; private set; }
        public Int16 OutputReportByteLength { get; private set; }
        public Int16 FeatureReportByteLength { get; private set; }
        public Int16[] Reserved { get; private set; }
        /// <summary>
        /// These counts tell how many capability entries of each kind the device describes, split
        /// by input, output and feature reports. A caller can use them to size the arrays for later
        /// capability queries.
        /// </summary>
        public Int16 NumberLinkCollectionNodes { get; private set; }
        public Int16 NumberInputButtonCaps { get; private set; }
        public Int16 NumberInputValueCaps { get; private set; }
        public Int16 NumberInputDataIndices { get; private set; }
        public Int16 NumberOutputButtonCaps { get; private set; }
        public Int16 NumberOutputValueCaps { get; private set; }
        public Int16 NumberOutputDataIndices { get; private set; }
        public Int16 NumberFeatureButtonCaps { get; private set; }
        public Int16 NumberFeatureValueCaps { get; private set; }
        public Int16 NumberFeatureDataIndices { get; private set; }
    }
}
