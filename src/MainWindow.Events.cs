using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace YouBit
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Public field, so setting it raises no change notification. Bindings will not see updates
        /// to it.
        /// </summary>
        public int CurrentMTDownloads;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MainWindow()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling member's name, so each property setter reports its
        /// own property without naming it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowMessageBox(string message)
        {
        }

        private async void OptionsButton_Click(object sender, RoutedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AboutButton_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Receives the signed-in user's data from the login flow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UserLoggedIn(Utility.UserClass userClass)
        {
        }

        /// <summary>
        /// Public so code outside the window can update the signed-in indicator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SuppressMessage("CodeQuality", "IDE0051:Remove unused private members", Justification = "<Pending>")]
        public void ToggleAuthenticationSymbol(Utility.UserClass userClass)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UserLoginWindow_Closed(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ButtonClearVideos_Click(object sender, RoutedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AVConvButton_Click(object sender, RoutedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SSButton_Click(object sender, RoutedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Mdd_LinkClicked(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HTUButton_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Public so other code can stop all running work as well, not only the window's close
        /// handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void KillAll()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainWindow_Closed(object sender, EventArgs e)
        {
            // Stops all running work when the window closes, so it does not keep going after the
            // user leaves the main window.
            KillAll();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataGridVideos_ItemDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
