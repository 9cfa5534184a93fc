using System.Collections.Generic;
using System.Windows;

namespace MoonyPlugin
{
    /// <summary>
    /// A desktop widget. The host creates every public, concrete type implementing this interface
    /// that it finds in Plugins/*.dll, through its public parameterless constructor.
    /// </summary>
    public interface IPlugin
    {
        /// <summary>Titles the widget window and its tab in Options, and keys its saved settings.</summary>
        string Name { get; }

        /// <summary>Set as the Child of the widget window's Viewbox after Initialize.</summary>
        UIElement DesktopElement { get; }

        /// <summary>Called each time the plugin is turned on, before its window is shown.</summary>
        void Initialize();

        /// <summary>Called each time the plugin is turned off, before its window is closed.</summary>
        void Dispose();

        /// <summary>Each Options window appends these tabs after Position, Size and Rotate; null adds none.</summary>
        List<SettingsTab> GetNewSettingsTabs();
    }
}
