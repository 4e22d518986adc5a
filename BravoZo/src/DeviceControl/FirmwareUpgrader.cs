/*
 * Turns one report buffer of tube readings into a pass/fail test result and two report texts, and
 * wraps the device's firmware, reset, reporting and query operations as short task-returning
 * calls. ProcessTubeSignals splits the buffer into six runs in a fixed order: X middle, left and
 * right, then Y middle, left and right. It stores each reading in its signal array and lists the
 * indexes that fall below GetBrokenTubThreshold as weak. It then updates a jitter figure for the X
 * middle tubes that carries over between calls and decides the result. Weak middle tubes are
 * written by board and position into logBuilder or responseBuilder, and the texts are published
 * before SetTestResult is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DALRETIX.CodeKit.Utils;
using GARREREL.TouchDeviceTools.Core.HID;
using BravoZo;
using Serilog;

namespace DeviceControl
{
    partial class FirmwareUpgrader
    {
        private void ProcessTubeSignals()
        {
            // Starts as a pass. Any weak tube turns it false, and only the rule for one or two
            // readings of at least 35 can turn it back to true.
            bool passed = true;
            // The weak lists and builders are emptied on each call so that they describe only this
            // buffer. The signal arrays are not cleared, so any entries a short buffer doesn't
            // reach keep the values from an earlier call.
            GetXLeftWeakTubes().Clear();
            GetXMiddleWeakTubes().Clear();
            GetXRightWeakTubes().Clear();
            GetYLeftWeakTubes().Clear();
            GetYMiddleWeakTubes().Clear();
            GetYRightWeakTubes().Clear();
            weakSignals.Clear();
            logBuilder.Clear();
            responseBuilder.Clear();

            // ByForce debug logging
            bool doByForceLog = IsRecording();
            // Entries are only collected while recording is on. They are passed to Recorder.Record
            // once, after all six runs and both board loops have finished.
            List<HIDTouchDevice.NGTubSignalData> ByForceData = new();

            // Running start of the current run in the buffer. For example, with 40 X middle tubes
            // and 30 X left tubes, X left reads from indexes 40 to 69 and X right starts at 70.
            int offset = 0;
            for (int z = 0; z < GetState().XMiddleTubeCount; z += 1)
            {
                // A buffer shorter than expected ends this run early. Later runs then break
                // straight away, because offset still moves past the end.
                if (offset + z >= GetReportBuffer().Length)
                    break;
                GetXMiddleSignals()[z] = GetReportBuffer()[offset + z];
                // A reading below the threshold marks the tube as blocked or weak, and the whole
                // test fails unless it is passed again further down.
                if (GetXMiddleSignals()[z] < GetBrokenTubThreshold())
                {
                    GetXMiddleWeakTubes().Add(z);
                    weakSignals.Add(GetXMiddleSignals()[z]);
                    passed = false;

                    // ByForce debug logging
                    if (doByForceLog)
                        ByForceData.Add(new ( DateTime.Now, HIDTouchDevice.Axis.Horizontal, HIDTouchDevice.TubDirection.Middle, z, GetXMiddleSignals()[z] ));
                }
            }
            // Moves on by the full configured count, even if the loop above stopped early.
            offset += GetState().XMiddleTubeCount;

            for (int j = 0; j < GetState().XLeftTubeCount; j += 1)
            {
                if (offset + j >= GetReportBuffer().Length)
                    break;
                GetXLeftSignals()[j] = GetReportBuffer()[offset + j];
                if (GetXLeftSignals()[j] < GetBrokenTubThreshold())
                {
                    GetXLeftWeakTubes().Add(j);
                    weakSignals.Add(GetXLeftSignals()[j]);
                    passed = false;

                    if (doByForceLog)
                        ByForceData.Add(new ( DateTime.Now, HIDTouchDevice.Axis.Horizontal, HIDTouchDevice.TubDirection.Left, j, GetXLeftSignals()[j] ));
                }
            }
            offset += GetState().XLeftTubeCount;

            for (int v = 0; v < GetState().XRightTubeCount; v += 1)
            {
                if (offset + v >= GetReportBuffer().Length)
                    break;
                GetXRightSignals()[v] = GetReportBuffer()[offset + v];
                if (GetXRightSignals()[v] < GetBrokenTubThreshold())
                {
                    GetXRightWeakTubes().Add(v);
                    weakSignals.Add(GetXRightSignals()[v]);
                    passed = false;

                    if (doByForceLog)
                        ByForceData.Add(new ( DateTime.Now, HIDTouchDevice.Axis.Horizontal, HIDTouchDevice.TubDirection.Right, v, GetXRightSignals()[v] ));
                }
            }
            offset += GetState().XRightTubeCount;

            // The vertical runs follow the three horizontal runs in the same buffer, in the same
            // middle, left, right order.
            for (int sz = 0; sz < GetState().YMiddleTubeCount; sz += 1)
            {
                if (offset + sz >= GetReportBuffer().Length)
                    break;
                GetYMiddleSignals()[sz] = GetReportBuffer()[offset + sz];
                if (GetYMiddleSignals()[sz] < GetBrokenTubThreshold())
                {
                    GetYMiddleWeakTubes().Add(sz);
                    weakSignals.Add(GetYMiddleSignals()[sz]);
                    passed = false;

                    if (doByForceLog)
                        ByForceData.Add(new ( DateTime.Now, HIDTouchDevice.Axis.Vertical, HIDTouchDevice.TubDirection.Middle, sz, GetYMiddleSignals()[sz] ));
                }
            }
            offset += GetState().YMiddleTubeCount;

            for (int d = 0; d < GetState().YLeftTubeCount; d += 1)
            {
                if (offset + d >= GetReportBuffer().Length)
                    break;
                GetYLeftSignals()[d] = GetReportBuffer()[offset + d];
                if (GetYLeftSignals()[d] < GetBrokenTubThreshold())
                {
                    GetYLeftWeakTubes().Add(d);
                    weakSignals.Add(GetYLeftSignals()[d]);
                    passed = false;

                    if (doByForceLog)
                        ByForceData.Add(new ( DateTime.Now, HIDTouchDevice.Axis.Vertical, HIDTouchDevice.TubDirection.Left, d, GetYLeftSignals()[d] ));
                }
            }
            offset += GetState().YLeftTubeCount;

            // This is the last run, so offset is not advanced after it.
            for (int i = 0; i < GetState().YRightTubeCount; i += 1)
            {
                if (offset + i >= GetReportBuffer().Length)
                    break;
                GetYRightSignals()[i] = GetReportBuffer()[offset + i];
                if (GetYRightSignals()[i] < GetBrokenTubThreshold())
                {
                    GetYRightWeakTubes().Add(i);
                    weakSignals.Add(GetYRightSignals()[i]);
                    passed = false;

                    if (doByForceLog)
                        ByForceData.Add(new ( DateTime.Now, HIDTouchDevice.Axis.Vertical, HIDTouchDevice.TubDirection.Right, i, GetYRightSignals()[i] ));
                }
            }

            // For the first 115 calls of a window, each X middle tube's highest and lowest
            // readings are updated. jitterValue keeps the largest percentage spread seen across
            // all tubes and all calls in the window.
            if (jitterCallCount < 115)
            {
                jitterCallCount++;
                for (int p = 0; p < GetState().XMiddleTubeCount; p++)
                {
                    if (GetXMiddleSignals()[p] > highestSignals[p])
                    {
                        highestSignals[p] = GetXMiddleSignals()[p];
                    }
                    if (GetXMiddleSignals()[p] < lowestSignals[p])
                    {
                        lowestSignals[p] = GetXMiddleSignals()[p];
                    }
                    // The integer difference is divided as a float and then truncated. For
                    // example, a highest of 200 and a lowest of 170 gives 30 / 200 * 100 = 15.
                    int jitter = (int)((float)(highestSignals[p] - lowestSignals[p]) / highestSignals[p] * 100f);
                    if (jitter > jitterValue)
                    {
                        jitterValue = jitter;
                    }
                }
            }
            else
            {
                // On the call after a window has filled, both extremes are reseeded from the
                // current reading, so the next window measures spread from this point.
                for (int p = 0; p < GetState().XMiddleTubeCount; p++)
                {
                    highestSignals[p] = GetXMiddleSignals()[p];
                    lowestSignals[p] = GetXMiddleSignals()[p];
                }


                // Once the window ends, jitterCallCount stays at or above 115 and the first
                // branch is never taken, so it goes no lower here. From 115 to 117 it is reset to
                // 0 and a new window begins. At 118 or more it only goes down by one per call.
                if (jitterCallCount < 118)
                {
                    jitterCallCount = 0;
                }
                else
                {
                    jitterCallCount--;
                }
                // Because of this reset, the Jitter text on a reseeding call shows 0.
                jitterValue = 0;
            }

            // The percentage number is followed by a decoded string from StringResources.
            Jitter = jitterValue.ToString() + StringResources.StringTable.Decode(42956);
            bool textsPublished = false;

            // One or two weak tubes, all reading at least 35, count as a pass. The texts are
            // published at this point, before the per-board loops below fill the builders. Since
            // the builders were cleared at the start, empty texts are set, and the !textsPublished
            // guard below keeps them from being overwritten.
            if (weakSignals.Count <= 2 && weakSignals.Count > 0)
            {
                // The zero-weak-tube case never enters this block, but passed is already true in
                // that case.
                bool shouldByForce = true;
                for (int i = 0; i < this.weakSignals.Count; i++)
                {
                    if (weakSignals[i] < 35)
                    {
                        shouldByForce = false;
                        break;
                    }
                }

                if (shouldByForce)
                {
                    try
                    {
                        // Any exception while setting the texts is swallowed, so SetTestResult is
                        // still reached at the end.
                        SetLastError(logBuilder.ToString());
                        SetLastMessage(responseBuilder.ToString());
                    }
                    catch
                    {
                    }

                    passed = true;
                    textsPublished = true;
                }
            }

            // For each weak X middle tube, the tube counts are added up board by board until the
            // index falls inside one board. This gives a 1-based board and position. For example,
            // with counts {10, 12} and index 13, the total reaches 22 at board 1, so the position
            // is 12 - (22 - 13) + 1 = 4, printed as board 2.
            for (int rp = 0; rp < this.GetXMiddleWeakTubes().Count; rp++)
            {
                int total = 0;
                int board = 0;
                int position = 0;
                // If the index is not below the sum of all board counts, the loop ends with board
                // equal to XBoardCount and position left at 0.
                for (board = 0; board < this.GetState().XBoardCount; board++)
                {
                    total += this.GetState().XBoardTubeCounts[board];
                    if (this.GetXMiddleWeakTubes()[rp] < total)
                    {
                        position = this.GetState().XBoardTubeCounts[board] - (total - this.GetXMiddleWeakTubes()[rp]) + 1;
                        break;
                    }
                }

                // A weak middle tube is classed by whether the same index is weak in one side list
                // and the index plus xTubeCount is weak in the other. Matching pairs go to
                // logBuilder in either direction, and every other tube goes to responseBuilder.
                if (this.GetXRightWeakTubes().Contains(this.GetXMiddleWeakTubes()[rp]) && this.GetXLeftWeakTubes().Contains(this.GetXMiddleWeakTubes()[rp] + this.xTubeCount))
                {
                    // Each line is built from translated pieces around the board number and the
                    // position, and ends with a newline. The second and last pieces change with
                    // the case that matched.
                    this.logBuilder.Append(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(42964)));
                    this.logBuilder.Append(board + 1);
                    this.logBuilder.Append(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(42994)));
                    this.logBuilder.Append(position);
                    this.logBuilder.Append(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(43038)));
                    this.logBuilder.AppendLine();
                }
                else if (this.GetXLeftWeakTubes().Contains(this.GetXMiddleWeakTubes()[rp]) && this.GetXRightWeakTubes().Contains(this.GetXMiddleWeakTubes()[rp] + this.xTubeCount))
                {
                    this.logBuilder.Append(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(42964)));
                    this.logBuilder.Append(board + 1);
                    this.logBuilder.Append(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(43082)));
                    this.logBuilder.Append(position);
                    this.logBuilder.Append(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(43120)));
                    this.logBuilder.AppendLine();
                }
                else
                {
                    this.responseBuilder.Append(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(42964)));
                    this.responseBuilder.Append(board + 1);
                    this.responseBuilder.Append(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(43158)));
                    this.responseBuilder.Append(position);
                    this.responseBuilder.Append(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(43184)));
                    this.responseBuilder.AppendLine();
                }
            }
            // Maps weak Y middle tubes to a board and position in the same way, using
            // YBoardTubeCounts and YBoardCount.
            for (int rp = 0; rp < this.GetYMiddleWeakTubes().Count; rp++)
            {
                int total = 0;
                int board = 0;
                int position = 0;
                for (board = 0; board < this.GetState().YBoardCount; board++)
                {
                    total += this.GetState().YBoardTubeCounts[board];
                    if (this.GetYMiddleWeakTubes()[rp] < total)
                    {
                        position = this.GetState().YBoardTubeCounts[board] - (total - this.GetYMiddleWeakTubes()[rp]) + 1;
                        break;
                    }
                }
                // This is the same classification for the vertical axis, with the Y middle, right
                // and left lists.
                if (this.GetYRightWeakTubes().Contains(this.GetYMiddleWeakTubes()[rp]) && this.GetYLeftWeakTubes().Contains(this.GetYMiddleWeakTubes()[rp] + this.xTubeCount))
                {
                    this.logBuilder.Append(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(43214)));
                    this.logBuilder.Append(board + 1);
                    this.logBuilder.Append(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(42994)));
                    this.logBuilder.Append(position);
                    this.logBuilder.Append(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(43038)));
                    this.logBuilder.AppendLine();
                }
                else if (this.GetYLeftWeakTubes().Contains(this.GetYMiddleWeakTubes()[rp]) && this.GetYRightWeakTubes().Contains(this.GetYMiddleWeakTubes()[rp] + this.xTubeCount))
                {
                    this.logBuilder.Append(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(43214)));
                    this.logBuilder.Append(board + 1);
                    this.logBuilder.Append(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(43082)));
                    this.logBuilder.Append(position);
                    this.logBuilder.Append(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(43120)));
                    this.logBuilder.AppendLine();
                }
                else
                {
                    this.responseBuilder.Append(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(43214)));
                    this.responseBuilder.Append(board + 1);
                    this.responseBuilder.Append(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(43158)));
                    this.responseBuilder.Append(position);
                    this.responseBuilder.Append(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(43184)));
                    this.responseBuilder.AppendLine();
                }
            }

            // The collected entries are recorded whether or not the test passed.
            if (doByForceLog)
                Recorder.Record(ByForceData);

            // Publishes the texts built by the board loops, unless the rule for one or two
            // readings of at least 35 already set them earlier.
            if (!textsPublished)
            {
                try
                {
                    SetLastError(logBuilder.ToString());
                    SetLastMessage(responseBuilder.ToString());
                }
                catch
                {
                }
            }

            // The result is set after the texts, so both texts are in place by the time the result
            // is stored.
            SetTestResult(passed);
        }

        /// <summary>
        /// The polling loop consists only of waiting for a header within the given timeout.
        /// </summary>
        private Task RunPollingLoopAsync(TimeSpan timeout)
        {
            return WaitForHeaderAsync(timeout);
        }

        /// <summary>
        /// Sends the data through TransmitAsync. FlashS2100B0Fw below differs only in using
        /// TransmitRawAsync.
        /// </summary>
        public Task SendFile(byte[] data)
        {
            return TransmitAsync(data);
        }

        public Task FlashS2100B0Fw(byte[] data)
        {
            return TransmitRawAsync(data);
        }

        /// <summary>
        /// This and the private wrappers below return the underlying task unchanged, so callers see
        /// its ExecutionResult directly.
        /// </summary>
        private Task<ExecutionResult> BurnAsync()
        {
            return BurnFirmwareAsync();
        }

        private Task<ExecutionResult> RunUpgradeAsync()
        {
            return ExecuteAndVerifyAsync();
        }

        private Task<ExecutionResult> WriteFirmwareDataAsync()
        {
            return SendFirmwareDataAsync();
        }

        private Task<ExecutionResult> CheckUpgradeStatusAsync()
        {
            return QueryUpgradeStatusAsync();
        }

        public Task<ExecutionResult> RestartAsync()
        {
            return RestartDeviceAsync();
        }

        private Task<ExecutionResult> SendResetAsync()
        {
            return SendResetCommandAsync();
        }

        /// <summary>
        /// The upgrade mode is passed through unchanged.
        /// </summary>
        private Task<ExecutionResult> UpgradeAsync(int upgradeMode)
        {
            return UpgradeFirmwareAsync(upgradeMode);
        }

        /// <summary>
        /// The value of nFwNeedReboot goes through unchanged to SendUpgradeCommandAsync.
        /// </summary>
        private Task<ExecutionResult> RebootAsync(int nFwNeedReboot)
        {
            return SendUpgradeCommandAsync(nFwNeedReboot);
        }

        public Task ResetDeviceAsync()
        {
            return SetMultiTouchModeAsync();
        }

        public Task StartReportingAsync()
        { 
            // The start and stop reporting writes pass a null timeout. The query writes further
            // down pass writeTimeout.
            return hidDevice.WriteAsync(DeviceTables.ByteTable.StartReporting, null);
        }

        public Task StopReportingAsync()
        {
            return hidDevice.WriteAsync(DeviceTables.ByteTable.StopReporting, null);
        }

        public Task<ExecutionResult> QueryReadyAsync()
        {
            return SendReadyQueryAsync();
        }

        /// <summary>
        /// Despite its name, this method returns InitializeDeviceAsync, and StartTouchAsync below
        /// returns SwitchKTProtect2OnAsync.
        /// </summary>
        public Task<ExecutionResult> QueryKTProtect2Async()
        {
            return InitializeDeviceAsync();
        }

        public Task<ExecutionResult> StartTouchAsync()
        {
            return SwitchKTProtect2OnAsync();
        }

        public Task StopTouchAsync()
        {
            return StopTouchModeAsync();
        }

        public Task QuerySerialNumberAsync()
        {
            // The stored serial number is set to null before the query is written. The returned
            // task is the write itself.
            SetSerialNumber(null);
            return hidDevice.WriteAsync(DeviceTables.ByteTable.SerialNumberQuery, writeTimeout);
        }

        public Task QueryPenStatusAsync()
        {
            // The pen status is cleared to null in the same way before its query is written with
            // writeTimeout.
            SetPenStatus(null);
            return hidDevice.WriteAsync(DeviceTables.ByteTable.PenStatusQuery, writeTimeout);
        }
    }
}
