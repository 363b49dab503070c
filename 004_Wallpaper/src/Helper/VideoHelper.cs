/*
 * Wraps two media tools: FFmpeg through FFMpegCore, to resize or trim a video into a new file, and
 * libVLC, to save a still frame. Every method blocks the caller until its work ends.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using FFMpegCore;
using Vlc.DotNet.Core;

namespace Wallpaper.Helper
{
    public class VideoHelper
    {
        static VideoHelper()
        {
            // The ffmpeg binaries are looked for in "./FFmpeg", a relative path that resolves
            // against the process working directory rather than the executable's folder.
            GlobalFFOptions.Configure(new FFOptions
            {
                BinaryFolder = "./FFmpeg",
                Encoding = Encoding.UTF8,
            });
        }

        /// <summary>
        /// 调整视频大小分辨率
        /// </summary>
        /// <param name="videoPath">视频路径</param>
        /// <param name="outputPath">输出视频路径</param>
        /// <param name="width">宽度分辨率</param>
        /// <param name="height">高度分辨率</param>
        public static void ResizeResolution(string videoPath, string outputPath, int width, int height)
        {
            // The second OutputToFile argument is false, so the output is written with the given
            // width and height. WithFastStart moves the index to the front of the file, so
            // playback can begin before the whole file is read.
            FFMpegArguments.FromFileInput(videoPath)
                .OutputToFile(outputPath, false,
                    options => options
                        .Resize(width, height)
                        .WithFastStart())
                .ProcessSynchronously();
        }


        /// <summary>
        /// 使用ffmpeg裁剪视频长度
        /// </summary>
        /// <param name="videoPath">视频路径</param>
        /// <param name="outputPath">输出视频路径</param>
        /// <param name="startTime">裁剪开始时间</param>
        /// <param name="endTime">裁剪结束时间</param>
        public static void CutDuration(string videoPath, string outputPath, TimeSpan startTime, TimeSpan endTime)
        {
            // Output starts at startTime and ends at endTime. Blocks until ffmpeg exits.
            FFMpegArguments.FromFileInput(videoPath)
                .OutputToFile(outputPath, false,
                    options => options.Seek(startTime).WithDuration(endTime - startTime).WithFastStart())
                .ProcessSynchronously();
        }

        /// <summary>
        /// 截取视频预览图
        /// </summary>
        /// <param name="videoPath">视频路径</param>
        /// <param name="outputPath">输出图像路径</param>
        /// <param name="timestamp">截图时间</param>
        public static void ExtractFrame(string videoPath, string outputPath, TimeSpan timestamp)
        {
            // Native libvlc is loaded from libvlc/win-x64 (win-x86 in a 32-bit process) next to the
            // entry assembly, so this path does not depend on the working directory.
            string currentDir = Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location);
            DirectoryInfo vlcDir = new DirectoryInfo(Path.Combine(currentDir, "libvlc", Environment.Is64BitProcess ? "win-x64" : "win-x86"));
            // Cleared by whichever VLC event fires first: playback passing one second, an error,
            // or end of media.
            bool waitting = true;
            // Dummy interface and video output let VLC decode the file without opening any window,
            // and audio is switched off.
            string[] options = {
                    "--intf", "dummy",
                    "--vout", "dummy",
                    "--no-audio",
                    "--no-video-title-show",
                    "--no-stats",
                    "--no-sub-autodetect-file",
                    "--no-snapshot-preview"
            };
            var mediaPlayer = new VlcMediaPlayer(vlcDir, options)
            {
            };
            mediaPlayer.SetMedia(new Uri(videoPath), Array.Empty<string>());
            var getThumb = new TaskCompletionSource<bool>();
            mediaPlayer.TimeChanged += (sender, e) =>
            {
                // NewTime is in milliseconds, so the snapshot is taken on the first time update
                // after one second of playback.
                if (e.NewTime > 1000L)
                {
                    // An existing file at outputPath is kept and not overwritten. A width of 1024
                    // with height 0 makes libVLC scale the frame to 1024 pixels wide while keeping
                    // its aspect ratio.
                    if (!File.Exists(outputPath))
                        mediaPlayer.TakeSnapshot(0, outputPath, 1024, 0);
                    waitting = false;
                }
            };
            mediaPlayer.EncounteredError += (sender, e) =>
            {
                Console.Error.Write("An error occurred");
                waitting = false;
            };
            mediaPlayer.EndReached += (sender, e) =>
            {
                waitting = false;
            };
            mediaPlayer.Play();

            // Polls the flag once a second, so the method returns up to one second after the frame
            // is saved or playback stops.
            while (waitting)
            {
                Task.Delay(1000).Wait();
            }

            // The player is stopped and disposed only after the loop ends, which releases the
            // native libVLC resources.
            mediaPlayer.Stop();
            mediaPlayer.Dispose();
        }
    }
}
