/*
 * Reads an image texture preset as a raw binary file and returns it as TextureAttributeData. The
 * file is a 20-byte header of five 32-bit integers, followed by pixel data that is copied into
 * unmanaged memory. Unlike the base node, it re-reads the file on every DataValue access.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using Title3DAdapter;
using Api.AttributesData;
using Api;

namespace BrowserLibrary.Model
{
    /// <summary>
    /// Represents the node of the ListView which correspond to Image Texture model
    /// </summary>
    class ImageTexturePaletteListViewNode : BasePaletteListViewNode
    {
        /// <summary>
        /// Initializes a new instance of the ImageTexturePluginListViewNode class
        /// </summary>
        /// <param name="pluginTreeViewNode">Parent node</param>
        /// <param name="imagePath">Path of the image of the Image Texture</param>
        /// <param name="dataPath">Path of the data of the Image Texture</param>
        public ImageTexturePaletteListViewNode(BasePaletteViewNode pluginTreeViewNode, string imagePath = null, string dataPath = null)
            : base(pluginTreeViewNode, imagePath, dataPath, false)
        { }

        /// <summary>
        /// Gets the data of the Title
        /// </summary>
        public override object DataValue
        {
            get
            {
                // Bypasses the base cache and never sets IsSelected or adds to AppliedTitlesList,
                // so texture presets take no part in title tracking. Each read allocates a fresh
                // unmanaged buffer.
                return RetrieveData();
            }
        }

        /// <summary>
        /// Gets the data of the Image Texture
        /// </summary>
        /// <returns>The data in the node</returns>
        protected override object RetrieveData()
        {
            if (!String.IsNullOrEmpty(DataPath))
            {
                byte[] allBytes = File.ReadAllBytes(DataPath);

                if (allBytes.Length > 0)
                {
                    TextureAttributeData textureData = new TextureAttributeData();
                    // Header fields sit at byte offsets 0, 4, 8, 12 and 16 and are decoded in the
                    // machine's byte order.
                    textureData.Width = BitConverter.ToInt32(allBytes, 0);
                    textureData.Height = BitConverter.ToInt32(allBytes, 4);
                    textureData.Pitch = BitConverter.ToInt32(allBytes, 8);
                    // The stored type is shifted by one before the cast: a stored 0 becomes
                    // TextureType value 1.
                    textureData.Type = (TextureType)(BitConverter.ToInt32(allBytes, 12) + 1);
                    textureData.Normal = BitConverter.ToInt32(allBytes, 16);
                    // Everything after the header is pixel data, so a 1044-byte file gives a
                    // 1024-byte buffer. It is freed here only when the copy fails; otherwise it
                    // goes to the caller inside textureData.
                    textureData.Data = Marshal.AllocHGlobal(allBytes.Length - 20);
                    try
                    {
                        Marshal.Copy(allBytes, 20, textureData.Data, allBytes.Length - 20);
                    }
                    catch (Exception)
                    {
                        Marshal.FreeHGlobal(textureData.Data);
                        throw;
                    }
                    return textureData;
                }
            }
            return null;
        }
    }
}
