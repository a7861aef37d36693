using Api;

namespace BrowserLibrary.Model
{
    /// <summary>
    /// Represents the node of the TreeView which correspond to the Color Model
    /// </summary>
    class ColorPaletteViewNode : BasePaletteViewNode
    {
        /// <summary>
        /// Initializes a new instance of the ColorPluginTreeViewNode class
        /// </summary>
        /// <param name="name">Name of the Color node</param>
        /// <param name="dataPath">Path of the Color node</param>
        public ColorPaletteViewNode(string name, string dataPath = null)
            : base(name, dataPath)
        {
        }

        /// <summary>
        /// Creates the node of the list view 
        /// </summary>
        /// <param name="pluginTreeViewNode">The father node of the list view node</param>
        /// <param name="imagePath">image path of the list view node</param>
        /// <param name="dataPath">3clr path of the list view node</param>
        /// <param name="isGif">whether the list view node</param>
        /// <returns>The list view node</returns>
        protected override BasePaletteListViewNode CreatePaletteListViewNode(BasePaletteViewNode pluginTreeViewNode, string imagePath = null, string dataPath = null, bool isGif = false)
        {
            // the param isGif is not used here, since Color model has 3clr data not image path.
            return new ColorPaletteListViewNode(pluginTreeViewNode, imagePath, dataPath);
        }
    }
}
