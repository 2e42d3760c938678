using System;
using System.Diagnostics;

namespace Elsavel.Common
{
    /// <summary>
    /// StopwatchWrapper class. This class is used to wrap the native .Net
    /// Stopwatch class with "using" support for when many smaller stopwatches
    /// are needed. This allows for a single timeable measurement with ease.
    /// </Summary>
    public class StopwatchWrapper : IDisposable
    {
        private Stopwatch _sw = new Stopwatch();   //non disposable class.                                                                          
        private bool _disposed;

        /// <summary>
        /// Timing starts at construction, so wrapping a block in a using statement measures exactly
        /// that block.
        /// </summary>
        public StopwatchWrapper() : this(true)
        {
        }

        public StopwatchWrapper(bool autoStart)
        {
            _sw = new Stopwatch();
            if (autoStart)
            {
                _sw.Start();
            }
        }

        /// <Summary>
        /// Property to get access to the inner Stopwatch object that is being wrapped.
        /// </Summary>
        public Stopwatch Stopwatch => _sw;

        /// <Summary>
        /// Release the Stopwatch
        /// </Summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <Summary>
        /// Destructor.
        /// </Summary>                                                                    
        ~StopwatchWrapper()
        {
            Dispose(false);
        }

        /// <Summary>
        /// Release the stopwatch object.
        /// </Summary>                                                                    
        protected virtual void Dispose(bool disposing)
        {
            // This guard makes repeated Dispose calls harmless.
            if (_disposed)
            {
                return;
            }

            // Only an explicit Dispose stops the stopwatch; the finalizer path does not touch it.
            if (disposing)
            {
                releaseStopWatch();
            }

            _disposed = true;
        }

        /// <Summary>
        /// Release a reference to the Stopwatch
        /// </Summary>
        private void releaseStopWatch()
        {
            try
            {
                if (_sw != null)
                {
                    _sw.Stop();
                    // After disposal the Stopwatch property returns null, so read Elapsed first or
                    // keep a reference taken earlier, which holds the stopped reading.
                    _sw = null;
                }
            }
            catch
            {
                //we are disposing or finalizing, so no exception here. 
            }
        }
    }
}
