/*
 * Finds plugins by loading every .dll in the Plugins folder under the application base directory
 * and creating an instance of each public, non-abstract type that implements MoonyPlugin.IPlugin.
 * Each instance is then wrapped in a LoadedPlugin together with default values read by reflection
 * from its public fields. Calling ReloadPlugins again clears both lists and rebuilds them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Windows.Controls;
using System.Windows;

using MoonyPlugin;

namespace MoonyDesk
{
    public class PluginSystem
    {
        public static List<LoadedPlugin> LoadedPlugins { get; private set; }

        private static List<IPlugin> _plugins;

        public static void ReloadPlugins()
        {
            if (_plugins == null) _plugins = new List<IPlugin>();
            else _plugins.Clear();
            // Whatever is thrown, the plugins created so far are still wrapped, so LoadedPlugins
            // is never left null.
            try
            {
                // A missing Plugins folder throws here before any file is tried; the finally block
                // still leaves LoadedPlugins as an empty list.
                var files = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory + "\\Plugins\\", "*.dll");
                // A file that is not a valid assembly, or a type that fails, is skipped and the
                // other files and types still load; the last such error is thrown after the loop.
                Exception loadError = null;
                foreach (string file in files)
                {
                    try
                    {
                        Assembly assembly = Assembly.LoadFrom(file);

                        // The interface is matched by its full name, with case ignored.
                        var pluginTypes =
                              from t in assembly.GetTypes()
                              where t.IsPublic && !t.IsAbstract && t.GetInterface(
                                                    "MoonyPlugin.IPlugin", true) != null
                              select t;

                        foreach (Type type in pluginTypes)
                        {
                            // Each type needs a public parameterless constructor; a failure in
                            // GetTypes skips this file.
                            try
                            {
                                // The type is looked up again by its full name in the same
                                // assembly before it is created.
                                IPlugin plugin = (IPlugin)(Activator.CreateInstance(
                                                             assembly.GetType(type.ToString())));
                                _plugins.Add(plugin);
                            }
                            catch (Exception e) { loadError = e; }
                        }
                    }
                    catch (Exception e) { loadError = e; }
                }
                if (loadError != null) throw loadError;
            }
            finally
            {
                InitializePlugins();
            }
        }

        private static void InitializePlugins()
        {
            if (LoadedPlugins == null) LoadedPlugins = new List<LoadedPlugin>();
            else LoadedPlugins.Clear();

            foreach (IPlugin plugin in _plugins)
            {
                LoadedPlugin lPlugin = new LoadedPlugin(plugin, GetDefaultValues(plugin.GetType(), plugin));
                LoadedPlugins.Add(lPlugin);
            }
        }

        /// <summary>
        /// Only fields with an exact name and type are taken. A public double DefaultTop = 100
        /// gives "DefaultTop" mapped to 100.0, while an int DefaultTop is skipped. GetFields
        /// returns public fields only, so non-public defaults are ignored.
        /// </summary>
        private static Dictionary<string, object> GetDefaultValues(Type pluginType, IPlugin plugin)
        {
            Dictionary<string, object> defaultValues = new Dictionary<string, object>();

            var fields = pluginType.GetFields();
            foreach (var f in fields)
            {
                if (
            (f.Name.Equals("DefaultTop") && f.FieldType == typeof(double)) ||
            (f.Name.Equals("DefaultLeft") && f.FieldType == typeof(double)) ||
            (f.Name.Equals("DefaultSize") && f.FieldType == typeof(double)) ||
            (f.Name.Equals("DefaultTopMost") && f.FieldType == typeof(Boolean)) ||
            (f.Name.Equals("DefaultMovable") && f.FieldType == typeof(Boolean)) ||
            (f.Name.Equals("DefaultAngle") && f.FieldType == typeof(double)))
                    defaultValues.Add(f.Name, f.GetValue(plugin));
            }

            return defaultValues;
        }
    }
}
