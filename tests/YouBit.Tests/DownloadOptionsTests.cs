/*
 * Checks DownloadOptions only through its getters and setters: Reset must restore each default and
 * fire the state-changed handler once, and Validate must clamp out-of-range values.
 */
namespace YouBit.Tests
{
    using Xunit;
    using YoutubeDownloader.Settings2;
    using static NYoutubeDL.Helpers.Enums;

    public class DownloadOptionsTests
    {
        [Fact]
        public void ResetBringsBackTheDefaultsAndRaisesTheChangeOnce()
        {
            DownloadOptions options = new DownloadOptions();
            options.SetAudioFormat(AudioFormat.Wav);
            options.SetAudioQuality(1);
            options.SetExtractAudio(false);
            options.SetOutputTemplate("%(id)s");
            int changes = 0;
            // The handler is added after the setters, so only the changes made by Reset are
            // counted.
            options.AddStateChanged((sender, e) => changes++);

            options.Reset();

            // One event for the whole reset, not one per option changed.
            Assert.Equal(1, changes);
            Assert.Equal(AudioFormat.Mp3, options.GetAudioFormat());
            Assert.Equal(5, options.GetAudioQuality());
            Assert.True(options.GetExtractAudio());
            Assert.Equal("%(title)s (%(uploader)s).%(ext)s", options.GetOutputTemplate());
            Assert.Equal(10, options.GetRetries());
        }

        [Fact]
        public void ValidateBringsAudioQualityAndRetriesIntoRange()
        {
            DownloadOptions options = new DownloadOptions();
            options.SetAudioQuality(12);
            options.SetRetries(-1);

            options.Validate();

            // 12 is expected to clamp to 9 and -1 to 0, the ends of each range.
            Assert.Equal(9, options.GetAudioQuality());
            Assert.Equal(0, options.GetRetries());
        }
    }
}
