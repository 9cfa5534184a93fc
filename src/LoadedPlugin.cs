/*
 * Wraps one plugin instance and the desktop window that shows it: the window is created when the
 * plugin is switched on and torn down when it is switched off. Activate places the window from the
 * per-name entries in Settings.Default when one is saved, and otherwise from the plugin's default
 * values. Diactivate writes the window's current state back into those same entries. MainWindow is
 * null while Active is false.
 */
using System;
using System.Collections.Generic;

using MoonyPlugin;
using MoonyDesk.Properties;

namespace MoonyDesk
{
    public class LoadedPlugin
    {
        private Dictionary<string, object> _defaultValues;

        public DesktopWindow MainWindow { get; private set; }
        private IPlugin _plugin;
        public string Name { get { return _plugin.Name; } }

        public bool Active { get; private set; }

        public LoadedPlugin(IPlugin Plugin, Dictionary<string, object> defaulValues)
        {
            _plugin = Plugin;
            Active = false;
            _defaultValues = defaulValues;
        }

        /// <summary>
        /// The plugin is initialized before its DesktopElement is hosted, and the window is shown
        /// before it is placed. The Settings.Default dictionaries must already exist, which
        /// PrepareSettings in MainWindow ensures.
        /// </summary>
        public void Activate()
        {
            _plugin.Initialize();

            MainWindow = new DesktopWindow();
            MainWindow.Title = _plugin.Name;
            MainWindow.viewBox.Child = _plugin.DesktopElement;
            MainWindow.Show();
            this.Active = true;

            // A null entry means nothing was saved for this name; then a default is used if the
            // plugin declares one, or else the window keeps its own value. Saved strings come from
            // ToString and are parsed back here, so "120.5" sets Left to 120.5.
            if (Settings.Default.xPositions[Name] == null)
            {
                if(_defaultValues.ContainsKey("DefaultLeft"))
                    MainWindow.Left = Convert.ToDouble(_defaultValues["DefaultLeft"]);
            }
            else
                MainWindow.Left = Double.Parse(Settings.Default.xPositions[Name]);

            if (Settings.Default.yPositions[Name] == null)
            {
                if (_defaultValues.ContainsKey("DefaultTop"))
                    MainWindow.Top = Convert.ToDouble(_defaultValues["DefaultTop"]);
            }
            else
                MainWindow.Top = Double.Parse(Settings.Default.yPositions[Name]);

            if (Settings.Default.movables[Name] == null)
            {
                if (_defaultValues.ContainsKey("DefaultMovable"))
                    MainWindow.Movable = Convert.ToBoolean(_defaultValues["DefaultMovable"]);
            }
            else
                MainWindow.Movable = Boolean.Parse(Settings.Default.movables[Name]);

            if (Settings.Default.topmosts[Name] == null)
            {
                if (_defaultValues.ContainsKey("DefaultTopMost"))
                    MainWindow.Topmost2 = Convert.ToBoolean(_defaultValues["DefaultTopMost"]);
            }
            else
                MainWindow.Topmost2 = Boolean.Parse(Settings.Default.topmosts[Name]);

            if (Settings.Default.sizes[Name] == null)
            {
                if (_defaultValues.ContainsKey("DefaultSize"))
                    MainWindow.viewBox.Width = Convert.ToDouble(_defaultValues["DefaultSize"]);
            }
            else
                MainWindow.viewBox.Width = Double.Parse(Settings.Default.sizes[Name]);

            if (Settings.Default.angles[Name] == null)
            {
                if (_defaultValues.ContainsKey("DefaultAngle"))
                    MainWindow.rotate.Angle = Convert.ToDouble(_defaultValues["DefaultAngle"]);
            }
            else
                MainWindow.rotate.Angle = Double.Parse(Settings.Default.angles[Name]);
        }

        /// <summary>
        /// State is copied before Close and before MainWindow is nulled, because every value is
        /// read from the window. It only updates the settings in memory; SettingsWindow writes them
        /// to disk.
        /// </summary>
        public void Diactivate()
        {
            Settings.Default.xPositions[Name] = MainWindow.Left.ToString();
            Settings.Default.yPositions[Name] = MainWindow.Top.ToString();
            Settings.Default.movables[Name] = MainWindow.Movable.ToString();
            Settings.Default.topmosts[Name] = MainWindow.Topmost2.ToString();
            Settings.Default.sizes[Name] = MainWindow.viewBox.Width.ToString();
            Settings.Default.angles[Name] = MainWindow.rotate.Angle.ToString();

            _plugin.Dispose();
            MainWindow.Close();
            MainWindow = null;
            Active = false;
        }

        public List<SettingsTab> GetNewSettingsTabs()
        {
            return _plugin.GetNewSettingsTabs();
        }
    }
}
