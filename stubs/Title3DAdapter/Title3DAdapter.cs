/*
 * Stand-in for the editor's Title3DAdapter module, the adapter of the native 3D engine, which is
 * not part of this repository. It holds only what the browser library names: the plugin wrapper
 * that LoadPluginsUtil creates and the two enums that the parsers cast stored values to. It does
 * no engine work.
 */
using System;

namespace Title3DAdapter
{
    /// <summary>
    /// Wraps the object that a native effect plugin's CreatePlugin factory returns.
    /// </summary>
    public class Title3DPlugin
    {
        /// <summary>
        /// Initializes a new instance of the Title3DPlugin class. The stand-in keeps nothing.
        /// </summary>
        /// <param name="plugin">What the plugin's factory returned</param>
        public Title3DPlugin(ValueType plugin)
        {
        }
    }

    /// <summary>
    /// Kind of a texture's pixel data; the parsers cast the stored value plus one to it.
    /// </summary>
    public enum TextureType
    {
    }

    /// <summary>
    /// Kind of a light source; the lights parser casts the stored mode plus one to it.
    /// </summary>
    public enum LightSourceType
    {
    }
}
