/*
 * Declares the selection-changed event that a palette tree node raises, along with its argument
 * type, which carries the node that became selected.
 */
using System;

namespace BrowserLibrary.Model
{
    /// <summary>
    /// Plugin Tree View Node Selected Changed Event Handle
    /// </summary>
    internal interface IPluginTreeViewNodeSelectedChangedEvent
    {
        /// <summary>
        ///  Occurs when the node selected changed.
        /// </summary>
        event EventHandler<PluginTreeViewNodeSelectedChangedEventArgs> PluginTreeViewNodeSelectedChangedEvent;
    }

    /// <summary>
    /// Provides definition data for the event PluginTreeViewNodeSelectedChanged
    /// </summary>
    public class PluginTreeViewNodeSelectedChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the PluginTreeViewNodeSelectedChangedEventArgs class.
        /// </summary>
        /// <param name="changedValue">BasePaletteViewNode Value</param>
        public PluginTreeViewNodeSelectedChangedEventArgs(BasePaletteViewNode changedValue)
        {
            // BasePaletteViewNode passes itself here, and only when it becomes selected, so
            // ChangedValue is never a node that is being deselected.
            this.ChangedValue = changedValue;
        }

        /// <summary>
        /// Gets the BasePaletteViewNode Value.
        /// </summary>
        public BasePaletteViewNode ChangedValue { get; private set; }

    }
}
