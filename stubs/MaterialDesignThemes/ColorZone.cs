// Stand-in for MaterialDesignThemes.Wpf.ColorZone (package not served here): a content control
// that paints its background, so a title bar made of it can be dragged.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]

namespace MaterialDesignThemes.Wpf
{
    public class ColorZone : ContentControl
    {
        public ColorZone()
        {
            FrameworkElementFactory border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            border.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            Template = new ControlTemplate(typeof(ColorZone)) { VisualTree = border };
            Background = SystemColors.HighlightBrush;
            Foreground = SystemColors.HighlightTextBrush;
        }
    }
}
