using System.Windows.Media;

namespace MoonyPlugin
{
    /// <summary>
    /// One extra tab of a plugin's page in Options.
    /// </summary>
    public class SettingsTab
    {
        /// <summary>Shown as the tab's header text.</summary>
        public string HeaderText { get; set; }

        /// <summary>Shown before the header text; may be null.</summary>
        public ImageSource HeaderImageSource { get; set; }

        /// <summary>Becomes the tab's Content.</summary>
        public object Content { get; set; }
    }
}
