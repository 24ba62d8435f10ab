namespace YouBit.Utility
{
    using System.Diagnostics;

    public static class URLExtensions
    {
        /// <summary>
        /// Opens the address in the default browser.
        /// </summary>
        public static void Open(string url)
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
    }
}
