/*
 * Replacement for the editor's Api module, which is not part of this repository: the events that
 * pass between the host's document and the browser, their arguments, and the values they carry.
 */
using System;

namespace Api
{
    /// <summary>
    /// Raises the title changes of a document.
    /// </summary>
    public interface ITitle3DTitleChangedEvent
    {
        /// <summary>
        /// Occurs when the title changes.
        /// </summary>
        event EventHandler<Title3DTitleChangedEventArgs> Title3DTitleChangedEvent;
    }

    /// <summary>
    /// Handles the title changes of a document.
    /// </summary>
    public interface ITitle3DTitleChanged
    {
        /// <summary>
        /// Handles a title change.
        /// </summary>
        /// <param name="sender">Trigger of the event</param>
        /// <param name="e">What changed</param>
        void Title3DTitleChanged(object sender, Title3DTitleChangedEventArgs e);
    }

    /// <summary>
    /// Raises the effect plugins to add to the title.
    /// </summary>
    public interface ITitlePluginChangedEvent
    {
        /// <summary>
        /// Occurs when a plugin is to be added to the title.
        /// </summary>
        event EventHandler<TitlePluginChangedEventArgs> TitlePluginChangedEvent;
    }

    /// <summary>
    /// Raises the attributes to apply to the title.
    /// </summary>
    public interface ITitleAttributeChangedEvent
    {
        /// <summary>
        /// Occurs when an attribute is to be applied to the title.
        /// </summary>
        event EventHandler<TitleAttributeChangedEventArgs> TitleAttributeChangedEvent;
    }

    /// <summary>
    /// Provides the data of a title change.
    /// </summary>
    public class Title3DTitleChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the Title3DTitleChangedEventArgs class.
        /// </summary>
        /// <param name="action">What happened to the title</param>
        /// <param name="changedItem">The item that the action concerns</param>
        public Title3DTitleChangedEventArgs(Title3DTitleChangedAction action, object changedItem)
        {
            Action = action;
            ChangedItem = changedItem;
        }

        /// <summary>
        /// Gets what happened to the title.
        /// </summary>
        public Title3DTitleChangedAction Action { get; private set; }

        /// <summary>
        /// Gets the item that the action concerns.
        /// </summary>
        public object ChangedItem { get; private set; }
    }

    /// <summary>
    /// Provides an attribute to apply to the title.
    /// </summary>
    public class TitleAttributeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the TitleAttributeChangedEventArgs class.
        /// </summary>
        /// <param name="attributeType">Which attribute to apply</param>
        /// <param name="data">The parsed preset data</param>
        /// <param name="isAdd">Whether the preset adds a new object rather than changing one</param>
        public TitleAttributeChangedEventArgs(TitleAttributeType attributeType, object data, bool isAdd)
        {
            AttributeType = attributeType;
            Data = data;
            IsAdd = isAdd;
        }

        /// <summary>
        /// Gets which attribute to apply.
        /// </summary>
        public TitleAttributeType AttributeType { get; private set; }

        /// <summary>
        /// Gets the parsed preset data.
        /// </summary>
        public object Data { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the preset adds a new object rather than changing one.
        /// </summary>
        public bool IsAdd { get; private set; }
    }

    /// <summary>
    /// Provides an effect plugin change of the title.
    /// </summary>
    public class TitlePluginChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the TitlePluginChangedEventArgs class.
        /// </summary>
        /// <param name="action">What to do with the plugin</param>
        /// <param name="pluginType">Which plugin</param>
        /// <param name="data">The plugin preset data</param>
        public TitlePluginChangedEventArgs(TitlePluginTypeChangedAction action, TitlePluginType pluginType, object data)
        {
            Action = action;
            PluginType = pluginType;
            Data = data;
        }

        /// <summary>
        /// Gets what to do with the plugin.
        /// </summary>
        public TitlePluginTypeChangedAction Action { get; private set; }

        /// <summary>
        /// Gets which plugin.
        /// </summary>
        public TitlePluginType PluginType { get; private set; }

        /// <summary>
        /// Gets the plugin preset data.
        /// </summary>
        public object Data { get; private set; }
    }

    /// <summary>
    /// What happened to the title.
    /// </summary>
    public enum Title3DTitleChangedAction
    {
        DataChanged,
        DataRestored,
        PresetChanged,
        FrameSelectedIndexChanged,
        EditTitle,
        SelectTitle,
        AddTitle,
        TitleAdded,
        TitleDeleted
    }

    /// <summary>
    /// The title attributes that presets apply.
    /// </summary>
    public enum TitleAttributeType
    {
        TextObject,
        Extruded3DGraphicsObject,
        Lathe3DGraphicsObject,
        Shape3DGraphicsObject,
        Lights,
        Camera,
        BevelType,
        Material,
        MaterialColor,
        MaterialTexture
    }

    /// <summary>
    /// The effect plugins.
    /// </summary>
    public enum TitlePluginType
    {
        Twist,
        Distortion,
        Explosion,
        MotionPath
    }

    /// <summary>
    /// What to do with an effect plugin.
    /// </summary>
    public enum TitlePluginTypeChangedAction
    {
        Add
    }
}
