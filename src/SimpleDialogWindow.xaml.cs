/*
 * Shows a question with a title and a set of buttons chosen by the options value, and stores the
 * clicked choice in the public Answer field for the caller to read after the window closes.
 * Question and QuestionTitle raise PropertyChanged so that bindings in the layout pick up new
 * values. The constructor calls InitializeComponent before UpdateOptions because the buttons are
 * named elements that only exist after it.
 */
namespace YouBit
{
    using MaterialDesignThemes.Wpf;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using YouBit.Utility;

    /// <summary>
    /// Interaction logic for SimpleDialogWindow.xaml
    /// </summary>
    public partial class SimpleDialogWindow : Window, INotifyPropertyChanged
    {
        #region UI Interface
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// Only OK, Yes and No change this, so closing through the solo OK, Cancel or the title bar
        /// leaves it as NONE.
        /// </summary>
        public UserDialogResponse Answer = UserDialogResponse.NONE;
        #region Buttons ( starts with [Button] )
        string _Question;
        public string Question
        {
            get { return _Question; }
            set
            {
                _Question = value;
                // Passing the name explicitly gives the same result as the CallerMemberName
                // default.
                NotifyPropertyChanged("Question");
            }
        }
        public string QuestionTitle
        {
            get { return _QuestionTitle; }
            set
            {
                _QuestionTitle = value;
                NotifyPropertyChanged("QuestionTitle");
            }
        }

        private string _QuestionTitle;

        public SimpleDialogWindow(string question, string title = "", UserDialogOptions options = UserDialogOptions.OKCANCEL)
        {
            InitializeComponent();

            Question = question;
            QuestionTitle = title;

            UpdateOptions(options);

            // This is set after the text and buttons are in place, so the window fits the
            // question.
            SizeToContent = SizeToContent.WidthAndHeight;
        }

        void UpdateOptions(UserDialogOptions options)
        {
            switch (options)
            {
                case UserDialogOptions.OK:
                    ButtonOKSolo.Visibility = Visibility.Visible;
                    break;
                case UserDialogOptions.OKCANCEL:
                    ButtonOK.Visibility = Visibility.Visible;
                    ButtonCancel.Visibility = Visibility.Visible;
                    break;
                case UserDialogOptions.YESNO:
                    ButtonYes.Visibility = Visibility.Visible;
                    ButtonNo.Visibility = Visibility.Visible;
                    break;
                // Any other option makes no button visible here.
                default:
                    break;
            }
        }

        private void ButtonOKSolo_Click(object sender, RoutedEventArgs e)
        {
            // Answer is not set here, so a caller using the OK option reads NONE after the click.
            Close();
        }

        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            Answer = UserDialogResponse.OK;
            Close();
        }

        private void ButtonYes_Click(object sender, RoutedEventArgs e)
        {
            Answer = UserDialogResponse.YES;
            Close();
        }

        private void ButtonNo_Click(object sender, RoutedEventArgs e)
        {
            Answer = UserDialogResponse.NO;
            Close();
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel also leaves Answer as NONE instead of setting a separate value.
            Close();
        }
        #endregion ( end )
    }
}
