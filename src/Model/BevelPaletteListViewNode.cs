/*
 * Turns a bevel preset text file into BevelAttributeData. The file holds five Key=value lines in a
 * fixed order: Mode, ExtrudeSize, BevelSize, BevelDepth, BevelExpand. Each line is checked for its
 * expected key, and the fractional sizes become integers scaled by 1000. The base DataValue getter
 * calls this and caches any non-null result.
 */
using System;
using System.Globalization;
using System.IO;
using Api;
using Api.AttributesData;

namespace BrowserLibrary.Model
{
    /// <summary>
    /// Represents the node of the ListView which correspond to bevel model
    /// </summary>
    class BevelPaletteListViewNode : BasePaletteListViewNode
    {
        /// <summary>
        /// Initializes a new instance of the BevelPluginListViewNode class
        /// </summary>
        /// <param name="pluginTreeViewNode">Parent TreeView Node</param>
        /// <param name="imagePath">Path of the bevel image</param>
        /// <param name="dataPath">Path of the bevel data</param>
        public BevelPaletteListViewNode(BasePaletteViewNode pluginTreeViewNode, string imagePath = null, string dataPath = null)
            : base(pluginTreeViewNode, imagePath, dataPath, false)
        { }

        /// <summary>
        /// Gets the data of the Bevel
        /// </summary>
        /// <returns>The data in the node</returns>
        protected override object RetrieveData()
        {
            // A missing file throws from File.ReadAllLines. Only a null or empty path is turned
            // into null.
            if (!string.IsNullOrEmpty(DataPath))
            {
                // Read bevel data from 3bvl file
                string[] allLines = File.ReadAllLines(DataPath);
                // At least five lines are needed; shorter files yield null rather than partial
                // data.
                if (allLines.Length > 4)
                {
                    // Each value stays 0 when its line carries a different key or more than one
                    // '=' sign.
                    int modeValue = 0;
                    int extrudeValue = 0;
                    int bevelSizeValue = 0;
                    int bevelDepthValue = 0;
                    int bevelExpandValue = 0;

                    string[] kvs = allLines[0].Split('=');
                    if (kvs.Length == 2 && kvs[0] == "Mode")
                    {
                        modeValue = Convert.ToInt32(kvs[1]);
                    }

                    kvs = allLines[1].Split('=');
                    if (kvs.Length == 2 && kvs[0] == "ExtrudeSize")
                    {
                        // Parsed with the invariant culture, so '.' is the decimal mark, then
                        // scaled and truncated toward zero: 0.25 becomes 250 and 1.2345 becomes
                        // 1234.
                        extrudeValue = (int)(Convert.ToDouble(kvs[1], NumberFormatInfo.InvariantInfo) * 1000);
                    }

                    kvs = allLines[2].Split('=');
                    if (kvs.Length == 2 && kvs[0] == "BevelSize")
                    {
                        bevelSizeValue = (int)(Convert.ToDouble(kvs[1], NumberFormatInfo.InvariantInfo) * 1000);
                    }

                    kvs = allLines[3].Split('=');
                    if (kvs.Length == 2 && kvs[0] == "BevelDepth")
                    {
                        bevelDepthValue = (int)(Convert.ToDouble(kvs[1], NumberFormatInfo.InvariantInfo) * 1000);
                    }

                    kvs = allLines[4].Split('=');
                    if (kvs.Length == 2 && kvs[0] == "BevelExpand")
                    {
                        bevelExpandValue = (int)(Convert.ToDouble(kvs[1], NumberFormatInfo.InvariantInfo) * 1000);
                    }

                    // BevelSize feeds BevelBorderValue and BevelExpand feeds BevelWeightValue, so
                    // the property names do not match the file keys one to one.
                    BevelAttributeData bevelData = new BevelAttributeData()
                    {
                        BevelModelSelectIndex = modeValue,
                        BevelExtrusionValue = extrudeValue,
                        BevelBorderValue = bevelSizeValue,
                        BevelWeightValue = bevelExpandValue,
                        BevelDepthValue = bevelDepthValue
                    };

                    return bevelData;
                }

            }

            return null;
        }
    }
}
