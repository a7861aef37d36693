using Api;

namespace BrowserLibrary.Model
{
    /// <summary>
    /// Represents the node of the TreeView which correspond to the Lights Model
    /// </summary>
    class LightsPaletteViewNode : BasePaletteViewNode
    {
        /// <summary>
        /// Initializes a new instance of the LightsPluginTreeViewNode class
        /// </summary>
        /// <param name="name">Name of the Lights node</param>
        /// <param name="dataPath">Path of the Lights node</param>
        public LightsPaletteViewNode(string name, string dataPath = null)
            : base(name, dataPath)
        {
        }

        /// <summary>
        /// Creates the node of the list view 
        /// </summary>
        /// <param name="pluginTreeViewNode">The father node of the list view node</param>
        /// <param name="imagePath">image path of the list view node</param>
        /// <param name="dataPath">3lgt path of the list view node</param>
        /// <param name="isGif">whether the list view node</param>
        /// <returns>The list view node</returns>
        protected override BasePaletteListViewNode CreatePaletteListViewNode(BasePaletteViewNode pluginTreeViewNode, string imagePath = null, string dataPath = null, bool isGif = false)
        {
            // the param isGif is not used here, since Lights model has 3lgt data not image path.
            return new LightsPaletteListViewNode(pluginTreeViewNode, imagePath, dataPath);
        }
    }
}
