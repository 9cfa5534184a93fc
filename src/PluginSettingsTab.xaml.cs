/*
 * A TabItem with an image and text header. Its two dependency properties hold the header's values,
 * with Text defaulting to empty and ImageSource to null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MoonyDesk
{
    public partial class PluginSettingsTab : TabItem
    {
        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(PluginSettingsTab), new PropertyMetadata(null));

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(PluginSettingsTab), new PropertyMetadata(string.Empty));

        public PluginSettingsTab()
        {
            InitializeComponent();
            // Pointing the header's DataContext at this tab lets the header's bindings read Text
            // and ImageSource.
            header.DataContext = this;
        }
    }
}
