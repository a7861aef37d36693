/*
 * Models one category folder in the preset tree. Selecting the node raises
 * PluginTreeViewNodeSelectedChangedEvent and, the first time only, scans the folder and fills
 * Plugins with list nodes built by the overridable CreatePaletteListViewNode. Subclasses therefore
 * choose the list node type and its RetrieveData parser. Title3DTitleChanged keeps
 * TitleSelectedIndex in step with the editor and uses each list node's AppliedTitlesList to sync
 * which presets show as selected. List nodes read TitleSelectedIndex back when their DataValue is
 * taken.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;
using System.Linq;
using System;
using Api;
using System.Reflection;
using System.Collections.ObjectModel;

namespace BrowserLibrary.Model
{
    /// <summary>
    /// Represents the node of the TreeView which correspond to the directory loading the plugin
    /// </summary>
    public class BasePaletteViewNode : ObservableObject, IPluginTreeViewNodeSelectedChangedEvent, ITitle3DTitleChanged
    {
        /// <summary>
        /// value of palette node .
        /// </summary>
        protected ObservableCollection<BasePaletteListViewNode> _plugins;

        /// <summary>
        /// value of the image file GIF.
        /// </summary>
        protected bool _isGif;

        /// <summary>
        /// value of _children.
        /// </summary>
        private ObservableCollection<BasePaletteViewNode> _children;

        /// <summary>
        /// Title selected index dictionary. 
        /// Key Title type . Value Applied Title Index list.
        /// </summary>
        private Dictionary<int, List<int>> _titlePresetsDict;
        private bool _isSelected;
        /// <summary>
        /// Set once AddPalettes has run, even if the folder was missing, so the scan is never
        /// retried for this node.
        /// </summary>
        private bool _isLoaded;
        private bool _isExpanded;

        /// <summary>
        ///  Occurs when the node selected changed.
        /// </summary>
        public event EventHandler<PluginTreeViewNodeSelectedChangedEventArgs> PluginTreeViewNodeSelectedChangedEvent;

        /// <summary>
        /// Initializes a new instance of the PluginTreeViewNode class
        /// </summary>
        /// <param name="name">display name of the plugin node</param>
        /// <param name="dataPath">Path of the directory of plugin effects</param>
        public BasePaletteViewNode(string name, string dataPath = null)
        {
            _isLoaded = false;
            DisplayName = name;
            DataPath = dataPath;
            _titlePresetsDict = new Dictionary<int, List<int>>();
        }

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
                    // Deselection only notifies. Selection also raises the event before the lazy
                    // load, so handlers run before Plugins starts filling.
                    if (_isSelected)
                    {
                        if (PluginTreeViewNodeSelectedChangedEvent != null)
                        {
                            PluginTreeViewNodeSelectedChangedEvent(this, new PluginTreeViewNodeSelectedChangedEventArgs(this));
                        }
                        // Runs the scan only on the first selection; later selections reuse the
                        // existing Plugins.
                        LoadData();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the node is expanded or not
        /// </summary>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    Notify("IsExpanded");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the children of the node
        /// </summary>
        public ObservableCollection<BasePaletteViewNode> Children
        {
            get
            {
                // Created on first read, so the getter never returns null.
                if (_children == null)
                {
                    _children = new ObservableCollection<BasePaletteViewNode>();
                }
                return _children;
            }
        }

        /// <summary>
        /// Gets list of plugins in this node.
        /// </summary>
        public ObservableCollection<BasePaletteListViewNode> Plugins
        {
            get
            {
                // Created on first read and never replaced, so bindings keep the same collection
                // while the scan adds to it.
                if (_plugins == null)
                {
                    _plugins = new ObservableCollection<BasePaletteListViewNode>();
                }
                return _plugins;
            }
        }

        /// <summary>
        /// Gets or sets display name of the plugin node
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// Gets or sets Path of the directory of plugin effects
        /// </summary>
        public string DataPath { get; private set; }

        /// <summary>
        /// Gets or sets the attribute type bound with the node of TreeView
        /// </summary>
        public TitleAttributeType TitleAttributeType { get; set; }

        /// <summary>
        /// Gets or sets the plugin type bound with the node of TreeView
        /// </summary>
        public TitlePluginType PluginType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether gif or jpg is reading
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
        /// Gets the title selected index
        /// </summary>
        public int TitleSelectedIndex { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the preset photo is large image.
        /// </summary>
        public virtual bool IsLargeImage { get { return false; } }

        /// <summary>
        /// Title3D Title change
        /// </summary>
        /// <param name="sender">Trigger of the event.</param>
        /// <param name="e">Title3D Title change event arguments</param>
        public virtual void Title3DTitleChanged(object sender, Title3DTitleChangedEventArgs e)
        {
            // Events that this node raised itself are ignored.
            if (sender != this)
            {
                switch (e.Action)
                {
                    case Title3DTitleChangedAction.DataChanged:
                    case Title3DTitleChangedAction.DataRestored:
                        // ChangedItem must be a boxed int here; any other type throws
                        // InvalidCastException on the unbox.
                        TitleSelectedIndex = (int)e.ChangedItem;
                        break;
                    case Title3DTitleChangedAction.PresetChanged:
                        // Expects a two-element int array of {title type, title index}. Anything
                        // else is ignored and leaves TitleSelectedIndex unchanged.
                        if (e.ChangedItem is int[] && ((int[])e.ChangedItem).Length == 2)
                        {
                            int[] changedItem = (int[])e.ChangedItem;
                            int titleType = changedItem[0];
                            TitleSelectedIndex = changedItem[1];
                            // The title's preset was replaced, so every list node that recorded
                            // this title drops its selection and every occurrence of the index,
                            // however often it was recorded. ToList takes the matches before any
                            // list is edited.
                            _plugins?
                                .Where(plugin => plugin.AppliedTitlesList.Contains(TitleSelectedIndex))
                                .ToList()
                                .ForEach(item =>
                                {
                                    item.IsSelected = false;
                                    item.AppliedTitlesList.RemoveAll(index => index == TitleSelectedIndex);
                                });
                        }
                        break;
                    case Title3DTitleChangedAction.FrameSelectedIndexChanged:
                        // Highlights the presets recorded for the newly selected title: index 2
                        // selects every node whose AppliedTitlesList contains 2 and clears every
                        // other node.
                        TitleSelectedIndex = (int)e.ChangedItem;
                        _plugins?.ToList().ForEach(item => item.IsSelected = item.AppliedTitlesList.Contains(TitleSelectedIndex));
                        break;
                }
            }
        }
        #region Methods
        
        /// <summary>
        /// Display Count of palette .
        /// </summary>
        protected virtual int DisplayCount
        {
            // -1 means every file is listed; an override such as MaterialGallery's 4 caps the
            // count.
            get { return -1; }
        }

        /// <summary>
        /// Load the node data
        /// </summary>
        private void LoadData()
        {
            // Nodes without a DataPath never scan at all, because DataPath is only set in the
            // constructor.
            if (!_isLoaded && !string.IsNullOrEmpty(DataPath))
            {
                AddPalettes();
                _isLoaded = true;
            }
        }

        /// <summary>
        /// Scan the palette files and add it to _pluginList
        /// </summary>
        protected virtual void AddPalettes()
        {
            // Resolved under a PaletteData folder beside the running assembly. A missing folder
            // leaves Plugins empty without error.
            string dataDirectory = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "PaletteData\\", this.DataPath);
            if (Directory.Exists(dataDirectory))
            {
                List<BasePaletteListViewNode> pluginList = new List<BasePaletteListViewNode>();
                // Each .ucd file is a thumbnail, and the same-named .upd file in the folder holds
                // the preset data.
                string[] files = Directory.GetFiles(dataDirectory, "*.ucd");
                // With DisplayCount 4 and 10 files, count is 4; with -1 it is 10.
                int count = (DisplayCount == -1) ? files.Length : Math.Min(DisplayCount, files.Length);

                // enumerate the palette files
                for (int i = 0; i < count; i++)
                {
                    var file = files[i];
                    string effName = Path.GetFileNameWithoutExtension(file);
                    string dataPath = Path.Combine(dataDirectory, effName + ".upd");
                    string imagePath = Path.Combine(dataDirectory, file);
                    pluginList.Add(CreatePaletteListViewNode(this, imagePath, dataPath));
                    // Only set when at least one file is listed, so an empty folder keeps the
                    // node's earlier IsGif value.
                    _isGif = false;
                }

                Notify("IsGif");

                // The list is built first so the queued task only adds finished nodes. That task
                // runs on the caller's synchronization context after this method returns, and
                // FromCurrentSynchronizationContext throws if the caller has none.
                Task.Factory.StartNew(
                    () =>
                    {
                        foreach (BasePaletteListViewNode plugin in pluginList)
                        {
                            Plugins.Add(plugin);
                        }
                        Notify("Plugins");
                    },
                    System.Threading.CancellationToken.None,
                    TaskCreationOptions.LongRunning,
                    TaskScheduler.FromCurrentSynchronizationContext()
                );
            }
        }

        /// <summary>
        /// Creates the node of the list view 
        /// </summary>
        /// <param name="pluginTreeViewNode">The father node of the list view node</param>
        /// <param name="imagePath">image path of the list view node</param>
        /// <param name="dataPath">data path of the list view node</param>
        /// <param name="isGif">whether the list view node is a gif file</param>
        /// <returns>The list view node</returns>
        protected virtual BasePaletteListViewNode CreatePaletteListViewNode(BasePaletteViewNode pluginTreeViewNode, string imagePath = null, string dataPath = null, bool isGif = false)
        {
            // Overrides return a category-specific list node whose RetrieveData parses that
            // category's file; this base list node's RetrieveData always returns null.
            return new BasePaletteListViewNode(pluginTreeViewNode, imagePath, dataPath, isGif);
        }
        #endregion
    }
}
