/*
 * Lists the material gallery presets. It scans the PaletteData folder exactly as
 * BasePaletteViewNode does, but caps the list through DisplayCount. Each item is built as a
 * MaterialGalleryPaletteListViewNode, with isGif fixed to false whatever the caller passes.
 */
using Api;

namespace BrowserLibrary.Model
{
    /// <summary>
    /// Represents the node of the TreeView which correspond to the material Gallery Model
    /// </summary>
    class MaterialGalleryPaletteViewNode : BasePaletteViewNode
    {
        /// <summary>
        /// Initializes a new instance of the MaterialGalleryPluginTreeViewNode class
        /// </summary>
        /// <param name="name">Name of the Material Gallery node</param>
        /// <param name="dataPath">Path of the Material Gallery node</param>
        public MaterialGalleryPaletteViewNode(string name, string dataPath = null)
            : base(name, dataPath)
        {
        }

        /// <summary>
        /// Display Count of material palette .
        /// </summary>
        protected override int DisplayCount
        {
            // Only the first four .ucd files, in the order Directory.GetFiles returns them, are
            // listed. A folder of 10 presets shows 4, and a folder of 2 shows 2.
            get { return 4; }
        }

        /// <summary>
        /// Creates the node of the list view 
        /// </summary>
        /// <param name="pluginTreeViewNode">The father node of the list view node</param>
        /// <param name="imagePath">image path of the list view node</param>
        /// <param name="dataPath">_3mmp path of the list view node</param>
        /// <param name="isGif">whether the list view node</param>
        /// <returns>The list view node</returns>
        protected override BasePaletteListViewNode CreatePaletteListViewNode(BasePaletteViewNode pluginTreeViewNode, string imagePath = null, string dataPath = null, bool isGif = false)
        {
            // the param isGif is not used , since MaterialGallery model has 3mmt data, not image path.
            return new MaterialGalleryPaletteListViewNode(pluginTreeViewNode, imagePath, dataPath, false);
        }

    }
}
