/*
 * A single About window that is created or reused through a shared Instance reference and cleared
 * from it once the window closes. OpenAbout shows the window, the title bar drags it, the close
 * button closes it, and hyperlinks open their absolute address through URLExtensions.Open.
 */
namespace YouBit
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Navigation;
    using YouBit.Utility;

    public partial class AboutWindow : Window
    {
        /// <summary>
        /// Backing field for Instance. It holds null whenever no About window is open, because the
        /// Closed handler resets it.
        /// </summary>
        private static AboutWindow _Instance;
        public static AboutWindow Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Instance; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Instance = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AboutWindow()
        {
            this.InitializeComponent();
            // The title bar element drags the window. DragMove needs the left button held down,
            // which this event ensures.
            this.TitleBar.MouseLeftButtonDown += this.TitleBar_MouseLeftButtonDown;
            this.Closed += (sender, e) => AboutWindow.Instance = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            base.DragMove();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ButtonCloseWindow_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            URLExtensions.Open(e.Uri.AbsoluteUri);
            // Marking the event handled stops it from routing further once the link has been
            // opened.
            e.Handled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenAbout(object sender, EventArgs e)
        {
            // Reuses the stored instance rather than opening a second About window; the constructor
            // clears the stored reference when the window closes, so a closed window is not shown.
            AboutWindow window = (AboutWindow.Instance == null) ? new AboutWindow() : AboutWindow.Instance;
            window.Show();
            AboutWindow.Instance = window;
        }
    }
}
