/*
 * Holds the window's bindable properties and the code that keeps its cards and buttons in step
 * with the grid. Each setter stores its value and raises PropertyChanged, and ButtonLoading also
 * raises it for ButtonLoadingB, which is computed from it. UpdateCardStates recomputes the videos
 * card, the help card and the enabled state of the two buttons from the row count, the help toggle
 * and isProcessing. Call it after any change to the rows or to isProcessing, or the controls keep
 * their old state.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using FontAwesome.WPF;

namespace YouBit
{
    public partial class MainWindow
    {
        private FontAwesomeIcon authenticationIcon;
        private string authenticationText;
        private string authenticationColor;
        private Visibility buttonLoading;

        public FontAwesomeIcon AuthenticationIcon
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return this.authenticationIcon;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                authenticationIcon = value;
                // PropertyChanged is raised on every set, even when the value does not change.
                NotifyPropertyChanged();
            }
        }
        public string AuthenticationText
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return this.authenticationText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                authenticationText = value;
                NotifyPropertyChanged();
            }
        }
        public string AuthenticationColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return this.authenticationColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                authenticationColor = value;
                NotifyPropertyChanged();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateCardStates()
        {
            // The three steps read different inputs and none depends on another, so their order
            // does not matter.
            ApplyCardVisibility();
            ApplyHelpCardVisibility();
            UpdateButtonStates();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyCardVisibility()
        {
            // The videos card is shown only while the grid has at least one row.
            CardVideos.Visibility = DataGridVideos.Items.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyHelpCardVisibility()
        {
            // IsChecked is a nullable bool, so the indeterminate state (null) hides the help card
            // just as unchecked does.
            CardHelp.Visibility = HTUButton.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
        }

        public Visibility ButtonLoading
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return this.buttonLoading;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                buttonLoading = value;
                NotifyPropertyChanged();
                // ButtonLoadingB has no setter of its own, so bindings to it update only because
                // this setter names it.
                NotifyPropertyChanged(nameof(ButtonLoadingB));
            }
        }

        /// <summary>
        /// Inverse of ButtonLoading. Visible gives Collapsed, and Collapsed or Hidden gives
        /// Visible, so exactly one of the two elements is shown. This getter is computed, so the
        /// ButtonLoading setter raises PropertyChanged for it as well.
        /// </summary>
        public Visibility ButtonLoadingB => (ButtonLoading == Visibility.Visible) ? Visibility.Collapsed : Visibility.Visible;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TextBoxURLBrowse_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The first click selects the whole address, so pasting replaces it.
            if (!TextBoxURLBrowse.IsKeyboardFocusWithin)
            {
                TextBoxURLBrowse.Focus();
                TextBoxURLBrowse.SelectAll();
                // Marking the click handled keeps the TextBox from handling it itself, which would
                // place the caret and drop the selection just made.
                e.Handled = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateButtonStates()
        {
            // Both buttons are enabled only when there are rows and no conversion is running; with
            // two rows during a conversion, both stay disabled.
            bool ready = DataGridVideos.Items.Count > 0 && !isProcessing;
            ButtonStartConversion.IsEnabled = ready;
            ButtonClearVideos.IsEnabled = ready;
        }
    }
}
