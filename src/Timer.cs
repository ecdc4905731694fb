using System.Diagnostics;

namespace Saucers
{
    /// <summary>
    /// A named countdown that reads its own clock, so nothing has to tick it. Start begins a new
    /// run; the timer is Expired once SecondsUntilExpire have passed since then, and stays so
    /// after Stop until Reset.
    /// </summary>
    class Timer
    {
        private string name;
        public float SecondsUntilExpire;
        private Stopwatch clock = new Stopwatch();

        public Timer(string name)
        {
            this.name = name;
        }

        public void Start()
        {
            clock.Restart();
        }

        public void Stop()
        {
            clock.Stop();
        }

        public void Reset()
        {
            clock.Reset();
        }

        public bool Running
        {
            get { return clock.IsRunning; }
        }

        public bool Expired
        {
            get { return clock.ElapsedTicks > 0 && Delta >= SecondsUntilExpire; }
        }

        /// <summary>
        /// Seconds run since Start.
        /// </summary>
        public float Delta
        {
            get { return (float)clock.Elapsed.TotalSeconds; }
        }
    }
}
