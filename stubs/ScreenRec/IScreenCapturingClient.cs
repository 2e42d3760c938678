// Stand-in for the screen-capturing client (Elsavel.Client.ScreenRec.Common): only what the agent
// uses. ScreenCapturingClient (Elsavel.Client.ScreenRec.Api) records the screen as numbered PNG
// frames in a folder per video.
namespace Elsavel.Client.ScreenRec.Common
{
    public interface IScreenCapturingClient
    {
        /// <summary>Frames captured and not yet written.</summary>
        int QueueSize { get; }

        /// <summary>Starts recording video videoId, framesPerSecond frames a second.</summary>
        void StartRecording(System.Guid videoId, int framesPerSecond);

        void PauseRecording();

        void ResumeRecording();

        /// <summary>Stops capturing; the frames still queued are written afterwards.</summary>
        void StopRecording();
    }
}
