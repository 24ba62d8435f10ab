/*
 * Loads its window layout from XAML through InitializeComponent in the constructor and has no
 * logic or state of its own.
 */
namespace YouBit
{
    using MaterialDesignThemes.Wpf;
    using System.Windows;
    using System.Windows.Controls;
    using YouBit.Utility;
    using static YouBit.Utility.UtilityFunctions;

    /// <summary>
    /// Interaction logic for RowDetailsTemplate.xaml
    /// </summary>
    public partial class RowDetailsTemplate : Window
    {
        public RowDetailsTemplate()
        {
            InitializeComponent();
        }
    }
}
