/*
 * Wraps one youtube-dl audio download of a URL. The constructor reads the download directory,
 * output directory and audio format settings, creates the download directory if needed, configures
 * a YoutubeDL instance and subscribes to its info changes. BeginDownload then applies the format
 * options and starts the process, keeping it in DownloadProcess. While the download runs, info
 * changes update the shared progress bar and label in Settings.
 */
namespace YouBit
{
    using NYoutubeDL;
    using static NYoutubeDL.Helpers.Enums;
    using NYoutubeDL.Models;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using YouBit.Utility;

    public class MediaObject
    {
        public YoutubeDL YoutubeDL;
        /// <summary>
        /// Holds the process returned by DownloadAsync, and stays null until BeginDownload runs.
        /// </summary>
        public Process DownloadProcess;
        public bool Downloading;
        private string URL { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string Output { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Comes from an int setting cast to AudioFormat, so a stored number with no matching case
        /// in ApplyFormat leaves the post-processing format unset.
        /// </summary>
        private AudioFormat _Format { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public bool Playlist { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        private Videos _Video;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MediaObject()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MediaObject(string url, Videos video, bool playlist = false)
        {
            this.URL = url;
            // A relative directory setting resolves against the current directory. CreateDirectory
            // also creates any missing parent folders.
            if (!Directory.Exists(Path.GetFullPath(Extensions.Settings<string>(Strings.SettingsSection(), Strings.DownloadDirectoryKey()))))
            {
                Directory.CreateDirectory(Path.GetFullPath(Extensions.Settings<string>(Strings.SettingsSection(), Strings.DownloadDirectoryKey())));
            }
            // Youtube-dl fills in the template, so a setting of Music yields a path such as
            // <current dir>\Music\%(title)s (%(uploader)s).%(ext)s, naming each file title
            // (uploader).ext.
            this.Output = Path.GetFullPath(Extensions.Settings<string>(Strings.SettingsSection(), Strings.OutputDirectoryKey()) + @"\%(title)s (%(uploader)s).%(ext)s");
            this.Playlist = playlist;
            this._Format = (AudioFormat)Extensions.Settings<int>(Strings.SettingsSection(), Strings.AudioFormatKey());
            this._Video = video;
            this.YoutubeDL = new YoutubeDL();
            // Youtube-dl's restricted-filename mode keeps filenames to ASCII without spaces or
            // ampersands.
            this.YoutubeDL.RestrictFilenames = true;
            // The process runs in the download directory, while output files follow the output
            // directory setting, and the two settings can differ.
            this.YoutubeDL.WorkingDirectory = Path.GetFullPath(Extensions.Settings<string>(Strings.SettingsSection(), Strings.DownloadDirectoryKey()));
            this.YoutubeDL.VideoUrl = url;
            // This subscription is what drives the label and progress updates in OnInfoChanged.
            this.YoutubeDL.Info.PropertyChanged += this.OnInfoChanged;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyFormat()
        {
            // Every branch sets the same output template and differs only in the audio format name
            // passed to youtube-dl post-processing.
            AudioFormat format = this._Format;
            if (format == AudioFormat.Aac)
            {
                this.YoutubeDL.Options.FilesystemOptions.Output = Path.GetFullPath(Extensions.Settings<string>(Strings.SettingsSection(), Strings.OutputDirectoryKey()) + @"\%(title)s (%(uploader)s).%(ext)s");
                this.YoutubeDL.Options.PostProcessing.AudioFormat = "aac";
            }
            else if (format == AudioFormat.Flac)
            {
                this.YoutubeDL.Options.FilesystemOptions.Output = Path.GetFullPath(Extensions.Settings<string>(Strings.SettingsSection(), Strings.OutputDirectoryKey()) + @"\%(title)s (%(uploader)s).%(ext)s");
                this.YoutubeDL.Options.PostProcessing.AudioFormat = "flac";
            }
            else if (format == AudioFormat.M4a)
            {
                this.YoutubeDL.Options.FilesystemOptions.Output = Path.GetFullPath(Extensions.Settings<string>(Strings.SettingsSection(), Strings.OutputDirectoryKey()) + @"\%(title)s (%(uploader)s).%(ext)s");
                this.YoutubeDL.Options.PostProcessing.AudioFormat = "m4a";
            }
            else if (format == AudioFormat.Mp3)
            {
                this.YoutubeDL.Options.FilesystemOptions.Output = Path.GetFullPath(Extensions.Settings<string>(Strings.SettingsSection(), Strings.OutputDirectoryKey()) + @"\%(title)s (%(uploader)s).%(ext)s");
                this.YoutubeDL.Options.PostProcessing.AudioFormat = "mp3";
            }
            else if (format == AudioFormat.Opus)
            {
                this.YoutubeDL.Options.FilesystemOptions.Output = Path.GetFullPath(Extensions.Settings<string>(Strings.SettingsSection(), Strings.OutputDirectoryKey()) + @"\%(title)s (%(uploader)s).%(ext)s");
                this.YoutubeDL.Options.PostProcessing.AudioFormat = "opus";
            }
            else if (format == AudioFormat.Vorbis)
            {
                this.YoutubeDL.Options.FilesystemOptions.Output = Path.GetFullPath(Extensions.Settings<string>(Strings.SettingsSection(), Strings.OutputDirectoryKey()) + @"\%(title)s (%(uploader)s).%(ext)s");
                this.YoutubeDL.Options.PostProcessing.AudioFormat = "vorbis";
            }
            else if (format == AudioFormat.Wav)
            {
                this.YoutubeDL.Options.FilesystemOptions.Output = Path.GetFullPath(Extensions.Settings<string>(Strings.SettingsSection(), Strings.OutputDirectoryKey()) + @"\%(title)s (%(uploader)s).%(ext)s");
                this.YoutubeDL.Options.PostProcessing.AudioFormat = "wav";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> PrepDownload()
        {
            return this.YoutubeDL.PrepareDownloadAsync(this.URL);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartDownload()
        {
            // Uses the URL stored by the constructor.
            this.DownloadProcess = this.YoutubeDL.DownloadAsync(this.URL);
        }

        /// <summary>
        /// Guarded by Downloading, which is set once the download is started, so a later call
        /// returns without starting it again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginDownload()
        {
            if (this.Downloading)
            {
                return;
            }
            // Makes the progress bar determinate before starting. OnInfoChanged turns it
            // indeterminate again when the info object is not playlist info.
            Settings.ProgressBar.IsIndeterminate = false;
            // ApplyFormat must come before StartDownload so the format and output options are set
            // when the process launches.
            this.ApplyFormat();
            this.StartDownload();
            // The flag is set only after StartDownload returns, so if starting throws, it stays
            // false and a later call tries again.
            this.Downloading = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnInfoChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender is the Info object. Playlist info shows the first video's title, and any
            // other info shows generic text.
            PlaylistDownloadInfo info = sender as PlaylistDownloadInfo;
            if (info == null)
            {
                Settings.ProgressBar.IsIndeterminate = true;
                Settings.DownloadLabel.Content = "Downloading...";
            }
            else
            {
                // With an empty Videos list FirstOrDefault gives null, which falls back to
                // "Downloading...", and a null first title does the same.
                string text = info.Videos.Select(x => x.Title).FirstOrDefault();
                Settings.DownloadLabel.Content = text ?? "Downloading...";
            }
        }
    }
}
