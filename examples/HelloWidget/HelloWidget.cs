using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using MoonyPlugin;

namespace HelloWidget
{
    /// <summary>
    /// The example plugin: a line of text on the desktop, with one settings tab that changes its
    /// colour.
    /// </summary>
    public class HelloWidget : IPlugin
    {
        /// <summary>
        /// Placement used until the program has saved one for this plugin.
        /// </summary>
        public double DefaultLeft = 100;
        public double DefaultTop = 100;
        public double DefaultSize = 200;

        private TextBlock _text;

        public string Name { get { return "HelloWidget"; } }

        public UIElement DesktopElement { get { return _text; } }

        /// <summary>
        /// A new element each time, since the window closed by the last Diactivate still holds the
        /// old one.
        /// </summary>
        public void Initialize()
        {
            _text = new TextBlock();
            _text.Text = "Hello";
            _text.Foreground = Brushes.White;
            _text.Background = Brushes.Black;
        }

        public void Dispose()
        {
            _text = null;
        }

        /// <summary>
        /// New tabs on each call, since each Options window builds its own.
        /// </summary>
        public List<SettingsTab> GetNewSettingsTabs()
        {
            var button = new Button();
            button.Content = "Change colour";
            button.Click += new RoutedEventHandler(button_Click);

            var tab = new SettingsTab();
            tab.HeaderText = "Colour";
            tab.Content = button;
            return new List<SettingsTab> { tab };
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            if (_text.Foreground == Brushes.White) _text.Foreground = Brushes.Yellow;
            else _text.Foreground = Brushes.White;
        }
    }
}
