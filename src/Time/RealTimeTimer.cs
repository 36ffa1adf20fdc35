/*
 * Measures elapsed seconds between Start and Stop with the Kernel32 performance counter, or with a
 * Stopwatch when the frequency query fails or throws. The constructor chooses the path once
 * through isHiRealTimeSupported, and Start, Stop and Duration all branch on it. freq is the
 * divisor on both paths. Duration is only meaningful after Start and then Stop.
 * getMinRealTimeFrame repeats that pair to estimate the cost of timing an empty interval.
 */
using System;
using System.Timers;
using System.Runtime.InteropServices;
using System.Diagnostics;
namespace QuasaRix.Time
{
    public class RealTimeTimer
    {
        private Stopwatch _watch;
        private long startTime;
        private long stopTime;
        private long freq;

        [DllImport("Kernel32.dll")]//此api可在需要高精度计时的地方用来获取当前时间
        private static extern bool QueryPerformanceCounter(
           out long lpPerformanceCount);
        [DllImport("Kernel32.dll")]//此api可在需要高精度计时的地方用来获取系统时间频率
        private static extern bool QueryPerformanceFrequency(out long lpFrequency);
        private bool isHiRealTimeSupported = true;
        public RealTimeTimer()
        {
            startTime = 0;
            stopTime = 0;
            // When the counter is supported, freq holds its ticks per second; otherwise it is
            // replaced by Stopwatch.Frequency so Duration divides by the matching rate.
            // Where Kernel32 is missing (Mono on Linux) the call throws; that counts as unsupported.
            bool hasCounter = false;
            try { hasCounter = QueryPerformanceFrequency(out freq); } catch (Exception) { }
            if (hasCounter == false)
            {
                //不支持高性能计数器
                isHiRealTimeSupported = false;
                _watch = new Stopwatch();
                freq = Stopwatch.Frequency;
            }
        }

        public void Start()
        {
            if(isHiRealTimeSupported)
            {
                // Sleep(0) gives the rest of the current time slice to other ready threads before
                // the start count is read.
                System.Threading.Thread.Sleep(0);
                if(QueryPerformanceCounter(out startTime) == false)
                {
                    throw new Exception();
                }
            }
            else
            {
                // Reset comes before Start because Stopwatch.Start alone resumes and adds to
                // earlier elapsed time.
                _watch.Reset();
                _watch.Start();
            }
            
            
        }

        public void Stop()
        {
            if(isHiRealTimeSupported)
            {
                if(QueryPerformanceCounter(out stopTime) == false)
                {
                    throw new Exception();
                }
            }
            else
            {
                _watch.Stop();
            }
            
        }

        public double Duration
        {
            get
            {
                if(isHiRealTimeSupported == false)
                {
                    // If Stop has not been called yet, ElapsedTicks keeps growing, so this returns
                    // the time elapsed so far.
                    return (double)_watch.ElapsedTicks / freq;
                }
                // For example, a start count of 1,000, a stop count of 4,000 and freq of 3,000,000
                // give 0.001 seconds. Before any Start or Stop, both counts are 0 and this returns
                // 0.
                return (double)(stopTime - startTime) / freq;
            }
        }

        public long Frequency
        {
            get
            {
                return freq;
            }
        }

        public double getMinRealTimeFrame()
        {
            double time = 0;
            // Each pass overwrites startTime and stopTime, or resets the stopwatch. Calling this
            // between a caller's Start and Stop therefore spoils that measurement.
            for(int i = 0; i < 30; i++)
            {
                Start();
                Stop();
                time += Duration;
            }
            time /= 30;
            return time;
        }
    }
}
