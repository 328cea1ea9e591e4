// Stand-in for the plug-in host's PluginToken (namespace Microsoft.Maps.Plugins): the token the
// host hands each plug-in. The library calls no member of it.
namespace Microsoft.Maps.Plugins
{
    /// <summary>
    /// Identifies a plug-in to its host.
    /// </summary>
    public class PluginToken
    {
    }
}
