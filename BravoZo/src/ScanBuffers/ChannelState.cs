/*
 * Keeps a channel's working state in public fields that callers read and write directly:
 * zero-filled int arrays with head and tail indices, text labels, and the tube layout of the
 * frame. The constructor sizes each array from private sizes and sets a default layout of one
 * board per axis.
 */
using System;

namespace ScanBuffers
{
    internal class ChannelState
    {
        /// <summary>
        /// Only the constructor reads these sizes, so changing them later does not resize Samples,
        /// Values, Buffer, Window or Queue.
        /// </summary>
        private int samplesSize;
        private int valuesSize;
        private int bufferSize;
        private int windowSize;
        private int queueSize;
        public string Label;
        public string Name;
        public string Text;
        public int Offset;
        public int Position;
        public int Length;
        public int Cursor;
        public int[] Samples;
        public int[] Values;
        public int Head;
        public int Tail;
        public int[] Buffer;
        public int[] Window;
        public int[] Queue;
        public int Mode;
        public int Flags;
        public int XSideTubes;
        public int XMiddleTubes;
        public int Priority;
        public int YSideTubes;
        public int YMiddleTubes;
        public int Phase;
        public string DevicePath;
        public int XBoardCount;
        public int[] XBoardTubeCounts;
        public int YBoardCount;
        public int[] YBoardTubeCounts;

        /// <summary>
        /// The six tube groups of a frame, in report order; HandleReport sums them as
        /// XMiddleTubes + 2 * XSideTubes + YMiddleTubes + 2 * YSideTubes.
        /// </summary>
        public int XMiddleTubeCount => XMiddleTubes;
        /// <summary>
        /// Left and right both return the side count, so the two side groups of an axis always
        /// match; with the defaults X totals 22 + 2 × 22 = 66 tubes and Y totals 19 + 2 × 19 = 57.
        /// </summary>
        public int XLeftTubeCount => XSideTubes;
        public int XRightTubeCount => XSideTubes;
        public int YMiddleTubeCount => YMiddleTubes;
        public int YLeftTubeCount => YSideTubes;
        public int YRightTubeCount => YSideTubes;

        public ChannelState()
        {
            this.samplesSize = 8;
            this.valuesSize = 8;
            this.bufferSize = 50;
            this.windowSize = 50;
            this.queueSize = 50;
            // Label starts empty, while Name, Text and DevicePath keep their default of null.
            this.Label = "";

            this.Offset = 0;
            this.Position = 0;
            this.Length = 0;
            this.Cursor = 0;

            this.Samples = new int[this.samplesSize];
            for (int i = 0; i < this.samplesSize; i++)
            {
                this.Samples[i] = 0;
            }

            this.Values = new int[this.valuesSize];
            for (int i = 0; i < this.valuesSize; i++)
            {
                this.Values[i] = 0;
            }

            // Buffer gets twice bufferSize, 100 slots, against 50 each for Window and Queue.
            this.Buffer = new int[this.bufferSize * 2];
            for (int i = 0; i < this.bufferSize * 2; i++)
            {
                this.Buffer[i] = 0;
            }

            this.Window = new int[this.windowSize];
            for (int i = 0; i < this.windowSize; i++)
            {
                this.Window[i] = 0;
            }

            this.Queue = new int[this.queueSize];
            for (int i = 0; i < this.queueSize; i++)
            {
                this.Queue[i] = 0;
            }

            this.Head = 0;
            this.Tail = 0;

            // Nothing reports the tube layout; the only tube counts the code names are Form_Main's
            // 22 per row (X) and 19 per column (Y), the tester's xTubeCount 22 and yTubeCount 19.
            // Each group of an axis has that count, on one board.
            this.XMiddleTubes = this.XSideTubes = 22;
            this.YMiddleTubes = this.YSideTubes = 19;
            // Each board count and the length of its tube-count array are both 1 here; nothing
            // ties them together, so changing one leaves the other as is.
            this.XBoardCount = this.YBoardCount = 1;
            this.XBoardTubeCounts = new int[] { 22 };
            this.YBoardTubeCounts = new int[] { 19 };
        }
    }
}
