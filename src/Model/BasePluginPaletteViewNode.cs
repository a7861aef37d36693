/*
 * Lists the presets of one effect plugin. On the first selection, the base LoadData calls
 * AddPalettes, which scans a Plugins subfolder for files matching _imageFileType and builds a
 * BasePluginPaletteListViewNode for each one. Each list node gets the plugin dll name so it can
 * load the plugin when its data is first read. The loaded plugin and the IsPluginLoaded flag live
 * on this node and are shared by all its list nodes, so the dll is loaded once per folder.
 */
using Api;
using System;
using System.Threading.Tasks;
using System.IO;
using System.Collections.Generic;
using System.Reflection;

namespace BrowserLibrary.Model
{
    /// <summary>
    /// Represents the node of the TreeView which correspond to the directory loading the plugin
    /// </summary>
    class BasePluginPaletteViewNode : BasePaletteViewNode
    {
        /// <summary>
        /// value of the image file type, default is "*.gif"
        /// </summary>
        protected string _imageFileType;
        /// <summary>
        /// dll name of the effect plugin
        /// </summary>
        private string _pluginDllName;

        /// <summary>
        /// Initializes a new instance of the PluginTreeViewNode class
        /// </summary>
        /// <param name="name">display name of the plugin node</param>
        /// <param name="dataPath">Path of the directory of plugin effects</param>
        /// <param name="pluginDllName">dll name of the effect plugin</param>
        public BasePluginPaletteViewNode(string name, string dataPath = null, string pluginDllName = null)
            : base(name, dataPath)
        {
            _pluginDllName = pluginDllName;
            // Defaults to GIF thumbnails. Subclasses overwrite both _imageFileType and _isGif in
            // their own constructors, which run after this one.
            _imageFileType = "*.gif";
            _isGif = true;
            // Stays false until a list node's RetrieveData loads the dll and sets it.
            IsPluginLoaded = false;
        }

        /// <summary>
        /// Gets a value indicating whether the plugin is loaded
        /// </summary>
        public bool IsPluginLoaded { get; set; }

        /// <summary>
        /// Gets or sets plugin property of the plugin node
        /// </summary>
        public Title3DAdapter.Title3DPlugin Title3DPlugin { get; set; }

        /// <summary>
        /// Scan the plugin files and add it to pluginlist
        /// </summary>
        protected override void AddPalettes()
        {
            // Resolved under a Plugins folder beside the running assembly. A missing folder leaves
            // Plugins empty with no error.
            string dataDirectory = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Plugins\\", this.DataPath);
            if (Directory.Exists(dataDirectory))
            {
                string[] files = Directory.GetFiles(dataDirectory, _imageFileType);
                List<BasePaletteListViewNode> pluginList = new List<BasePaletteListViewNode>();

                // enumerate the effect plugin files
                foreach (string file in files)
                {
                    string effName = Path.GetFileNameWithoutExtension(file);
                    string dataPath = Path.Combine(dataDirectory, effName + ".upd");
                    // GetFiles already returns full paths, so this Combine yields file unchanged.
                    string imagePath = Path.Combine(dataDirectory, file);
                    // The thumbnail a.gif pairs with the data file a.upd in the same folder.
                    pluginList.Add(CreatePaletteListViewNode(this, imagePath, dataPath, this._isGif));
                }

                Notify("IsGif");

                // The collection is filled by a task queued to the caller's synchronization
                // context, so the items appear on that thread after this method returns.
                // FromCurrentSynchronizationContext throws when the caller has no such context.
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
        /// <param name="isGif">whether the list view node</param>
        /// <returns>The list view node</returns>
        protected override BasePaletteListViewNode CreatePaletteListViewNode(BasePaletteViewNode pluginTreeViewNode, string imagePath = null, string dataPath = null, Boolean isGif = false)
        {
            // Passes _pluginDllName down so every list node can find the dll beside its data file.
            return new BasePluginPaletteListViewNode(pluginTreeViewNode, imagePath, dataPath, _pluginDllName, isGif);
        }
    }
}
