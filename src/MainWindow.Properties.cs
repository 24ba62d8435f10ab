/*
 * Holds the window's static instance, the processing flag, the sign-in icons and the row details
 * mode. It also sorts the grid by URL and selects a newly added video.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using FontAwesome.WPF;
using Videos = YouBit.Utility.Videos;

namespace YouBit
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// The constructor sets this, so it refers to the most recently constructed window.
        /// </summary>
        public static MainWindow Instance { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        private bool isProcessing;

        /// <summary>
        /// ToggleAuthenticationSymbol chooses between these two icons.
        /// </summary>
        private static FontAwesomeIcon LoggedInIcon = FontAwesomeIcon.Link;
        private static FontAwesomeIcon LoggedOutIcon = FontAwesomeIcon.Unlink;

        private DataGridRowDetailsVisibilityMode rowDetailsVisible;

        public DataGridRowDetailsVisibilityMode RowDetailsVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return this.rowDetailsVisible;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                rowDetailsVisible = value;
                NotifyPropertyChanged();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SuppressMessage("CodeQuality", "IDE0051:Remove unused private members", Justification = "<Pending>")]
        private void SortDataGrid()
        {
            // Clearing first leaves URL as the only sort key, so repeated calls do not stack sort
            // descriptions.
            DataGridVideos.Items.SortDescriptions.Clear();
            DataGridVideos.Items.SortDescriptions.Add(new SortDescription(nameof(Videos.URL), ListSortDirection.Ascending));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RaiseDownloadButtons(Videos video)
        {
            // The selection is set before sorting, and it stays on the same row object after the
            // rows are reordered.
            DataGridVideos.SelectedItem = video;
            SortDataGrid();
            UpdateCardStates();
        }
    }
}
