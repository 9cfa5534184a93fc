/*
 * Builds one tab per loaded plugin, with a check box in the header that switches the plugin on or
 * off and a PluginSettingsCtrl as the tab's content while it is on. Checking the box calls
 * Activate and then builds the control; unchecking removes the control and calls Diactivate. When
 * the window closes, each plugin's state is written into Settings.Default and saved.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Controls = System.Windows.Controls;
using System.Windows.Media;
using MoonyDesk.Properties;

namespace MoonyDesk
{
    /// <summary>
    /// SettingsWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SettingsWindow : Window
    {
        public SettingsWindow()
        {
            InitializeComponent();
            try
            {
                foreach (var plugin in PluginSystem.LoadedPlugins)
                {
                    var tabItem = new Controls.TabItem();

                    var checkBox = new Controls.CheckBox();
                    // IsChecked is set before the handlers are attached, so showing the current
                    // state does not activate the plugin again.
                    checkBox.IsChecked = plugin.Active;
                    checkBox.Checked += new RoutedEventHandler(cb_Checked);
                    checkBox.Unchecked += new RoutedEventHandler(cb_Unchecked);
                    checkBox.Tag = plugin;

                    var textBlock = new Controls.TextBlock();
                    textBlock.Text = plugin.Name;

                    var stackPanel = new Controls.StackPanel();
                    stackPanel.Orientation = Controls.Orientation.Horizontal;
                    stackPanel.Children.Add(checkBox);
                    stackPanel.Children.Add(textBlock);

                    tabItem.Header = stackPanel;

                    if (plugin.Active) tabItem.Content = new PluginSettingsCtrl(plugin);

                    this.tabControl.Items.Add(tabItem);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Settings initialize error:\n" + e.ToString());
            }
        }

        /// <summary>
        /// The plugin is activated before its PluginSettingsCtrl is built, because that control
        /// reads MainWindow and hides itself when the plugin is inactive.
        /// </summary>
        void cb_Checked(object sender, RoutedEventArgs e)
        {
            var cb = sender as Controls.CheckBox;
            var plugin = cb.Tag as LoadedPlugin;

            var parent = VisualTreeHelper.GetParent(cb);
            // The check box sits inside the header's StackPanel, so the loop climbs the visual
            // tree until it reaches the enclosing TabItem.
            while (parent.GetType() != typeof(Controls.TabItem))
                parent = VisualTreeHelper.GetParent(parent);

            (parent as Controls.TabItem).IsSelected = true;

            (cb.Tag as LoadedPlugin).Activate();

            (parent as Controls.TabItem).Content = new PluginSettingsCtrl(plugin);
            (parent as Controls.TabItem).InvalidateVisual();
        }

        /// <summary>
        /// The tab's content, which is bound to the plugin's window, is removed before Diactivate
        /// closes that window.
        /// </summary>
        void cb_Unchecked(object sender, RoutedEventArgs e)
        {
            var cb = sender as Controls.CheckBox;
            var parent = VisualTreeHelper.GetParent(cb);
            while (parent.GetType() != typeof(Controls.TabItem))
                parent = VisualTreeHelper.GetParent(parent);

            (parent as Controls.TabItem).Content = null;

            (cb.Tag as LoadedPlugin).Diactivate();

            (parent as Controls.TabItem).InvalidateVisual();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            foreach (var plugin in PluginSystem.LoadedPlugins)
            {
                SaveSettings(plugin);
            }
        }

        /// <summary>
        /// Active is saved for every plugin, but placement only for active ones; an inactive plugin
        /// keeps the values Diactivate wrote when it was switched off. Save runs once per plugin.
        /// </summary>
        private void SaveSettings(LoadedPlugin plugin)
        {
            Settings.Default.actives[plugin.Name] = plugin.Active.ToString();
            if (plugin.Active)
            {
                Settings.Default.xPositions[plugin.Name] = plugin.MainWindow.Left.ToString();
                Settings.Default.yPositions[plugin.Name] = plugin.MainWindow.Top.ToString();
                Settings.Default.movables[plugin.Name] = plugin.MainWindow.Movable.ToString();
                Settings.Default.topmosts[plugin.Name] = plugin.MainWindow.Topmost2.ToString();
                Settings.Default.sizes[plugin.Name] = plugin.MainWindow.viewBox.Width.ToString();
                Settings.Default.angles[plugin.Name] = plugin.MainWindow.rotate.Angle.ToString();
            }

            Settings.Default.Save();
        }    
    }
}
