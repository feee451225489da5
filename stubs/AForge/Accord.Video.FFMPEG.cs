// Stand-in for Accord.NET's Accord.Video.FFMPEG.VideoFileWriter (Accord.Video.FFMPEG.dll): only the
// members that 025_BrilaZa's webcam dialog calls.
// Why: Accord.NET and its FFmpeg binaries are no package served here. Without a camera no frame
// reaches the writer; a file opened here stays empty.
using System;
using System.Drawing;
using System.IO;

namespace Accord.Video.FFMPEG
{
    public class VideoFileWriter : IDisposable
    {
        private FileStream m_clFile;

        public bool IsOpen { get { return m_clFile != null; } }

        public void Open(string fileName, int width, int height)
        {
            Close();
            m_clFile = File.Create(fileName);
        }

        public void WriteVideoFrame(Bitmap frame)
        {
            if (!IsOpen)
                throw new IOException("A video file must be opened before writing frames.");
        }

        public void Close()
        {
            m_clFile?.Dispose();
            m_clFile = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
