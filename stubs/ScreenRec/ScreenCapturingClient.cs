// Stand-in for the screen-capturing client (Elsavel.Client.ScreenRec.Api): records the primary
// screen with Graphics.CopyFromScreen into <folder>/<videoId>/frame-000001.png, ... A capture
// timer queues the frames, a background thread writes them.
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Elsavel.Client.ScreenRec.Common;
using Timer = System.Threading.Timer;

namespace Elsavel.Client.ScreenRec.Api
{
    public class ScreenCapturingClient : IScreenCapturingClient
    {
        private readonly string _folder;
        private readonly BlockingCollection<Tuple<string, Bitmap>> _frames = new BlockingCollection<Tuple<string, Bitmap>>();
        private readonly object _sync = new object();
        private Timer _timer;
        private string _videoFolder;
        private int _frameNumber;
        private bool _paused;
        private int _pending;

        /// <param name="folder">Where each video gets its folder of frames.</param>
        public ScreenCapturingClient(string folder)
        {
            _folder = folder;
            new Thread(writeFrames) { IsBackground = true, Name = "ScreenRec writer" }.Start();
        }

        public int QueueSize => _pending;

        public void StartRecording(Guid videoId, int framesPerSecond)
        {
            lock (_sync)
            {
                StopRecording();
                _videoFolder = Path.Combine(_folder, videoId.ToString("n"));
                Directory.CreateDirectory(_videoFolder);
                _frameNumber = 0;
                _paused = false;
                int period = 1000 / Math.Max(1, framesPerSecond);
                _timer = new Timer(captureFrame, null, 0, period);
            }
        }

        public void PauseRecording()
        {
            _paused = true;
        }

        public void ResumeRecording()
        {
            _paused = false;
        }

        public void StopRecording()
        {
            lock (_sync)
            {
                _timer?.Dispose();
                _timer = null;
            }
        }

        private void captureFrame(object state)
        {
            // A tick that finds the previous one still capturing is skipped.
            if (_paused || !Monitor.TryEnter(_sync))
            {
                return;
            }
            try
            {
                if (_timer == null)
                {
                    return;
                }
                Rectangle bounds = Screen.PrimaryScreen.Bounds;
                var frame = new Bitmap(bounds.Width, bounds.Height);
                using (Graphics g = Graphics.FromImage(frame))
                {
                    g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
                }
                Interlocked.Increment(ref _pending);
                _frames.Add(Tuple.Create(Path.Combine(_videoFolder, string.Format("frame-{0:D6}.png", ++_frameNumber)), frame));
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("ScreenRec: frame not captured. " + ex.Message);
            }
            finally
            {
                Monitor.Exit(_sync);
            }
        }

        private void writeFrames()
        {
            foreach (Tuple<string, Bitmap> frame in _frames.GetConsumingEnumerable())
            {
                try
                {
                    frame.Item2.Save(frame.Item1, ImageFormat.Png);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("ScreenRec: frame not written. " + ex.Message);
                }
                finally
                {
                    frame.Item2.Dispose();
                    Interlocked.Decrement(ref _pending);
                }
            }
        }
    }
}
