/*
 * Starts a download for each video selected in the grid and returns the window to idle once the
 * last one ends. StartConversion_Click raises the shared counter and adds each download to
 * MediaObjects. AwaitDownload lowers the counter as each download process exits, and the last one
 * to exit resets the loading state, the buttons and the counts.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using Videos = YouBit.Utility.Videos;

namespace YouBit
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Every download started, so KillAll can stop those still running.
        /// </summary>
        private readonly List<MediaObject> MediaObjects = new List<MediaObject>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartConversion_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected, nothing is started and the buttons keep their state.
            if (DataGridVideos.SelectedItems.Count == 0)
            {
                ShowMessageBox("Select the videos to convert first.");
                return;
            }
            // UpdateButtonStates reads this flag and disables Start and Clear while it is true.
            isProcessing = true;
            ButtonLoading = Visibility.Visible;
            foreach (Videos video in DataGridVideos.SelectedItems)
            {
                MediaObject media = new MediaObject(video.URL, video);
                media.BeginDownload();
                MediaObjects.Add(media);
                // The count is raised before AwaitDownload runs, so the decrement made when this
                // download exits includes it.
                CurrentMTDownloads++;
                AwaitDownload(media);
            }
            // isProcessing is already true here, so this disables the buttons even though the grid
            // has rows.
            UpdateCardStates();
        }

        /// <summary>
        /// Once the last running download ends, shows the window idle again with fresh counts.
        /// </summary>
        private async void AwaitDownload(MediaObject media)
        {
            await media.DownloadProcess.WaitForExitAsync();
            // With three videos selected the counter goes 3, 2, 1, 0, and only the third exit gets
            // past this check.
            if (--CurrentMTDownloads > 0)
                return;
            isProcessing = false;
            ButtonLoading = Visibility.Collapsed;
            ProgressBarDownload.IsIndeterminate = false;
            LabelDownload.Content = null;
            UpdateCardStates();
            RefreshData();
        }
    }
}
