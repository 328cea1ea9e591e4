using Microsoft.Maps.Plugins;

namespace Microsoft.Maps.Core
{
    /// <summary>
    /// Contract for an IsolatedStorageManager
    /// Note this type is only defined to show the public facing API for IsolationStorageManager.
    /// </summary>
    public abstract class IsolatedStorageContract
    {
        /// <summary>
        /// Gets the plugin specific isolated storage settings.
        /// </summary>
        /// <param name="pluginToken">The plugin token.</param>
        public abstract PluginIsolatedStorageSettings GetPluginSpecificIsolatedStorageSettings(PluginToken pluginToken);

        /// <summary>
        /// Gets the plugin specific isolated storage file.
        /// </summary>
        /// <param name="pluginToken">The plugin token.</param>
        public abstract PluginIsolatedStorageFile GetPluginSpecificIsolatedStorageFile(PluginToken pluginToken);
    }
}
