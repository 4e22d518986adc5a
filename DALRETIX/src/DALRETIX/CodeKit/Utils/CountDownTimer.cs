using System;
using System.Timers;

namespace DALRETIX.CodeKit.Utils
{
    /// <summary>
    /// count down timer
    /// </summary>
    public class CountDownTimer
    {
        /// <summary>
        /// enabled
        /// </summary>
        public bool Enabled { get; private set; }
        /// <summary>
        /// tick count
        /// </summary>
        public int TickCount { get; private set; }
        /// <summary>
        /// tick interval
        /// </summary>
        public int TickInterval { get; private set; }
        /// <summary>
        /// count down begin event
        /// </summary>
        public event Action CountDownBegin;
        /// <summary>
        /// one count down tick
        /// </summary>
        public event Action<int> CountDownTickArrived;
        /// <summary>
        /// count down end event
        /// </summary>
        public event Action CountDownEnd;
        /// <summary>
        /// timer
        /// </summary>
        private Timer _timer;
        /// <summary>
        /// current tick count，index from zero
        /// </summary>
        private int _currentTickCount;

        public CountDownTimer()
        { }
        /// <summary>
        /// start count down
        /// </summary>
        /// <param name="interval">interval</param>
        /// <param name="tickCount">tick count</param>
        public void StartCountDown(int interval, int tickCount)
        {
            if (null != _timer)
            {
                _timer.Stop();
                _timer.Elapsed -= TimerElapsed;
                _timer.Dispose();
            }
            _timer = new Timer(interval);
            _timer.Elapsed += TimerElapsed;
            _timer.AutoReset = true;
            this.TickInterval = interval;
            this.TickCount = tickCount;
            this._currentTickCount = 0;
            this.Enabled = true;
            CountDownBegin?.Invoke();//count down begin event
            _timer.Start();
        }
        /// <summary>
        /// stop count down
        /// </summary>
        public void StopCountDown()
        {
            if (null != _timer && _timer.Enabled)
            {
                _timer.Stop();
                this.Enabled = false;
                CountDownEnd?.Invoke();
            }
        }
        /// <summary>
        /// timer elapsed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            if (++this._currentTickCount == this.TickCount)
            {
                _timer.Stop();
                this.Enabled = false;
                CountDownEnd?.Invoke();
                return;
            }
            CountDownTickArrived?.Invoke(this._currentTickCount);
        }
    }
}
