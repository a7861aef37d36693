/*
 * A palette tree node for the graphics-object categories. It reports small images and a display
 * count of 10 to the base class. It keeps TitleSelectedIndex in step with title select and add
 * notifications and passes every other notification to the base handler. Each item it lists is
 * created as a GraphicsObjectsPaletteListViewNode.
 */
using System;
using System.Windows;

using Api;
using Title3DAdapter;

namespace BrowserLibrary.Model
{
	/// <summary>
	/// Graphics Object 节点
	/// </summary>
	class GraphicsObjectPaletteViewNode : BasePaletteViewNode
	{
		public GraphicsObjectPaletteViewNode(string name, string dataPath = null) :
			base(name, dataPath)
		{
		}

		#region 成员属性
		public override bool IsLargeImage
		{
			get
			{
				return false;
			}
		}
		#endregion

		#region 事件处理
		public override void Title3DTitleChanged(object sender, Title3DTitleChangedEventArgs e)
		{
			// Notifications sent by this node itself are ignored. For SelectTitle and AddTitle,
			// ChangedItem is cast straight to int, so any other payload type throws an
			// InvalidCastException.
			if (sender != this)
			{
				if (e.Action == Title3DTitleChangedAction.SelectTitle
					|| e.Action == Title3DTitleChangedAction.AddTitle)
				{
					TitleSelectedIndex = (int)e.ChangedItem;
				}
				else
				{
					base.Title3DTitleChanged(sender, e);
				}
			}
		}
		#endregion


		#region 方法
		protected override int DisplayCount
		{
			get { return 10; }
		}

		protected override BasePaletteListViewNode CreatePaletteListViewNode(BasePaletteViewNode pluginTreeViewNode, string imagePath = null, string dataPath = null, bool isGif = false)
		{
			// isGif is not passed on, so every list entry gets the list node constructor's
			// default.
			return new GraphicsObjectsPaletteListViewNode(pluginTreeViewNode, imagePath, dataPath);
		}
		#endregion
	}
}
