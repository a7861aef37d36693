using Api;

namespace BrowserLibrary.Model
{
    /// <summary>
    /// Represents the node of the TreeView which correspond to the Camera Model
    /// </summary>
    class CameraPaletteViewNode : BasePaletteViewNode
    {
        /// <summary>
        /// Initializes a new instance of the CameraPluginTreeViewNode class
        /// </summary>
        /// <param name="name">name of the Camera node</param>
        /// <param name="dataPath">path of the Camera node</param>
        public CameraPaletteViewNode(string name, string dataPath = null)
            : base(name, dataPath)
        {
        }

        /// <summary>
        /// Creates the node of the list view 
        /// </summary>
        /// <param name="pluginTreeViewNode">The father node of the list view node</param>
        /// <param name="imagePath">image path of the list view node</param>
        /// <param name="dataPath">3cam path of the list view node</param>
        /// <param name="isGif">whether the list view node</param>
        /// <returns>The list view node</returns>
        protected override BasePaletteListViewNode CreatePaletteListViewNode(BasePaletteViewNode pluginTreeViewNode, string imagePath = null, string dataPath = null, bool isGif = false)
        {
            // the param isGif is not used here, since Camera model has 3cam data not image path.
            return new CameraPaletteListViewNode(pluginTreeViewNode, imagePath, dataPath);
        }
    }
}
