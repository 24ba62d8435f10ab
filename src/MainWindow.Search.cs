using System.Runtime.CompilerServices;
using System.Windows;

namespace YouBit
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Starts conversion of the videos selected in the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartConversion_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
