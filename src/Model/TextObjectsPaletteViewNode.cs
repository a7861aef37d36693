/*
 * The palette category node for text objects. It uses large images, shows ten entries per display
 * and creates text-object list entries. It sets its selected title index directly when a title is
 * added or deleted, and leaves other title changes to the base class.
 */
using System;
using Api;

namespace BrowserLibrary.Model
{
    internal class TextObjectsPaletteViewNode : BasePaletteViewNode
    {
        public TextObjectsPaletteViewNode(string name, string dataPath = null)
            : base(name, dataPath)
        {
        }

        public override bool IsLargeImage
        {
            get { return true; }
        }
        
        public override void Title3DTitleChanged(object sender, Title3DTitleChangedEventArgs e)
        {
            // Changes raised by this node itself are ignored.
            if (sender != this)
            {
                if(e.Action == Title3DTitleChangedAction.TitleDeleted || 
                    e.Action == Title3DTitleChangedAction.TitleAdded)
                {
                    // For additions and deletions, ChangedItem must be an int index, and it
                    // becomes the selected title.
                    TitleSelectedIndex = (int)e.ChangedItem;
                }
                else
                {
                    base.Title3DTitleChanged(sender, e);
                }
            }
        }

        protected override int DisplayCount
        {
            get
            {
                return 10;
            }
        }

        protected override BasePaletteListViewNode CreatePaletteListViewNode(BasePaletteViewNode pluginTreeViewNode, string imagePath = null, string dataPath = null, bool isGif = false)
        {
            // Entries made here return their data path as their data.
            return new TextObjectsPaletteListViewNode(pluginTreeViewNode, imagePath, dataPath);
        }
    }
}
