/*
 * Reads a lights preset into a list of exactly four LightAttributeData. The file is four blocks of
 * 17 lines, one block per light. LoadLightData reads a block by fixed offset and checks each
 * line's key. It converts on/off state, mode, attenuation, a colour passed through
 * ColorUtil.HSBtoRGB, position, direction angles, spot cone, range and an ambient grey level. A
 * field whose line carries another key keeps its default.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using Api;
using Api.AttributesData;
using Title3DAdapter;
using SkinPackage.Util;

namespace BrowserLibrary.Model
{
    /// <summary>
    /// Represents the node of the ListView which correspond to Lights model
    /// </summary>
    class LightsPaletteListViewNode : BasePaletteListViewNode
    {
        /// <summary>
        /// Initializes a new instance of the LightsPluginListViewNode class
        /// </summary>
        /// <param name="pluginTreeViewNode">Parent node</param>
        /// <param name="imagePath">Path of the image of the Lights</param>
        /// <param name="dataPath">Path of the data of the Lights</param>
        public LightsPaletteListViewNode(BasePaletteViewNode pluginTreeViewNode, string imagePath = null, string dataPath = null)
            : base(pluginTreeViewNode, imagePath, dataPath, false)
        { }

        /// <summary>
        /// Gets the data of the Lights
        /// </summary>
        /// <returns>The data in the node</returns>
        protected override object RetrieveData()
        {
            if (!string.IsNullOrEmpty(DataPath))
            {
                // A missing file throws from File.ReadAllLines; a null or empty path returns null.
                string[] allLines = File.ReadAllLines(DataPath);

                // Files of fewer than 67 lines yield null: the last of the four 17-line blocks is
                // read up to its offset 15, line index 66.
                if (allLines.Length > 66)
                {
                    List<LightAttributeData> lights = new List<LightAttributeData>(4);
                    for (int i = 0; i < 4; i++)
                    {
                        int lineIndex = i * 17;
                        LightAttributeData light = LoadLightData(allLines, lineIndex);
                        lights.Add(light);
                    }
                    return lights;
                }
            }
            return null;
        }


        /// <summary>
        /// Load Light Data
        /// </summary>
        /// <param name="lines">all lines of 3lgt file</param>
        /// <param name="lineIndex">line index which starts light data</param>
        /// <returns>The light data</returns>
        private LightAttributeData LoadLightData(string[] lines, int lineIndex)
        {
            LightAttributeData light = new LightAttributeData();

            // Offset 0 of each block is not read; the fields start at offset 1.
            string[] kvs = lines[lineIndex + 1].Split('=');
            if (kvs.Length == 2 && kvs[0] == "On")
            {
                // Only the exact text 1 turns the light on; 0, true or any other text leaves it
                // off.
                light.IsOn = kvs[1] == "1";
            }

            kvs = lines[lineIndex + 2].Split('=');
            if (kvs.Length == 2 && kvs[0] == "Mode")
            {
                // The stored mode is shifted by one: Mode=0 becomes LightSourceType value 1.
                light.LightSourceType = (LightSourceType)(Convert.ToInt32(kvs[1]) + 1);
            }

            kvs = lines[lineIndex + 3].Split('=');
            if (kvs.Length == 2 && kvs[0] == "Attenuation")
            {
                light.AttenuationMode = (float)Convert.ToDouble(kvs[1], NumberFormatInfo.InvariantInfo);
            }

            int b = 0;
            int s = 0;
            int h = 0;
            // Color0 is held in h, Color1 in s and Color2 in b. They reach HSBtoRGB after a
            // leading 0, in Color0, Color1, Color2 order, and each channel is then divided by 255.
            // A colour line with a different key contributes 0.
            kvs = lines[lineIndex + 4].Split('=');
            if (kvs.Length == 2 && kvs[0] == "Color0")
            {
                h = Convert.ToInt32(kvs[1]);
            }

            kvs = lines[lineIndex + 5].Split('=');
            if (kvs.Length == 2 && kvs[0] == "Color1")
            {
                s = Convert.ToInt32(kvs[1]);
            }

            kvs = lines[lineIndex + 6].Split('=');
            if (kvs.Length == 2 && kvs[0] == "Color2")
            {
                b = Convert.ToInt32(kvs[1]);
            }

            Color c = ColorUtil.HSBtoRGB(0, h, s, b);
            light.LightColor = new DoubleThreeValue()
            {
                value1 = c.R / 255.0,
                value2 = c.G / 255.0,
                value3 = c.B / 255.0
            };

            // Position coordinates stay 0 when their key does not match.
            double x = 0;
            kvs = lines[lineIndex + 7].Split('=');
            if (kvs.Length == 2 && kvs[0] == "X")
            {
                x = Convert.ToDouble(kvs[1], NumberFormatInfo.InvariantInfo);
            }

            double y = 0;
            kvs = lines[lineIndex + 8].Split('=');
            if (kvs.Length == 2 && kvs[0] == "Y")
            {
                y = Convert.ToDouble(kvs[1], NumberFormatInfo.InvariantInfo);
            }

            double z = 0;
            kvs = lines[lineIndex + 9].Split('=');
            if (kvs.Length == 2 && kvs[0] == "Z")
            {
                z = Convert.ToDouble(kvs[1], NumberFormatInfo.InvariantInfo);
            }

            light.LightPosition = new DoubleThreeValue() { value1 = x, value2 = y, value3 = z };

            // Alpha, Beta and Gamma go into LightDirection exactly as given, with no unit
            // conversion.
            double alpha = 0.0;
            kvs = lines[lineIndex + 10].Split('=');
            if (kvs.Length == 2 && kvs[0] == "Alpha")
            {
                alpha = Convert.ToDouble(kvs[1], NumberFormatInfo.InvariantInfo);
            }

            double beta = 0.0;
            kvs = lines[lineIndex + 11].Split('=');
            if (kvs.Length == 2 && kvs[0] == "Beta")
            {
                beta = Convert.ToDouble(kvs[1], NumberFormatInfo.InvariantInfo);
            }

            double gamma = 0.0;
            kvs = lines[lineIndex + 12].Split('=');
            if (kvs.Length == 2 && kvs[0] == "Gamma")
            {
                gamma = Convert.ToDouble(kvs[1], NumberFormatInfo.InvariantInfo);
            }

            light.LightDirection = new DoubleThreeValue() { value1 = alpha, value2 = beta, value3 = gamma };

            // Spot cone and range keep their defaults when the key differs. Offset 16 of each
            // block is never read.
            kvs = lines[lineIndex + 13].Split('=');
            if (kvs.Length == 2 && kvs[0] == "OuterCone")
            {
                light.SpotLightAngle = (float)Convert.ToDouble(kvs[1], NumberFormatInfo.InvariantInfo);
            }

            kvs = lines[lineIndex + 14].Split('=');
            if (kvs.Length == 2 && kvs[0] == "Range")
            {
                light.LightRange = (float)Convert.ToDouble(kvs[1], NumberFormatInfo.InvariantInfo);
            }

            kvs = lines[lineIndex + 15].Split('=');
            if (kvs.Length == 2 && kvs[0] == "LightAmbient")
            {
                // A single level becomes an equal grey: 128 gives about 0.502 in all three
                // channels. Without the key, AmbientLightColor keeps its default.
                double ambientColor = Convert.ToDouble(kvs[1], NumberFormatInfo.InvariantInfo) / 255.0;
                light.AmbientLightColor = new DoubleThreeValue() { value1 = ambientColor, value2 = ambientColor, value3 = ambientColor };
            }
            return light;
        }
    }
}
