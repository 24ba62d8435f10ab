// Stand-in for YouBit's sign-in service, which is not part of this repository: an HTTP server
// that signs in the accounts of accounts.json beside it and counts their conversions.
namespace SignInServer
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text.Json;
    using System.Threading;
    using System.Threading.Tasks;

    public class Account
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public int Conversions { get; set; }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://localhost:5000/";
            Start(prefix, Path.Combine(AppContext.BaseDirectory, "accounts.json"));
            Console.WriteLine("Sign-in stand-in listening on " + prefix + ", Ctrl+C stops it.");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Serves POST login and GET stats on the prefix until the returned listener stops.
        /// </summary>
        public static HttpListener Start(string prefix, string accountsFile)
        {
            Account[] accounts = JsonSerializer.Deserialize<Account[]>(File.ReadAllText(accountsFile));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                    Answer(await listener.GetContextAsync(), accounts);
            });
            return listener;
        }

        private static void Answer(HttpListenerContext context, Account[] accounts)
        {
            string path = context.Request.Url.AbsolutePath;
            if (context.Request.HttpMethod == "POST" && path.EndsWith("/login"))
            {
                Account given = JsonSerializer.Deserialize<Account>(context.Request.InputStream);
                Account account = accounts.FirstOrDefault(a => a.Username == given.Username && a.Password == given.Password);
                if (account == null)
                    context.Response.StatusCode = 401;
                else
                    JsonSerializer.Serialize(context.Response.OutputStream, new { account.Username });
            }
            else if (context.Request.HttpMethod == "GET" && path.EndsWith("/stats"))
            {
                string name = context.Request.QueryString["username"];
                JsonSerializer.Serialize(context.Response.OutputStream, new
                {
                    DatabaseCount = accounts.Sum(a => a.Conversions),
                    PersonalCount = accounts.Where(a => a.Username == name).Sum(a => a.Conversions),
                    TotalUsers = accounts.Length
                });
            }
            else
            {
                context.Response.StatusCode = 404;
            }
            context.Response.Close();
        }
    }
}
