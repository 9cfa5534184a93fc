/*
 * Runs as a hidden window that loads plugins, restores each one's saved settings, turns on the
 * active ones and puts up a tray icon that opens this window's context menu. Plugin load errors
 * are shown, but startup goes on because PluginSystem still fills LoadedPlugins. A timer trims the
 * process working set every 15 minutes, and the same trim runs after hiding and after the settings
 * window closes. Only one SettingsWindow exists at a time, and its Closed handler clears the
 * reference so the next request builds a new one.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.InteropServices;
using System.Collections.Specialized;
using MoonyDesk.Properties;
using System.Windows.Threading;

namespace MoonyDesk
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Passing -1 for both sizes asks Windows to trim as many pages as it can from the working
        /// set.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "SetProcessWorkingSetSize")]
        static extern bool SetProcessWorkingSetSize(IntPtr handle, IntPtr minSize, IntPtr maxSize);

        private SettingsWindow _settingWnd = null;

        private System.Windows.Forms.NotifyIcon _notifyIcon = new System.Windows.Forms.NotifyIcon();

        public MainWindow()
        {
            InitializeComponent();

            try
            {
                PluginSystem.ReloadPlugins();
            }
            catch (Exception e)
            {
                MessageBox.Show("Plugin loading error:\n" + e.ToString());
            }
            // Runs after ReloadPlugins so that LoadedPlugins is filled; it also activates plugins,
            // which shows their windows.
            PrepareSettings();
            DispatcherTimer timer = new DispatcherTimer(); 
            timer.Interval = TimeSpan.FromMinutes(15);
            timer.Tick += new EventHandler(workingSetTimer_Tick); 
            timer.Start();

            // The main window is hidden, so the notification area icon opens its context menu.
            _notifyIcon.Icon = System.Drawing.SystemIcons.Application;
            _notifyIcon.Text = "MoonyDesk";
            _notifyIcon.Click += new EventHandler(notifyIcon_Click);
            _notifyIcon.Visible = true;
        }

        private void notifyIcon_Click(object sender, EventArgs e)
        {
            ContextMenu.IsOpen = true;
        }

        private void workingSetTimer_Tick(object sender, EventArgs e)
        {
            ClearWorkingSet();
        }
        
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Hidden once loaded, so only the plugin windows and the tray icon stay visible.
            Hide();
            ClearWorkingSet();
        }

        private void ClearWorkingSet()
        {
            IntPtr h = Process.GetCurrentProcess().Handle;
            SetProcessWorkingSetSize(h, new IntPtr(-1), new IntPtr(-1));
        }

        private void PrepareSettings()
        {
            // The serialization form is set before Reload so the StringDictionary values are read
            // back in the same binary form that Save writes.
            Settings.Default.Properties["xPositions"].SerializeAs = SettingsSerializeAs.Binary;
            Settings.Default.Properties["yPositions"].SerializeAs = SettingsSerializeAs.Binary;
            Settings.Default.Properties["movables"].SerializeAs = SettingsSerializeAs.Binary;
            Settings.Default.Properties["topmosts"].SerializeAs = SettingsSerializeAs.Binary;
            Settings.Default.Properties["sizes"].SerializeAs = SettingsSerializeAs.Binary;
            Settings.Default.Properties["angles"].SerializeAs = SettingsSerializeAs.Binary;
            Settings.Default.Properties["actives"].SerializeAs = SettingsSerializeAs.Binary;

            Settings.Default.Reload();

            foreach (LoadedPlugin p in PluginSystem.LoadedPlugins)
            {
                // These checks sit inside the loop, so with no plugins the dictionaries stay null.
                if (Settings.Default.xPositions == null) Settings.Default.xPositions = new StringDictionary();
                if (Settings.Default.yPositions == null) Settings.Default.yPositions = new StringDictionary();
                if (Settings.Default.movables == null) Settings.Default.movables = new StringDictionary();
                if (Settings.Default.topmosts == null) Settings.Default.topmosts = new StringDictionary();
                if (Settings.Default.sizes == null) Settings.Default.sizes = new StringDictionary();
                if (Settings.Default.angles == null) Settings.Default.angles = new StringDictionary();
                if (Settings.Default.actives == null) Settings.Default.actives = new StringDictionary();

                // A null value marks that nothing was saved, which makes LoadedPlugin.Activate
                // fall back to defaults.
                if (!Settings.Default.xPositions.ContainsKey(p.Name)) Settings.Default.xPositions.Add(p.Name, null);
                if (!Settings.Default.yPositions.ContainsKey(p.Name)) Settings.Default.yPositions.Add(p.Name, null);
                if (!Settings.Default.movables.ContainsKey(p.Name)) Settings.Default.movables.Add(p.Name, null);
                if (!Settings.Default.topmosts.ContainsKey(p.Name)) Settings.Default.topmosts.Add(p.Name, null);
                if (!Settings.Default.sizes.ContainsKey(p.Name)) Settings.Default.sizes.Add(p.Name, null);
                if (!Settings.Default.angles.ContainsKey(p.Name)) Settings.Default.angles.Add(p.Name, null);
                if (!Settings.Default.actives.ContainsKey(p.Name))
                {
                    // Only these two names start switched on the first time they are seen; any
                    // other new plugin starts off.
                    if (p.Name.Equals("MoonyClock") || p.Name.Equals("MoonyWeather")) 
                        Settings.Default.actives.Add(p.Name, "true");
                    else Settings.Default.actives.Add(p.Name, "false");
                }

                // Boolean.Parse ignores case, so both "true" here and "True" from bool.ToString in
                // SaveSettings parse.
                if (Boolean.Parse(Settings.Default.actives[p.Name]))
                {
                    p.Activate();
                }
            }
        }

        private void ShowSettingsWnd()
        { 
            // Reuses an open window and brings it to the front instead of opening a second one.
            if (_settingWnd == null)
            {
                _settingWnd = new SettingsWindow();
                _settingWnd.Closed += new EventHandler(wnd_Closed);
                _settingWnd.Show();
            }
            _settingWnd.Activate();
        }

        void wnd_Closed(object sender, EventArgs e)
        {
            // Clearing the reference lets ShowSettingsWnd build a fresh window next time.
            _settingWnd.Closed -= new EventHandler(wnd_Closed);
            _settingWnd = null;
            ClearWorkingSet();
        }

        private void Options_Click(object sender, RoutedEventArgs e)
        {
            ShowSettingsWnd();
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ShowSettingsWnd();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            // The icon is disposed before shutdown so it is removed from the notification area.
            _notifyIcon.Dispose();
            Application.Current.Shutdown();
        }
    }
}
