/*
 * Measures wall-clock time with DateTime.Now between Start and Stop, reading live while running
 * and frozen once stopped.
 */
using System;

namespace LanleVan.Framework.GameDebug
{
    public class StopWatch
    {
        DateTime _start;
        DateTime _stop;
        bool _running;
        public StopWatch()
        {
            _running = false;
        }

        public StopWatch(bool autoStart) : this()
        {
            if (autoStart)
            {
                Start();
            }
        }

        public void Start()
        {
            _running = true;
            // Restarting resets the start time but keeps the old stop time until Stop is called
            // again.
            _start = DateTime.Now;
        }

        public void Stop()
        {
            _running = false;
            _stop = DateTime.Now;
        }

        public TimeSpan Elapsed
        {
            get
            {
                if (_running)
                {
                    return DateTime.Now - _start;
                }
                // Before any Start both fields are default, giving a zero span.
                return _stop - _start;
            }
        }

        public override string ToString()
        {
            return Elapsed.ToString();
        }
    }
}
