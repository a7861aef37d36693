/*
 * Turns a camera preset file into CameraAttributeData. The file holds Key=value lines for X, Y, Z
 * and CameraView, in that order. The position is kept as the direction, its length becomes the
 * distance, and the view angle is converted from degrees to radians. The base DataValue getter
 * caches any non-null result.
 */
using System;
using System.Globalization;
using System.IO;
using Api;
using Api.AttributesData;

namespace BrowserLibrary.Model
{
    /// <summary>
    /// Represents the node of the ListView which correspond to Camera model
    /// </summary>
    class CameraPaletteListViewNode : BasePaletteListViewNode
    {
        /// <summary>
        /// Initializes a new instance of the CameraPluginListViewNode class
        /// </summary>
        /// <param name="pluginTreeViewNode">Parent node</param>
        /// <param name="imagePath">Path of the image of the Camera</param>
        /// <param name="dataPath">Path of the data of the Camera</param>
        public CameraPaletteListViewNode(BasePaletteViewNode pluginTreeViewNode, string imagePath = null, string dataPath = null)
            : base(pluginTreeViewNode, imagePath, dataPath, false)
        { }

        /// <summary>
        /// Gets the data of the Camera
        /// </summary>
        /// <returns>The data in the node</returns>
        protected override object RetrieveData()
        {
            if (!string.IsNullOrEmpty(DataPath))
            {
                // A missing file throws from File.ReadAllLines; a null or empty path returns null.
                string[] allLines = File.ReadAllLines(DataPath);
               
                // Files of fewer than four lines yield null.
                if (allLines.Length > 3)
                {
                    // A value stays 0 when its line carries a different key or more than one '='
                    // sign.
                    float x = 0;
                    float y = 0;
                    float z = 0;
                    float cameraView = 0;
                    string[] kvs = allLines[0].Split('=');
                    if (kvs.Length == 2 && kvs[0] == "X")
                    {
                        // The invariant culture makes '.' the decimal mark whatever the user's
                        // locale; the double is then narrowed to float.
                        x = (float)Convert.ToDouble(kvs[1], NumberFormatInfo.InvariantInfo);
                    }

                    kvs = allLines[1].Split('=');
                    if (kvs.Length == 2 && kvs[0] == "Y")
                    {
                        y = (float)Convert.ToDouble(kvs[1], NumberFormatInfo.InvariantInfo);
                    }

                    kvs = allLines[2].Split('=');
                    if (kvs.Length == 2 && kvs[0] == "Z")
                    {
                        z = (float)Convert.ToDouble(kvs[1], NumberFormatInfo.InvariantInfo);
                    }

                    kvs = allLines[3].Split('=');
                    if (kvs.Length == 2 && kvs[0] == "CameraView")
                    {
                        cameraView = (float)Convert.ToDouble(kvs[1], NumberFormatInfo.InvariantInfo);
                    }

                    // CameraView 90 gives 90/180·π ≈ 1.5708. Position (3, 4, 0) gives distance 5,
                    // while the direction keeps the raw 3, 4, 0.
                    return new CameraAttributeData
                    {
                        CameraLenValue = (float)(cameraView / 180.0 * Math.PI),
                        DistanceValue = (float)Math.Sqrt(x * x + y * y + z * z),
                        XDirection = x,
                        YDirection = y,
                        ZDirection = z
                    };
                }
            }
            return null;
        }
    }
}
