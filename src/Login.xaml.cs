/*
 * Runs a login window that first shows a terms-and-conditions dialog unless saved settings record
 * that the terms were accepted. It then checks the typed credentials through TryLogin, and either
 * opens the main window or queues an error in a snackbar. The static Instance holds the most
 * recently built window, so a new window can close the dialog on the one before it. Accepting the
 * terms saves the flag to application settings, so later launches skip the dialog.
 */
namespace YouBit
{
    using MaterialDesignThemes.Wpf;
    using Microsoft.Win32;
    using Newtonsoft.Json;
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Windows.Navigation;
    using YouBit.Properties;
    using YouBit.Utility;
    using static Utility.UtilityFunctions;
    using Settings = YouBit.Properties.Settings;


    /// <summary>
    /// Interaction logic for Login.xaml
    /// </summary>
    public partial class Login : Window
    {
        /// <summary>
        /// Every constructor call reassigns this to the newest window, and nothing here clears it
        /// when a window closes.
        /// </summary>
        public static Login Instance
        {
            get;
            set;
        }

        public Login()
        {
            if(Settings.Default.AcceptedTermsConditions)
            {
                // This runs before Instance is reassigned below, so it reaches the previous window
                // rather than this one.
                if(Instance != null)
                    DialogHost.CloseDialogCommand.Execute(null, Instance.LoginWindow);

                DataContext = Settings.Default;
            }

            Instance = this;

            InitializeComponent();

            // This must follow InitializeComponent, because the named LoginWindow element is only
            // assigned there.
            if(Settings.Default.AcceptedTermsConditions)
                DialogHost.CloseDialogCommand.Execute(null, LoginWindow);
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            URLExtensions.Open(e.Uri.AbsoluteUri);
        }

        private void ButtonAcceptTerms_Click(object sender, RoutedEventArgs e)
        {
            Settings.Default.AcceptedTermsConditions = true;
            // Saving lets the next constructor see the flag and close the dialog at once.
            Settings.Default.Save();
            DialogHost.CloseDialogCommand.Execute(null, LoginWindow);
        }

        /// <summary>
        /// Shows a new message in the snackbar queue
        /// </summary>
        /// <param name="message"></param>
        private void Notify(string message)
        {
            var messageQueue = snackbarNotify.MessageQueue;

            /// Just title casing the first character
            message = message.Substring(0, 1).ToUpper() + message.Substring(1);

            // Invoke runs the enqueue on the window's UI thread, so Notify also works when called
            // from another thread.
            Dispatcher.Invoke(() =>
            {
                /// Put the message into the MessageQueue
                messageQueue.Enqueue(message);
            });
        }

        private void TextBoxUsername_TextChanged(object sender, EventArgs e)
        {
            // The panel is revealed on the first edit and is not hidden again here.
            StackPanelMisc.Visibility = Visibility.Visible;
        }

        private void TitleBar_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            LoginWindow.DragMove();
        }

        private void ButtonContinue_Click(object sender, RoutedEventArgs e)
        {
            LogToFile("Attempting Login");

            // On success the main window is shown and this window closes; on failure the window
            // stays open for another try.
            if (UtilityFunctions.TryLogin(TextBoxUsername.Text, TextBoxPassword.Password))
            {
                /// Login Success
                StackPanelParent.Visibility = Visibility.Hidden;
                TextBlockLoginSuccess.Visibility = Visibility.Visible;

                new MainWindow().Show();
                Close();
            }
            else
            {
                /// Login Failure
                this.Notify("Invalid Credentials");
            }
        }
    }
}
