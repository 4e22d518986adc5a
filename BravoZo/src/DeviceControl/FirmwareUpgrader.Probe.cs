/*
 * Asks the HID device for its firmware version, trying up to 20 times one second apart. It clears
 * the stored version and makes a new cancellation source. Each attempt writes the query, then
 * awaits a fresh TaskCompletionSource that must be completed elsewhere with the device's reply.
 * The first reply not starting with the decoded prefix is stored as the version, and a failed
 * write clears the version and stops.
 */
using DeviceTables;
using Serilog;
using StringResources;

using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DeviceControl
{
    internal partial class FirmwareUpgrader
    {
        private async Task RunProbeAsync()
        {
            int attempts = 0;

            SetFirmwareVersion(null);

            ResponseCancellation = new System.Threading.CancellationTokenSource();

            // attempts counts up from 0, so at most 20 queries are written; the token is checked
            // only here and by the delay.
            while (attempts < 20 && !ResponseCancellation.IsCancellationRequested)
            {
                logger.Information(string.Format(StringTable.Decode(50398), attempts + 1));

                getFirmwareVersionTask = new TaskCompletionSource<string>();

                try
                {
                    await hidDevice.WriteAsync(ByteTable.FirmwareVersionQuery, writeTimeout);
                }
                catch (Exception ex)
                {
                    SetFirmwareVersion(null);
                    logger.Error<Exception>(StringTable.Decode(50442), ex);
                    return;
                }

                await getFirmwareVersionTask.Task;

                if (getFirmwareVersionTask.Task.Status == TaskStatus.RanToCompletion)
                {
                    string response = getFirmwareVersionTask.Task.Result;

                    // A reply without the expected prefix is taken as the firmware version and ends
                    // the loop.
                    if (!response.StartsWith(StringTable.Decode(43910)))
                    {
                        SetFirmwareVersion(response);
                        return;
                    }
                }

                attempts++;
                logger.Debug(string.Format(StringTable.Decode(50476), attempts));

                await Task.Delay(1000, ResponseCancellation.Token);
            }

            logger.Error(StringTable.Decode(50516));
        }
    }
}
