using Api;

namespace BrowserLibrary.Model
{
    /// <summary>
    /// Represents the node of the TreeView which correspond to the Image Texture Model
    /// </summary>
    class ImageTexturePaletteViewNode : BasePaletteViewNode
    {
        /// <summary>
        /// Initializes a new instance of the ImageTexturePluginTreeViewNode class
        /// </summary>
        /// <param name="name">Name of the ImageTexture node</param>
        /// <param name="dataPath">Path of the ImageTexture node</param>
        public ImageTexturePaletteViewNode(string name, string dataPath = null)
            : base(name, dataPath)
        {
        }

        /// <summary>
        /// Creates the node of the list view 
        /// </summary>
        /// <param name="pluginTreeViewNode">The father node of the list view node</param>
        /// <param name="imagePath">image path of the list view node</param>
        /// <param name="dataPath">_3tex path of the list view node</param>
        /// <param name="isGif">whether the list view node</param>
        /// <returns>The list view node</returns>
        protected override BasePaletteListViewNode CreatePaletteListViewNode(BasePaletteViewNode pluginTreeViewNode, string imagePath = null, string dataPath = null, bool isGif = false)
        {
            // the param isGif is not used here, since ImageTexture model has _3tex data not image path.
            return new ImageTexturePaletteListViewNode(pluginTreeViewNode, imagePath, dataPath);
        }
    }
}
