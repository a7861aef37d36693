/*
 * Replacement for the editor's Api module, which is not part of this repository: the data that
 * the browser's preset parsers fill and that the host applies to the title. Only the members that
 * the parsers set are here.
 */
using System;
using Title3DAdapter;

namespace Api.AttributesData
{
    /// <summary>
    /// Three numbers: a colour's red, green and blue from 0 to 1, or a position or direction.
    /// </summary>
    public struct DoubleThreeValue
    {
        /// <summary>
        /// First value.
        /// </summary>
        public double value1;

        /// <summary>
        /// Second value.
        /// </summary>
        public double value2;

        /// <summary>
        /// Third value.
        /// </summary>
        public double value3;
    }

    /// <summary>
    /// A bevel preset; the sizes are scaled by 1000.
    /// </summary>
    public class BevelAttributeData
    {
        /// <summary>
        /// Gets or sets the bevel mode.
        /// </summary>
        public int BevelModelSelectIndex { get; set; }

        /// <summary>
        /// Gets or sets the extrusion size.
        /// </summary>
        public int BevelExtrusionValue { get; set; }

        /// <summary>
        /// Gets or sets the bevel size.
        /// </summary>
        public int BevelBorderValue { get; set; }

        /// <summary>
        /// Gets or sets the bevel expansion.
        /// </summary>
        public int BevelWeightValue { get; set; }

        /// <summary>
        /// Gets or sets the bevel depth.
        /// </summary>
        public int BevelDepthValue { get; set; }
    }

    /// <summary>
    /// A camera preset.
    /// </summary>
    public class CameraAttributeData
    {
        /// <summary>
        /// Gets or sets the view angle in radians.
        /// </summary>
        public float CameraLenValue { get; set; }

        /// <summary>
        /// Gets or sets the distance from the origin.
        /// </summary>
        public float DistanceValue { get; set; }

        /// <summary>
        /// Gets or sets the X of the camera direction.
        /// </summary>
        public float XDirection { get; set; }

        /// <summary>
        /// Gets or sets the Y of the camera direction.
        /// </summary>
        public float YDirection { get; set; }

        /// <summary>
        /// Gets or sets the Z of the camera direction.
        /// </summary>
        public float ZDirection { get; set; }
    }

    /// <summary>
    /// The colours of a material, one slot for each of its five surfaces.
    /// </summary>
    public class ColorAttributeData
    {
        /// <summary>
        /// Gets the surface colours.
        /// </summary>
        public DoubleThreeValue[] SurfaceColors { get; } = new DoubleThreeValue[5];

        /// <summary>
        /// Gets the specular colours.
        /// </summary>
        public DoubleThreeValue[] SpecularColors { get; } = new DoubleThreeValue[5];

        /// <summary>
        /// Gets the specular lusters.
        /// </summary>
        public int[] SpecularLusters { get; } = new int[5];
    }

    /// <summary>
    /// One light of a lights preset.
    /// </summary>
    public class LightAttributeData
    {
        /// <summary>
        /// Gets or sets a value indicating whether the light is on.
        /// </summary>
        public bool IsOn { get; set; }

        /// <summary>
        /// Gets or sets the kind of light.
        /// </summary>
        public LightSourceType LightSourceType { get; set; }

        /// <summary>
        /// Gets or sets the attenuation.
        /// </summary>
        public float AttenuationMode { get; set; }

        /// <summary>
        /// Gets or sets the light colour.
        /// </summary>
        public DoubleThreeValue LightColor { get; set; }

        /// <summary>
        /// Gets or sets the light position.
        /// </summary>
        public DoubleThreeValue LightPosition { get; set; }

        /// <summary>
        /// Gets or sets the light direction angles.
        /// </summary>
        public DoubleThreeValue LightDirection { get; set; }

        /// <summary>
        /// Gets or sets the spot light's outer cone.
        /// </summary>
        public float SpotLightAngle { get; set; }

        /// <summary>
        /// Gets or sets the light range.
        /// </summary>
        public float LightRange { get; set; }

        /// <summary>
        /// Gets or sets the ambient colour.
        /// </summary>
        public DoubleThreeValue AmbientLightColor { get; set; }
    }

    /// <summary>
    /// An image texture: a header and the pixels in unmanaged memory.
    /// </summary>
    public class TextureAttributeData
    {
        /// <summary>
        /// Gets or sets the width; 0 or less means no texture.
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// Gets or sets the bytes per row.
        /// </summary>
        public int Pitch { get; set; }

        /// <summary>
        /// Gets or sets the kind of pixel data.
        /// </summary>
        public TextureType Type { get; set; }

        /// <summary>
        /// Gets or sets the normal value.
        /// </summary>
        public int Normal { get; set; }

        /// <summary>
        /// Gets or sets the pixels; whoever applies the texture owns the memory.
        /// </summary>
        public IntPtr Data { get; set; }
    }

    /// <summary>
    /// A material gallery preset.
    /// </summary>
    public class MaterialGalleryAttributeData
    {
        /// <summary>
        /// Gets the material's colours.
        /// </summary>
        public ColorAttributeData ColorAttributeData { get; } = new ColorAttributeData();

        /// <summary>
        /// Gets or sets the transparency.
        /// </summary>
        public double TransparencyAttributeData { get; set; }

        /// <summary>
        /// Gets the material's texture.
        /// </summary>
        public TextureAttributeData TextureAttributeData { get; } = new TextureAttributeData();
    }

    /// <summary>
    /// An effect plugin preset: its data file and the plugin that reads it.
    /// </summary>
    public class PluginData
    {
        /// <summary>
        /// Path of the preset's data file.
        /// </summary>
        public string dataPath;

        /// <summary>
        /// The loaded plugin.
        /// </summary>
        public Title3DPlugin title3DPlugin;
    }
}
