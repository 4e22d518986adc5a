/*
 * Watches for a HID device whose path contains one of the given hardware ID filters, and raises
 * DeviceFound or DeviceLost when its presence changes. Start runs WatchLoop on a background
 * thread, which checks once at startup and afterwards only when a check is pending.
 * OnDevicesChanged and Release arm a one-shot 2000 ms timer whose handler adds one pending check
 * under _syncRoot, so a burst of change notices becomes one delayed check. Each check compares the
 * new result with the previous one.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using DetectionLauncher;
using DALRETIX.CodeKit.Utils;
using GARREREL.TouchDeviceTools.Core.HID;

namespace DeviceWatching
{
    internal class HidDeviceWatcher
    {
        /// <summary>
        /// Called only when the device is found again after it was already present. A false result
        /// makes the loop raise DeviceFound again, as if the device had reconnected.
        /// </summary>
        private readonly Func<bool> _verifyConnection;
        private readonly object _syncRoot = new object();
        private readonly System.Timers.Timer _checkTimer;
        /// <summary>
        /// Written by the timer thread and read and decremented by the watch thread, so it is only
        /// touched under _syncRoot.
        /// </summary>
        private int _pendingChecks;
        private Thread _thread;
        private bool _stopRequested;
        private bool _isPresent;
        private bool _wasPresent;

        public HidDeviceWatcher(IEnumerable<string> hardwareIdFilters, Func<bool> verifyConnection)
        {
            PollInterval = 1000;
            _verifyConnection = verifyConnection;
            HardwareIdFilters = hardwareIdFilters;
            // One-shot 2000 ms delay; OnDevicesChanged calls made while it runs are merged into a
            // single pending check.
            _checkTimer = new System.Timers.Timer(2000d);
            _checkTimer.AutoReset = false;
            _checkTimer.Elapsed += OnCheckTimerElapsed;
        }

        public event Action<Tuple<string, string>> DeviceFound;

        public event Action DeviceLost;

        public IEnumerable<string> HardwareIdFilters { get; private set; }

        public int PollInterval { get; set; }

        public void Initialize(int pollInterval)
        {
            PollInterval = pollInterval;
        }

        public void AddDeviceFound(Action<Tuple<string, string>> handler)
        {
            DeviceFound += handler;
        }

        public void Launch()
        {
            Start();
        }

        /// <summary>
        /// After a run the device list is checked again, as on a device change.
        /// </summary>
        public void Release()
        {
            OnDevicesChanged();
        }

        public void Start()
        {
            // A live thread with no stop requested means watching is already running, so the call
            // returns. After Stop has set the flag, a new thread is made and the presence state
            // starts over.
            if (!_stopRequested && _thread != null && _thread.IsAlive)
            {
                return;
            }
            _isPresent = false;
            _wasPresent = false;
            _stopRequested = false;
            _thread = new Thread(WatchLoop);
            _thread.IsBackground = true;
            _thread.Name = StringResources.StringTable.Decode(41852);
            _thread.Start();
        }

        public void Stop()
        {
            // Abort is repeated until the thread is no longer alive.
            while (_thread != null && _thread.IsAlive)
            {
                _thread.Abort();
                _stopRequested = true;
            }
        }

        public void OnDevicesChanged()
        {
            // Calls made while the delay runs are dropped. Because AutoReset is false, the timer
            // disables itself after firing, so the next call starts a new delay.
            if (_checkTimer.Enabled)
            {
                return;
            }
            _checkTimer.Start();
        }

        private void WatchLoop()
        {
            // The first result raises DeviceFound without calling the verification delegate, and
            // it seeds _wasPresent for later comparisons.
            ExecutionResult<Tuple<string, string>> result = FindDevice();
            _isPresent = result.Succeed;
            _wasPresent = _isPresent;
            if (_isPresent)
            {
                DeviceFound?.Invoke(result.Data);
            }

            while (!_stopRequested)
            {
                int pending;
                lock (_syncRoot)
                {
                    pending = _pendingChecks;
                }

                if (pending == 0)
                {
                    Thread.Sleep(100);
                    continue;
                }

                Startup.LogInfo(StringResources.StringTable.Decode(41878));
                result = FindDevice();
                _isPresent = result.Succeed;
                if (_isPresent)
                {
                    Startup.LogInfo(StringResources.StringTable.Decode(41952));
                }
                else
                {
                    Startup.LogInfo(StringResources.StringTable.Decode(41970));
                }

                // Present now and before with verify true gives no event. Verify false, or absent
                // before, gives DeviceFound. Absent now but present before gives DeviceLost.
                // Absent both times gives nothing.
                if (_isPresent)
                {
                    if (_wasPresent && !_verifyConnection())
                    {
                        _wasPresent = false;
                    }
                    if (!_wasPresent)
                    {
                        Startup.LogInfo(StringResources.StringTable.Decode(41994));
                        DeviceFound?.Invoke(result.Data);
                    }
                }
                else if (_wasPresent)
                {
                    Startup.LogInfo(StringResources.StringTable.Decode(42008));
                    DeviceLost?.Invoke();
                }

                _wasPresent = _isPresent;
                lock (_syncRoot)
                {
                    // The count drops by only one, so checks added by the timer during this one
                    // make the loop run again at once.
                    _pendingChecks--;
                }
            }
        }

        private ExecutionResult<Tuple<string, string>> FindDevice()
        {
            Startup.LogInfo(StringResources.StringTable.Decode(42022));
            try
            {
                // Devices are scanned in enumeration order, each against every filter in order.
                // The first path containing a filter wins, using an ordinal, case-sensitive match,
                // and is returned as (filter, path). With no match or no filters, the result is
                // false with null data.
                foreach (HIDDevicePath devicePath in HIDDeviceEnumerator.EnumerateDevicePath())
                {
                    foreach (string filter in HardwareIdFilters)
                    {
                        if (devicePath.Path.Contains(filter))
                        {
                            return new ExecutionResult<Tuple<string, string>>(true, string.Empty, new Tuple<string, string>(filter, devicePath.Path));
                        }
                    }
                }
                return new ExecutionResult<Tuple<string, string>>(false, string.Empty, null);
            }
            finally
            {
                Startup.LogInfo(StringResources.StringTable.Decode(42094));
            }
        }

        private void OnCheckTimerElapsed(object sender, ElapsedEventArgs e)
        {
            lock (_syncRoot)
            {
                _pendingChecks++;
            }
        }
    }
}
