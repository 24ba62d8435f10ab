// Stand-in for NYoutubeDL's download models (package not served here).
using System.Collections.Generic;
using System.ComponentModel;

namespace NYoutubeDL.Models
{
    public class DownloadInfo : INotifyPropertyChanged
    {
        private string status;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The last line youtube-dl wrote.
        /// </summary>
        public string Status
        {
            get { return status; }
            set
            {
                status = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Status)));
            }
        }
    }

    public class PlaylistDownloadInfo : DownloadInfo
    {
        public List<VideoDownloadInfo> Videos { get; } = new List<VideoDownloadInfo>();
    }

    public class VideoDownloadInfo : DownloadInfo
    {
        public string Title { get; set; }
    }
}
