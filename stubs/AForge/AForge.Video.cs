// Stand-in for the AForge.NET video namespace AForge.Video (AForge.Video.dll): only the members
// that 025_BrilaZa's webcam dialog calls.
// Why: AForge.NET is no package served here. A video source of this stand-in never delivers a
// frame, as a camera that is not there.
using System.Drawing;

namespace AForge.Video
{
    public class NewFrameEventArgs : System.EventArgs
    {
        public NewFrameEventArgs(Bitmap frame)
        {
            Frame = frame;
        }

        public Bitmap Frame { get; }
    }

    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    public interface IVideoSource
    {
        event NewFrameEventHandler NewFrame;
        bool IsRunning { get; }
        void Start();
        void SignalToStop();
    }
}
