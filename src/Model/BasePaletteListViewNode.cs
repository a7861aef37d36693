/*
 * Represents one preset in a category's list. It holds the thumbnail and data file paths, the
 * selection flag, and the indexes of the titles the preset has been applied to. Reading DataValue
 * both parses the data through the overridable RetrieveData and records the application against
 * the parent node's TitleSelectedIndex. BasePaletteViewNode.Title3DTitleChanged later reads and
 * edits AppliedTitlesList to keep selection in step with the editor.
 */
using Api;
using Api.AttributesData;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BrowserLibrary.Model
{
    /// <summary>
    /// Represents the node of the ListView which correspond to Palette
    /// </summary>
    public class BasePaletteListViewNode : ObservableObject
    {
        /// <summary>
        /// Palette data.
        /// </summary>
        private object _dataValue;

        /// <summary>
        /// Whether the preset image is gif.
        /// </summary>
        private bool _isGif;
        private bool _isSelected;

        /// <summary>
        /// List of title which apply this preset effect .
        /// </summary>
        private List<int> _appliedTitlesList;

        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        /// <param name="pluginTreeViewNode">Title palette node.</param>
        /// <param name="imagePath">Image path.</param>
        /// <param name="dataPath">Data path.</param>
        /// <param name="isGif">Whether the image is gif format.</param>
        public BasePaletteListViewNode(BasePaletteViewNode pluginTreeViewNode, string imagePath = null, string dataPath = null, bool isGif = false)
        {
            PluginTreeViewNode = pluginTreeViewNode;
            // Non-GIF thumbnails are decoded into PluginImage here; GIF nodes leave PluginImage
            // null and expose only ImagePath. new Uri needs an absolute path, which the scanning
            // nodes supply by combining with the assembly folder.
            if (!isGif && !string.IsNullOrEmpty(imagePath))
            {
                var img = new BitmapImage();
                img.BeginInit();
                img.UriSource = new Uri(imagePath);
                img.EndInit();
                PluginImage = img;
            }
            // ImagePath is set by a task queued to the caller's synchronization context, so it
            // reads null until that task runs. Construction throws on a thread that has no such
            // context.
            Task.Factory.StartNew(
                () =>
                {
                    ImagePath = imagePath;
                },
                System.Threading.CancellationToken.None,
                TaskCreationOptions.LongRunning,
                TaskScheduler.FromCurrentSynchronizationContext()
            );
                
            DataPath = dataPath;
            IsGif = isGif;
            _appliedTitlesList = new List<int>();
        }

        /// <summary>
        /// Gets node of the ListView plugin node, it's Palette node.
        /// </summary>
        public BasePaletteViewNode PluginTreeViewNode { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the node is selected or not
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    Notify("IsSelected");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the node is gif or not
        /// </summary>
        public bool IsGif
        {
            get
            {
                return _isGif;
            }

            set
            {
                if (_isGif != value)
                {
                    _isGif = value;
                    Notify("IsGif");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the preset photo is large image.
        /// </summary>
        public virtual bool IsLargeImage { get { return false; } }

        /// <summary>
        /// Gets the image of the ListView plugin node
        /// </summary>
        public ImageSource PluginImage { get; private set; }

        /// <summary>
        /// Gets the image path of the ListView plugin node
        /// </summary>
        public string ImagePath { get; private set; }

        /// <summary>
        /// Gets the data path of the ListView plugin node
        /// </summary>
        public string DataPath { get; private set; }

        /// <summary>
        /// Gets the _dataValue of the plugin
        /// </summary>
        public virtual object DataValue
        {
            get
            {
                // Parsed once and cached. A null result is not cached, so RetrieveData runs again
                // on the next read.
                if (_dataValue == null)
                {
                    _dataValue = RetrieveData();
                }
                // Every read counts as applying the preset: it marks the node selected and appends
                // the parent's current title index. Two reads while title 3 is selected leave
                // AppliedTitlesList as [3, 3].
                IsSelected = true;
                AppliedTitlesList.Add(PluginTreeViewNode.TitleSelectedIndex);
                return _dataValue;
            }
        }

        /// <summary>
        /// Gets list of title which apply this preset effect.
        /// </summary>
        public List<int> AppliedTitlesList
        {
            // Exposes the live list, not a copy; BasePaletteViewNode removes entries from it
            // directly.
            get { return _appliedTitlesList; }
        }
        /// <summary>
        /// Sets property _dataValue from _data
        /// Defines which node to get the data
        /// </summary>
        /// <returns>The data in the ListView plugin node</returns>
        protected virtual object RetrieveData()
        {
            // The base node has no parser and always yields null; subclasses read their own file
            // format.
            return null;
        }
    }
}
