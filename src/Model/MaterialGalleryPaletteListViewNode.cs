/*
 * A palette list entry that parses a binary material file into MaterialGalleryAttributeData.
 * Reading DataValue parses the file, marks the entry selected and records the owning node's
 * current title index. The file holds five 36-byte color records from offset 0 to 180, a double
 * transparency at 180, and a texture header from 188 with pixel data from 208. Texture pixels are
 * copied into unmanaged memory that stays with the returned object.
 */
using System;
using System.Windows;
using System.Windows.Shell;
using Api.AttributesData;
using Title3DAdapter;
using System.IO;
using System.Runtime.InteropServices;
using BrowserLibrary.View;
using BrowserLibrary.Control;
using Api;
using SkinPackage.Util;

namespace BrowserLibrary.Model
{
    internal class MaterialGalleryPaletteListViewNode : BasePaletteListViewNode
    {
        public MaterialGalleryPaletteListViewNode(BasePaletteViewNode pluginTreeViewNode, string imagePath = null, string dataPath = null, bool isGif = false)
            : base(pluginTreeViewNode, imagePath, dataPath, isGif)
        {
        }

        public override object DataValue
        {
            get
            {
                var dataValue = RetrieveData();
                IsSelected = true;

                AppliedTitlesList.Add(PluginTreeViewNode.TitleSelectedIndex);
                return dataValue;
            }
        }

        protected override object RetrieveData()
        {
            if (!String.IsNullOrEmpty(DataPath))
            {
                byte[] bytes = File.ReadAllBytes(DataPath);
                // 192 bytes covers the five records (180), the transparency double (8) and the
                // texture width (4).
                if (bytes.Length >= 192)
                {
                    MaterialGalleryAttributeData materialData = new MaterialGalleryAttributeData();
                    int count = 5;
                    for (int i = 0; i < count; i++)
                    {
                        var hue = BitConverter.ToInt32(bytes, 36);
                        // Record i starts at 36 * i. For example, record 2 starts at 72, so its
                        // surface saturation is read at 76.
                        var saturation = BitConverter.ToInt32(bytes, 36 * i + 4);
                        var value = BitConverter.ToInt32(bytes, 36 * i + 8);
                        var luster = BitConverter.ToInt32(bytes, 36 * i + 12);
                        var mtlId = BitConverter.ToInt32(bytes, 36 * i + 16);
                        // The leading 0 is the alpha. Channels come back as bytes and are scaled
                        // to 0..1, so 255 becomes 1.0.
                        var color = ColorUtil.HSBtoRGB(0, saturation, value, luster);
                        var surfaceColor = new DoubleThreeValue();
                        surfaceColor.value1 = color.R / 255.0;
                        surfaceColor.value2 = color.G / 255.0;
                        surfaceColor.value3 = color.B / 255.0;
                        materialData.ColorAttributeData.SurfaceColors[i] = surfaceColor;

                        // The second half of each record, at +20 to +28, holds the specular color
                        // in the same layout.
                        saturation = BitConverter.ToInt32(bytes, 36 * i + 20);
                        value = BitConverter.ToInt32(bytes, 36 * i + 24);
                        luster = BitConverter.ToInt32(bytes, 36 * i + 28);
                        color = ColorUtil.HSBtoRGB(0, saturation, value, luster);
                        var specularColor = new DoubleThreeValue();
                        specularColor.value1 = color.R / 255.0;
                        specularColor.value2 = color.G / 255.0;
                        specularColor.value3 = color.B / 255.0;
                        materialData.ColorAttributeData.SpecularColors[i] = specularColor;
                        // The specular luster is stored as a raw integer at +32, the last field of
                        // the 36-byte record.
                        materialData.ColorAttributeData.SpecularLusters[i] = BitConverter.ToInt32(bytes, 36 * i + 32);
                    }
                    // The records end at 5 * 36 = 180, where the transparency begins.
                    var index = 180;
                    materialData.TransparencyAttributeData = BitConverter.ToDouble(bytes, index);
                    index += 8;

                    materialData.TextureAttributeData.Width = BitConverter.ToInt32(bytes, index);
                    // A width of zero or less means the file carries no texture, and only colors
                    // and transparency are returned.
                    if (materialData.TextureAttributeData.Width > 0)
                    {
                        // The texture header is 20 bytes (width, height, pitch, type, normal);
                        // pixels start right after it.
                        if (bytes.Length < index + 20)
                        {
                            return null;
                        }
                        int height = BitConverter.ToInt32(bytes, index + 4);
                        int pitch = BitConverter.ToInt32(bytes, index + 8);
                        // Every byte after the header is taken as pixel data, not just height *
                        // pitch.
                        int dataLength = bytes.Length - (index + 20);
                        // The long product avoids int overflow. For example, height 100 and pitch
                        // 400 need at least 40000 remaining bytes.
                        if (height < 0 || pitch < 0 || (long)height * pitch > dataLength)
                        {
                            return null;
                        }
                        materialData.TextureAttributeData.Height = height;
                        materialData.TextureAttributeData.Pitch = pitch;
                        // The stored type is shifted by one, so a stored 0 maps to enum value 1.
                        materialData.TextureAttributeData.Type = (TextureType)(BitConverter.ToInt32(bytes, index + 12) + 1);
                        materialData.TextureAttributeData.Normal = BitConverter.ToInt32(bytes, index + 16);
                
                        // Freed here only if the copy throws; on success the buffer is owned by
                        // the returned material data.
                        materialData.TextureAttributeData.Data = Marshal.AllocHGlobal(dataLength);
                        try
                        {
                            Marshal.Copy(bytes, index + 20, materialData.TextureAttributeData.Data, dataLength);
                        }
                        catch (Exception)
                        {
                            Marshal.FreeHGlobal(materialData.TextureAttributeData.Data);
                            throw;
                        }
                    }
                    return materialData;
                }
            }
            // Reached when there is no data path or the file is shorter than 192 bytes.
            return null;
        }
    }
}
