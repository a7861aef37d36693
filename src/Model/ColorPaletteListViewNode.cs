/*
 * Builds ColorAttributeData from a colour preset file. Three Color lines and three Specular lines
 * are each converted through ColorUtil.HSBtoRGB into an RGB colour scaled to 0..1. Each result,
 * along with the Reflectiveness integer, is written into all five slots of the matching array.
 * Lines are read by fixed position, and their keys are only checked, not searched for.
 */
using System;
using System.Drawing;
using System.IO;
using Api;
using Api.AttributesData;
using SkinPackage.Util;

namespace BrowserLibrary.Model
{
    /// <summary>
    /// Represents the node of the ListView which correspond to Color model
    /// </summary>
    class ColorPaletteListViewNode : BasePaletteListViewNode
    {
        /// <summary>
        /// Initializes a new instance of the ColorPluginListViewNode class
        /// </summary>
        /// <param name="pluginTreeViewNode">Parent node</param>
        /// <param name="imagePath">Path of the image of the Color</param>
        /// <param name="dataPath">Path of the data of the Color</param>
        public ColorPaletteListViewNode(BasePaletteViewNode pluginTreeViewNode, string imagePath = null, string dataPath = null)
            : base(pluginTreeViewNode, imagePath, dataPath, false)
        { }

        /// <summary>
        /// Gets the data of the Color
        /// </summary>
        /// <returns>The data in the node</returns>
        protected override object RetrieveData()
        {
            if (!string.IsNullOrEmpty(DataPath))
            {
                // A missing file throws from File.ReadAllLines; a null or empty path returns null.
                string[] allLines = File.ReadAllLines(DataPath);

                // Files of fewer than nine lines yield null.
                if (allLines.Length > 8)
                {
                    ColorAttributeData colorData = new ColorAttributeData();
                    int h = 0;
                    int s = 0;
                    int b = 0;

                    string[] kvs = allLines[1].Split('=');
                    if (kvs.Length == 2 && kvs[0] == "Color0")
                    {
                        h = Convert.ToInt32(kvs[1]);
                    }

                    kvs = allLines[2].Split('=');
                    if (kvs.Length == 2 && kvs[0] == "Color1")
                    {
                        s = Convert.ToInt32(kvs[1]);
                    }

                    kvs = allLines[3].Split('=');
                    if (kvs.Length == 2 && kvs[0] == "Color2")
                    {
                        b = Convert.ToInt32(kvs[1]);
                    }

                    // The three values go to HSBtoRGB after a leading 0, in Color0, Color1, Color2
                    // order. Each byte channel is then divided by 255, so 255 becomes 1.0 and 128
                    // about 0.502.
                    Color c = ColorUtil.HSBtoRGB(0, h, s, b);
                    DoubleThreeValue surfaceColor = new DoubleThreeValue()
                    {
                        value1 = c.R / 255.0,
                        value2 = c.G / 255.0,
                        value3 = c.B / 255.0
                    };

                    // The same colour value fills SurfaceColors indexes 0 to 4.
                    for (int i = 0; i < 5; ++i)
                    {
                        colorData.SurfaceColors[i] = surfaceColor;
                    }

                    kvs = allLines[5].Split('=');
                    if (kvs.Length == 2 && kvs[0] == "Specular0")
                    {
                        h = Convert.ToInt32(kvs[1]);
                    }

                    kvs = allLines[6].Split('=');
                    if (kvs.Length == 2 && kvs[0] == "Specular1")
                    {
                        s = Convert.ToInt32(kvs[1]);
                    }

                    kvs = allLines[7].Split('=');
                    if (kvs.Length == 2 && kvs[0] == "Specular2")
                    {
                        b = Convert.ToInt32(kvs[1]);
                    }

                    c = ColorUtil.HSBtoRGB(0, h, s, b);
                    DoubleThreeValue specularColor = new DoubleThreeValue()
                    {
                        value1 = c.R / 255.0,
                        value2 = c.G / 255.0,
                        value3 = c.B / 255.0
                    };

                    for (int i = 0; i < 5; ++i)
                    {
                        colorData.SpecularColors[i] = specularColor;
                    }

                    kvs = allLines[8].Split('=');
                    if (kvs.Length == 2 && kvs[0] == "Reflectiveness")
                    {
                        for (int i = 0; i < 5; ++i)
                        {
                            colorData.SpecularLusters[i] = Convert.ToInt32(kvs[1]);
                        }
                    }

                    return colorData;
                }
            }

            return null;
        }
    }
}
