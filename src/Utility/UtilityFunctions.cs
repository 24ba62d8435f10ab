namespace YouBit.Utility
{
    using Newtonsoft.Json;
    using System;
    using System.IO;
    using System.Net.Http;
    using System.Text;

    public static class UtilityFunctions
    {
        /// <summary>
        /// The user that last signed in.
        /// </summary>
        public static UserClass CurrentUser { get; set; }

        /// <summary>
        /// Posts the name and password to the sign-in service; false when it refuses them or
        /// cannot be reached.
        /// </summary>
        public static bool TryLogin(string user, string password)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, Extensions.Settings<string>(Strings.SettingsSection(), Strings.ServerUrlKey()) + "login")
                    {
                        Content = new StringContent(JsonConvert.SerializeObject(new { Username = user, Password = password }), Encoding.UTF8, "application/json")
                    };
                    HttpResponseMessage response = client.Send(request);
                    if (!response.IsSuccessStatusCode)
                    {
                        LogToFile("Login refused: " + response.StatusCode);
                        return false;
                    }
                    CurrentUser = JsonConvert.DeserializeObject<UserClass>(response.Content.ReadAsStringAsync().Result);
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogToFile("Login failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Appends a dated line to log.txt beside the program.
        /// </summary>
        public static void LogToFile(string message)
        {
            File.AppendAllText(Path.Combine(AppContext.BaseDirectory, "log.txt"), DateTime.Now + " " + message + Environment.NewLine);
        }
    }
}
