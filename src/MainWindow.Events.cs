/*
 * Wires the main window's chrome, dialogs, sign-in state and list editing to its controls, and
 * stops downloads when the window closes. The constructor must bind the window to itself and pass
 * the progress controls to Settings before downloads are started. Adding a URL or clearing the
 * list each end in UpdateCardStates, so the cards and buttons follow the row count. The login
 * window's Closed event goes through UserLoggedIn, which sets the sign-in badge and then reloads
 * the counts. KillAll uses the MediaObjects list filled in the conversion code.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using MaterialDesignThemes.Wpf;
using NYoutubeDL.Helpers;
using YouBit.Utility;

namespace YouBit
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Number of downloads whose processes have not yet exited, raised per video at start and
        /// lowered by AwaitDownload.
        /// </summary>
        public int CurrentMTDownloads;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MainWindow()
        {
            // DataContext is the window itself, so XAML bindings resolve to the properties that
            // raise PropertyChanged. With an empty grid, the final UpdateCardStates hides the
            // videos card and disables Start and Clear.
            InitializeComponent();
            DataContext = this;
            Instance = this;
            ButtonLoading = Visibility.Collapsed;
            Utility.Settings.ProgressBar = ProgressBarDownload;
            Utility.Settings.DownloadLabel = LabelDownload;
            Login.Instance.Closed += UserLoginWindow_Closed;
            UpdateCardStates();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The caller's member name is filled in by CallerMemberName, so property setters can
            // call this with no argument; when nothing is subscribed, the call does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowMessageBox(string message)
        {
            new SimpleDialogWindow(message, "YouBit", UserDialogOptions.OK).ShowDialog();
        }

        private async void OptionsButton_Click(object sender, RoutedEventArgs e)
        {
            // The audio format is stored as the index into the enum's value list, so reordering
            // the enum's members changes which format a saved index selects.
            TextBoxDownloadDirectory.Text = Extensions.Settings<string>(Strings.SettingsSection(), Strings.DownloadDirectoryKey());
            TextBoxOutputDirectory.Text = Extensions.Settings<string>(Strings.SettingsSection(), Strings.OutputDirectoryKey());
            ComboBoxAudioFormat.ItemsSource = Enum.GetValues<Enums.AudioFormat>();
            ComboBoxAudioFormat.SelectedIndex = Extensions.Settings<int>(Strings.SettingsSection(), Strings.AudioFormatKey());
            // Settings are saved only after the dialog closes, and whatever the controls hold at
            // that point is written, however the dialog was closed.
            await DialogHost.Show(DialogHostOptions.DialogContent);
            Extensions.SaveSettings(Strings.SettingsSection(), Strings.DownloadDirectoryKey(), TextBoxDownloadDirectory.Text);
            Extensions.SaveSettings(Strings.SettingsSection(), Strings.OutputDirectoryKey(), TextBoxOutputDirectory.Text);
            Extensions.SaveSettings(Strings.SettingsSection(), Strings.AudioFormatKey(), ComboBoxAudioFormat.SelectedIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AboutButton_Click(object sender, RoutedEventArgs e)
        {
            AboutWindow.OpenAbout(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UserLoggedIn(Utility.UserClass userClass)
        {
            ToggleAuthenticationSymbol(userClass);
            RefreshData();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SuppressMessage("CodeQuality", "IDE0051:Remove unused private members", Justification = "<Pending>")]
        public void ToggleAuthenticationSymbol(Utility.UserClass userClass)
        {
            // A null user means signed out: the unlink icon, the text "Signed out" and red.
            bool signedIn = userClass != null;
            AuthenticationIcon = signedIn ? LoggedInIcon : LoggedOutIcon;
            AuthenticationText = signedIn ? userClass.Username : "Signed out";
            AuthenticationColor = signedIn ? "Green" : "Red";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UserLoginWindow_Closed(object sender, EventArgs e)
        {
            // Reads whatever CurrentUser holds once the login window closes, which may be null.
            UserLoggedIn(UtilityFunctions.CurrentUser);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ButtonClearVideos_Click(object sender, RoutedEventArgs e)
        {
            SimpleDialogWindow dialog = new SimpleDialogWindow("Remove every video from the list?", "Clear", UserDialogOptions.YESNO);
            dialog.ShowDialog();
            // Only a YES answer clears the rows; afterwards the videos card is hidden and the
            // buttons are disabled.
            if (dialog.Answer == UserDialogResponse.YES)
            {
                DataGridVideos.Items.Clear();
                UpdateCardStates();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AVConvButton_Click(object sender, RoutedEventArgs e)
        {
            URLExtensions.Open("https://libav.org/download/");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SSButton_Click(object sender, RoutedEventArgs e)
        {
            // Whitespace-only input counts as empty. Otherwise the text is added without further
            // checks, so the same address can become two rows.
            if (string.IsNullOrWhiteSpace(TextBoxURLBrowse.Text))
            {
                ShowMessageBox("Type or paste the address of a video first.");
                return;
            }
            Videos video = new Videos { URL = TextBoxURLBrowse.Text };
            DataGridVideos.Items.Add(video);
            // Selects the new row, so Start converts it without a further click.
            RaiseDownloadButtons(video);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Mdd_LinkClicked(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            URLExtensions.Open(e.Uri.AbsoluteUri);
            // Marking the event handled stops it from being routed further once the link has been
            // opened.
            e.Handled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HTUButton_Click(object sender, RoutedEventArgs e)
        {
            ApplyHelpCardVisibility();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void KillAll()
        {
            // Finished downloads stay in the list, so each one is checked first; Kill(true) also
            // ends the process's child processes.
            foreach (MediaObject media in MediaObjects)
            {
                if (!media.DownloadProcess.HasExited)
                    media.DownloadProcess.Kill(true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainWindow_Closed(object sender, EventArgs e)
        {
            KillAll();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataGridVideos_ItemDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click with no row selected opens nothing.
            if (DataGridVideos.SelectedItem is Videos video)
                new RowDetailsTemplate { DataContext = video }.Show();
        }
    }
}
