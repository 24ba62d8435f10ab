/*
 * Fetches the shared counts from the server and shows them through three bindable string
 * properties. RefreshData runs when a download batch ends and when the login window closes. It
 * builds the request from the saved server address and the current user's name, then formats the
 * three numbers from the JSON reply.
 */
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows;
using JObject = Newtonsoft.Json.Linq.JObject;
using YouBit.Utility;

namespace YouBit
{
    public partial class MainWindow : Window
    {
        private string databaseCount;
        private string personalCount;
        private string totalUsers;

        public string DatabaseCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return this.databaseCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                databaseCount = value;
                NotifyPropertyChanged();
            }
        }

        public string PersonalCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return this.personalCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                personalCount = value;
                NotifyPropertyChanged();
            }
        }

        public string TotalUsers
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return this.totalUsers;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                totalUsers = value;
                NotifyPropertyChanged();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void RefreshData()
        {
            // The method is async void, so nothing awaits it; every failure must be caught here.
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    // The saved address is joined directly to "stats?", so it has to end with a
                    // slash.
                    string serverUrl = Extensions.Settings<string>(Strings.SettingsSection(), Strings.ServerUrlKey());
                    // The username is escaped, so a space in it is sent as %20 and cannot break
                    // the query string.
                    JObject stats = JObject.Parse(await client.GetStringAsync(serverUrl + "stats?username=" + Uri.EscapeDataString(UtilityFunctions.CurrentUser.Username)));
                    // Each field is read as a long, and "N0" adds group separators with no
                    // decimals: 12345 becomes "12,345" in an English culture.
                    DatabaseCount = ((long)stats["DatabaseCount"]).ToString("N0");
                    PersonalCount = ((long)stats["PersonalCount"]).ToString("N0");
                    TotalUsers = ((long)stats["TotalUsers"]).ToString("N0");
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing field or a bad reply, is only logged, and the
                // counts keep their previous values.
                UtilityFunctions.LogToFile("Refreshing the counts failed: " + ex.Message);
            }
        }
    }
}
