// Stand-in for MediaInfo's MediaInfoWrapper: reads the width and height of a file's video through
// FFMpegCore's FFProbe. Like the wrapper, a file it cannot read leaves them 0 instead of throwing.
using System;
using FFMpegCore;

namespace MediaInfo
{
    public class MediaInfoWrapper
    {
        public MediaInfoWrapper(string filePath)
        {
            try
            {
                var video = FFProbe.Analyse(filePath).PrimaryVideoStream;
                if (video != null)
                {
                    Width = video.Width;
                    Height = video.Height;
                }
            }
            catch (Exception)
            {
            }
        }

        public int Width { get; }

        public int Height { get; }
    }
}
