// Stand-in for the AForge.NET namespace AForge.Video.DirectShow (AForge.Video.DirectShow.dll):
// only the members that 025_BrilaZa's webcam dialog calls.
// Why: AForge.NET is no package served here and DirectShow does not exist under Mono. The device
// list of this stand-in is empty (no camera found), and a capture device never runs.
using System;
using System.Collections.Generic;
using AForge.Video;

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        public FilterInfo(string monikerString)
        {
            MonikerString = monikerString;
            Name = monikerString;
        }

        public string Name { get; }
        public string MonikerString { get; }
    }

    /// <summary>The devices of a category: no device is found.</summary>
    public class FilterInfoCollection : List<FilterInfo>
    {
        public FilterInfoCollection(Guid category)
        {
        }
    }

    /// <summary>A capture device that cannot be opened: Start leaves it stopped, no frame comes.</summary>
    public class VideoCaptureDevice : IVideoSource
    {
        public VideoCaptureDevice(string deviceMoniker)
        {
        }

#pragma warning disable 67
        public event NewFrameEventHandler NewFrame;
#pragma warning restore 67

        public bool IsRunning { get { return false; } }

        public void Start()
        {
        }

        public void SignalToStop()
        {
        }
    }
}
