// Stand-in for NYoutubeDL's YoutubeDL (package not served here): builds youtube-dl's argument
// list and starts youtube-dl with it, reading its output into Info.
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using NYoutubeDL.Models;

namespace NYoutubeDL
{
    public class YoutubeDL
    {
        public bool RestrictFilenames { get; set; }

        public string WorkingDirectory { get; set; }

        public string VideoUrl { get; set; }

        public DownloadInfo Info { get; } = new DownloadInfo();

        public Options Options { get; } = new Options();

        /// <summary>
        /// youtube-dl's arguments for what is set, ending with the URL.
        /// </summary>
        public List<string> PrepareDownloadAsync(string url)
        {
            List<string> arguments = new List<string>();
            if (RestrictFilenames)
                arguments.Add("--restrict-filenames");
            if (Options.FilesystemOptions.Output != null)
                arguments.AddRange(new[] { "-o", Options.FilesystemOptions.Output });
            if (Options.PostProcessing.AudioFormat != null)
                arguments.AddRange(new[] { "-x", "--audio-format", Options.PostProcessing.AudioFormat });
            arguments.Add(url);
            return arguments;
        }

        /// <summary>
        /// Starts youtube-dl; each output line reaches Info through the caller's synchronisation
        /// context, so its handlers run on the caller's thread.
        /// </summary>
        public Process DownloadAsync(string url)
        {
            Process process = new Process();
            process.StartInfo.FileName = "youtube-dl";
            process.StartInfo.WorkingDirectory = WorkingDirectory;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.CreateNoWindow = true;
            foreach (string argument in PrepareDownloadAsync(url))
                process.StartInfo.ArgumentList.Add(argument);
            SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
            process.OutputDataReceived += (sender, e) =>
            {
                if (e.Data != null)
                    context.Post(line => Info.Status = (string)line, e.Data);
            };
            process.Start();
            process.BeginOutputReadLine();
            return process;
        }
    }

    public class Options
    {
        public FilesystemOptions FilesystemOptions { get; } = new FilesystemOptions();

        public PostProcessing PostProcessing { get; } = new PostProcessing();
    }

    public class FilesystemOptions
    {
        public string Output { get; set; }
    }

    public class PostProcessing
    {
        public string AudioFormat { get; set; }
    }
}
