namespace YouBit.Utility
{
    using System.Windows.Controls;

    /// <summary>
    /// The main window's progress bar and label, which each download writes to.
    /// </summary>
    public static class Settings
    {
        public static ProgressBar ProgressBar;
        public static Label DownloadLabel;
    }
}
