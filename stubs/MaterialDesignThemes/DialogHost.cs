// Stand-in for MaterialDesignThemes.Wpf.DialogHost (package not served here): shows DialogContent
// over its content while IsOpen; CloseDialogCommand closes it, from inside the dialog or when
// executed on the window that holds it.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace MaterialDesignThemes.Wpf
{
    public class DialogHost : ContentControl
    {
        public static readonly RoutedCommand CloseDialogCommand = new RoutedCommand();

        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register(
            nameof(IsOpen), typeof(bool), typeof(DialogHost), new PropertyMetadata(false, IsOpenChanged));

        public static readonly DependencyProperty DialogContentProperty = DependencyProperty.Register(
            nameof(DialogContent), typeof(object), typeof(DialogHost));

        private static readonly List<DialogHost> Hosts = new List<DialogHost>();

        private TaskCompletionSource<object> closed;

        static DialogHost()
        {
            // A window handles the command for every dialog host inside it, so a button in the
            // dialog and a call on the window both reach it.
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(CloseDialogCommand, (sender, e) =>
            {
                foreach (DialogHost host in Hosts.Where(h => h.IsInside(sender)))
                    host.IsOpen = false;
            }));
        }

        public DialogHost()
        {
            FrameworkElementFactory dialog = new FrameworkElementFactory(typeof(ContentPresenter));
            dialog.SetBinding(ContentPresenter.ContentProperty, new Binding(nameof(DialogContent)) { RelativeSource = RelativeSource.TemplatedParent });
            dialog.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            dialog.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            FrameworkElementFactory overlay = new FrameworkElementFactory(typeof(Border));
            overlay.SetValue(Border.BackgroundProperty, new SolidColorBrush(Color.FromArgb(160, 0, 0, 0)));
            overlay.SetBinding(VisibilityProperty, new Binding(nameof(IsOpen)) { RelativeSource = RelativeSource.TemplatedParent, Converter = new BooleanToVisibilityConverter() });
            overlay.AppendChild(dialog);
            FrameworkElementFactory grid = new FrameworkElementFactory(typeof(Grid));
            grid.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            grid.AppendChild(overlay);
            Template = new ControlTemplate(typeof(DialogHost)) { VisualTree = grid };
            Hosts.Add(this);
        }

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        public object DialogContent
        {
            get { return GetValue(DialogContentProperty); }
            set { SetValue(DialogContentProperty, value); }
        }

        /// <summary>
        /// Opens the content in the loaded dialog host; the task ends when the dialog closes.
        /// </summary>
        public static Task Show(object content)
        {
            // Picks the last constructed host that is loaded. The library's Show without an
            // identifier throws when more than one host is loaded, and also when the host is
            // already open; this stub checks neither case.
            DialogHost host = Hosts.Last(h => h.IsLoaded);
            host.closed = new TaskCompletionSource<object>();
            host.DialogContent = content;
            host.IsOpen = true;
            // The task ends with null. In the library, Show gives a Task<object> whose result is
            // the parameter passed to the close command.
            return host.closed.Task;
        }

        private static void IsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
                ((DialogHost)d).closed?.TrySetResult(null);
        }

        private bool IsInside(object window)
        {
            DependencyObject node = this;
            while (node != null && node != window)
                node = LogicalTreeHelper.GetParent(node);
            return node != null;
        }
    }
}
