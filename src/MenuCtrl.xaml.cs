/*
 * Settings page for one plugin. When the plugin is active, the page binds itself to the plugin's
 * DesktopWindow, binds the size and rotate tabs to that window's viewBox and rotate transform, and
 * appends any extra tabs the plugin supplies. The four move buttons shift the window one unit per
 * click and clamp it so it leaves the primary screen by at most its own size. When the plugin is
 * inactive, the control is hidden and holds no window.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls;

namespace MoonyDesk
{
    /// <summary>
    /// MenuCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class PluginSettingsCtrl : UserControl
    {
        private DesktopWindow _mainWindow;
        private LoadedPlugin _plugin;

        public PluginSettingsCtrl(LoadedPlugin Plugin)
        {
            this.InitializeComponent();
            _plugin = Plugin;
            if (_plugin.Active)
            {
                _mainWindow = _plugin.MainWindow;
                this.DataContext = _mainWindow;
                this.SizeTab.DataContext = _mainWindow.viewBox;
                this.RotateTab.DataContext = _mainWindow.rotate;

                var settingsTabs = Plugin.GetNewSettingsTabs();
                // GetNewSettingsTabs may return null, which means no extra tabs.
                if (settingsTabs != null)
                    foreach (var tab in settingsTabs)
                    {
                        PluginSettingsTab newTab = new PluginSettingsTab();
                        newTab.Text = tab.HeaderText;
                        newTab.ImageSource = tab.HeaderImageSource;
                        newTab.Content = tab.Content;

                        this.TabControl.Items.Add(newTab);
                    }
            }
            else this.Visibility = System.Windows.Visibility.Hidden;
        }

        private void MoveUp_Click(object sender, RoutedEventArgs e)
        {
            _mainWindow.Top -= 1;
            // For example, with an ActualHeight of 200, Top stops at -200, which leaves the window
            // just above the top edge of the screen.
            if (_mainWindow.Top < -_mainWindow.ActualHeight) _mainWindow.Top = -_mainWindow.ActualHeight;
        }

        private void MoveDown_Click(object sender, RoutedEventArgs e)
        {
            _mainWindow.Top += 1;
            if (_mainWindow.Top > SystemParameters.PrimaryScreenHeight) _mainWindow.Top = SystemParameters.PrimaryScreenHeight;
        }

        private void MoveLeft_Click(object sender, RoutedEventArgs e)
        {
            _mainWindow.Left -= 1;
            if (_mainWindow.Left < -_mainWindow.ActualWidth) _mainWindow.Left = -_mainWindow.ActualWidth;
        }

        private void MoveRight_Click(object sender, RoutedEventArgs e)
        {
            _mainWindow.Left += 1;
            if (_mainWindow.Left > SystemParameters.PrimaryScreenWidth) _mainWindow.Left = SystemParameters.PrimaryScreenWidth;
        }
    }
}
