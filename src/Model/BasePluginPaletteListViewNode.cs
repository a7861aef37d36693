/*
 * Resolves a plugin preset to a PluginData that pairs the preset's data file with the plugin
 * loaded from the parent node's dll. The dll is loaded on the first request from any sibling list
 * node and then cached on the parent, where every later request reads it back.
 */
using Api;
using Api.AttributesData;
using BrowserLibrary.Plugins;
using System.IO;

namespace BrowserLibrary.Model
{
    /// <summary>
    /// Represents the node of the ListView which correspond to plugin
    /// </summary>
    class BasePluginPaletteListViewNode : BasePaletteListViewNode
    {
        private string _pluginDllName;
        /// <summary>
        /// Initializes a new instance of the PluginListViewNode class
        /// </summary>
        /// <param name="pluginTreeViewNode">Parent node</param>
        /// <param name="imagePath">Path of the image of the node</param>
        /// <param name="dataPath">Path of the data of the node</param>
        /// <param name="pluginDllName">dll Name of the plugin to load the data</param>
        /// <param name="isGif">Whether the node is gif file</param>
        public BasePluginPaletteListViewNode(BasePaletteViewNode pluginTreeViewNode, string imagePath = null, string dataPath = null, string pluginDllName = null, bool isGif = false)
            : base(pluginTreeViewNode, imagePath, dataPath, isGif)
        {
            _pluginDllName = pluginDllName;
        }

        /// <summary>
        /// Gets the data of the Title
        /// </summary>
        /// <returns>The data in the node</returns>
        protected override object RetrieveData()
        {
            // Returns null when the data file is missing or no dll name was given. File.Exists
            // also reports false for a null path, so the order of the checks does not matter here.
            if (File.Exists(DataPath) && !string.IsNullOrEmpty(DataPath) && !string.IsNullOrEmpty(_pluginDllName))
            {
                string directoryName = Path.GetDirectoryName(DataPath);
                // Only the first request per parent loads the dll. IsPluginLoaded is set whatever
                // LoadPlugin returns, so later siblings reuse that same result.
                if (PluginTreeViewNode is BasePluginPaletteViewNode && !((BasePluginPaletteViewNode)PluginTreeViewNode).IsPluginLoaded)
                {
                    // The dll is expected in the same folder as the preset's data file.
                    string dllPath = Path.Combine(directoryName, _pluginDllName);
                    Title3DAdapter.Title3DPlugin plugin = LoadPluginsUtil.LoadPlugin(dllPath);
                    ((BasePluginPaletteViewNode)PluginTreeViewNode).Title3DPlugin = plugin;
                    ((BasePluginPaletteViewNode)PluginTreeViewNode).IsPluginLoaded = true;
                }

                var pluginData = new PluginData();
                pluginData.dataPath = DataPath;
                // This cast assumes the parent is a BasePluginPaletteViewNode.
                pluginData.title3DPlugin = ((BasePluginPaletteViewNode)PluginTreeViewNode).Title3DPlugin;
                return pluginData;
            }
            return null;
        }
    }
}
