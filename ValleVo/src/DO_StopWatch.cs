using System;

namespace ValleVo
{
    /// <summary>
    /// Times with DateTime.Now, so a change to the local clock (such as daylight saving) shifts the
    /// results.
    /// </summary>
    public class DO_StopWatch
    {
        private DateTime start;
        private DateTime end;

        private void init()
        {
            // Start and end are equal, so the elapsed time reads 0 until Start and Stop are
            // called.
            start = end = DateTime.Now;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DO_StopWatch()
        {
            init();
        }

        /// <summary>
        /// Reset the Stop Watch.
        /// </summary>
        public void Reset()
        {
            init();
        }

        /// <summary>
        /// Start counting from this time.
        /// </summary>
        public void Start()
        {
            start = DateTime.Now;
        }

        public DateTime GetStartDateTime()
        {
            return start;
        }

        /// <summary>
        /// Tell the stop watch to stop.
        /// </summary>
        public void Stop()
        {
            end = DateTime.Now;
        }

        public DateTime GetStopDateTime()
        {
            return end;
        }

        /// <summary>
        /// Get the time different between when Start is called to when Stop
        /// is called.
        /// </summary>
        /// <returns>time differnece</returns>
        public double ElapseInMilliseconds()
        {
            // Measured from the last Start to the last Stop. Calling Start without a later Stop
            // gives a negative value: init at 9.5 s and Start at 10.0 s yields -500 ms.
            return end.Subtract(start).TotalMilliseconds;
        }

        public double ElapseInSeconds()
        {
            return end.Subtract(start).TotalSeconds;
        }

        public string GetDateTimeStampString(DateTime dt)
        {
            // The output follows the current culture's long date and time formats.
            return dt.ToLongDateString() + " : " + dt.ToLongTimeString();
        }
    }
}
