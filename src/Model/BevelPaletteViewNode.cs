using Api;
using System;

namespace BrowserLibrary.Model
{
    /// <summary>
    /// Represents the node of the TreeView which correspond to the Bevel Model
    /// </summary>
    class BevelPaletteViewNode : BasePaletteViewNode
    {
        /// <summary>
        /// Initializes a new instance of the BevelPluginTreeViewNode class
        /// </summary>
        /// <param name="name">Name of the bevel node</param>
        /// <param name="dataPath">Path of the bevel node</param>
        public BevelPaletteViewNode(string name, string dataPath = null)
            : base(name, dataPath)
        {
        }

        /// <summary>
        /// Creates the node of the list view 
        /// </summary>
        /// <param name="pluginTreeViewNode">The father node of the list view node</param>
        /// <param name="imagePath">image path of the list view node</param>
        /// <param name="dataPath">3bvl path of the list view node</param>
        /// <param name="isGif">whether the list view node</param>
        /// <returns>The list view node</returns>
        protected override BasePaletteListViewNode CreatePaletteListViewNode(BasePaletteViewNode pluginTreeViewNode, string imagePath = null, string dataPath = null, Boolean isGif = false)
        {
            // the param isGif is not used here, since Bevel model has 3bvl data not image path.
            return new BevelPaletteListViewNode(pluginTreeViewNode, imagePath, dataPath);
        }
    }
}
