/*
 * Checks that constructing a MediaObject creates the download directory named in settings.json and
 * that its youtube-dl arguments are just --restrict-filenames followed by the URL.
 */
namespace YouBit.Tests
{
    using System.IO;
    using Xunit;
    using YouBit.Utility;

    public class MediaObjectTests
    {
        [Fact]
        public void NewMediaObjectCreatesTheDownloadDirectoryAndPreparesYoutubeDlArguments()
        {
            string downloads = Path.GetFullPath(Extensions.Settings<string>(Strings.SettingsSection(), Strings.DownloadDirectoryKey()));
            // Deleted first so that the assertion proves the constructor made the directory.
            if (Directory.Exists(downloads))
                Directory.Delete(downloads, true);
            string url = "https://www.youtube.com/watch?v=abc";

            MediaObject media = new MediaObject(url, new Videos { URL = url });

            Assert.True(Directory.Exists(downloads));
            Assert.Equal(new[] { "--restrict-filenames", url }, media.PrepDownload());
        }
    }
}
