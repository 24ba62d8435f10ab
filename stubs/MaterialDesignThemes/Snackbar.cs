// Stand-in for MaterialDesignThemes.Wpf.Snackbar and its message queue (package not served here):
// a bar that shows each enqueued message for a few seconds.
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MaterialDesignThemes.Wpf
{
    public class Snackbar : Label
    {
        public Snackbar()
        {
            MessageQueue = new SnackbarMessageQueue(this);
            Background = Brushes.DimGray;
            Foreground = Brushes.White;
            Visibility = Visibility.Collapsed;
        }

        public SnackbarMessageQueue MessageQueue { get; }
    }

    public class SnackbarMessageQueue
    {
        private readonly Snackbar snackbar;

        public SnackbarMessageQueue(Snackbar snackbar)
        {
            this.snackbar = snackbar;
        }

        public async void Enqueue(object message)
        {
            snackbar.Content = message;
            snackbar.Visibility = Visibility.Visible;
            await Task.Delay(3000);
            if (snackbar.Content == message)
                snackbar.Visibility = Visibility.Collapsed;
        }
    }
}
