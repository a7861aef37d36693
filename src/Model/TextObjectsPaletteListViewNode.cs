/*
 * A text-object list entry that always uses a large image; retrieving its data marks it selected,
 * records the current title index and returns the data path itself.
 */
using System.Windows;
using System.Windows.Shell;
using Title3DAdapter;

namespace BrowserLibrary.Model
{
    internal class TextObjectsPaletteListViewNode : BasePaletteListViewNode
    {
        public TextObjectsPaletteListViewNode(BasePaletteViewNode pluginTreeViewNode, string imagePath = null, string dataPath = null, bool isGif = false)
            : base(pluginTreeViewNode, imagePath, dataPath, isGif)
        {

        }

        public override bool IsLargeImage
        {
            get { return true; }
        }

        protected override object RetrieveData()
        {
            IsSelected = true;

            AppliedTitlesList.Add(PluginTreeViewNode.TitleSelectedIndex);
            return base.DataPath;
        }
    }
}
