/*
 * Lists bevel presets that are loaded through a plugin dll, using the same scan as
 * BasePluginPaletteViewNode but matching *.ucd thumbnails.
 */
namespace BrowserLibrary.Model
{
    /// <summary>
    /// Represents the node of the TreeView which correspond to the Bevel Model
    /// </summary>
    class BevelPluginPaletteViewNode : BasePluginPaletteViewNode
    {
        /// <summary>
        /// Initializes a new instance of the BevelPluginTreeViewNode class
        /// </summary>
        /// <param name="name">display name of the plugin node</param>
        /// <param name="dataPath">Path of the directory of plugin effects</param>
        /// <param name="pluginDllName">dll name of the effect plugin</param>
        public BevelPluginPaletteViewNode(string name, string dataPath = null, string pluginDllName = null)
            : base(name, dataPath, pluginDllName)
        {
            // Set after the base constructor, replacing its *.gif default. With _isGif false, list
            // nodes decode each thumbnail into a BitmapImage.
            _imageFileType = "*.ucd";
            _isGif = false;
        }
    }
}
