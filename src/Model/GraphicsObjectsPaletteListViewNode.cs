/*
 * A list entry under a graphics-object palette node. When its data is retrieved, it marks itself
 * selected, records the parent node's current TitleSelectedIndex in AppliedTitlesList, and returns
 * DataPath.
 */
using System.Windows;

using Api;
using Title3DAdapter;

namespace BrowserLibrary.Model
{
	/// <summary>
	/// 数据节点
	/// </summary>
	class GraphicsObjectsPaletteListViewNode : BasePaletteListViewNode
	{
		#region 构造函数
		public GraphicsObjectsPaletteListViewNode(BasePaletteViewNode pluginTreeViewNode, string imagePath = null, string dataPath = null, bool isGif = false)
			: base(pluginTreeViewNode, imagePath, dataPath, isGif)
		{

		}
		#endregion

		#region 成员属性
		public override bool IsLargeImage
		{
			get { return false; }
		}
		#endregion

		#region 方法
		/// <summary>
		/// 获取执行数据
		/// </summary>
		protected override object RetrieveData()
		{
			IsSelected = true;
			// The index is read at retrieval time, so it is whichever title the parent last saw
			// selected or added.
			AppliedTitlesList.Add(PluginTreeViewNode.TitleSelectedIndex);
			return DataPath;
		}
		#endregion
	}
}
