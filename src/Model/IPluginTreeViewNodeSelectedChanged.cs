/*
 * Declares the handler of the selection-changed event that IPluginTreeViewNodeSelectedChangedEvent
 * raises; the view model implements it to follow the selected palette tree node.
 */
namespace BrowserLibrary.Model
{
    /// <summary>
    /// Plugin Tree View Node Selected Changed Handler
    /// </summary>
    internal interface IPluginTreeViewNodeSelectedChanged
    {
        /// <summary>
        /// Handles a change of the selected node.
        /// </summary>
        /// <param name="sender">The node that raised the event</param>
        /// <param name="e">The node that became selected</param>
        void PluginTreeViewNodeSelectedChanged(object sender, PluginTreeViewNodeSelectedChangedEventArgs e);
    }
}
