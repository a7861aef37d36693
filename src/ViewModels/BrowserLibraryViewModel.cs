/*
 * Builds the browser palette tree and relays commands and title notifications between palette
 * nodes and the document. The constructor stores the document, creates the commands, then fills
 * BrowserList with the Objects, Scene and Object Style groups. Each leaf's selection event is
 * wired to PluginTreeViewNodeSelectedChanged, so CurrentPluginTreeViewNode follows the tree, and
 * the object and style leaves also subscribe to Title3DTitleChangedEvent. Title3DTitleChanged
 * takes outside title notifications, attaches the workspace's selected index and rebroadcasts them
 * to those leaves. The add and double-click commands call Document.PrepareDoAction before raising
 * TitleAttributeChangedEvent or TitlePluginChangedEvent.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;

using Api;
using Title3DAdapter;
using BrowserLibrary.Model;
using System.Windows.Input;

namespace BrowserLibrary.ViewModels
{
	public class BrowserLibraryViewModel :
		ObservableObject, ITitle3DTitleChangedEvent, ITitle3DTitleChanged, IPluginTreeViewNodeSelectedChanged, ITitlePluginChangedEvent, ITitleAttributeChangedEvent,
	 IBrowserLibraryViewModel
	{
		#region 成员变量
		/// <summary>
		/// 插件列表
		/// </summary>
		private ObservableCollection<BasePaletteViewNode> _browserList;
		/// <summary>
		/// 当前节点
		/// </summary>
		private BasePaletteViewNode _currentPluginTreeViewNode;
		/// <summary>
		/// Must be set before the tree is built, because InitObjectNode reads
		/// Document.Is3DObjectEnable during construction.
		/// </summary>
		private IDocument _document;

		private ICommand _open3DTitleModeCommand;
		private ICommand _saveTitleCommand;
		private ICommand _addPluginCommand;
		private ICommand _doubleClickCommand;
		#endregion

		#region 构造函数
		/// <summary>
		/// The order matters: the document is stored first, because InitBrowserList reads it
		/// through the Document property.
		/// </summary>
		public BrowserLibraryViewModel(IDocument document)
		{
			this._document = document;
			this._saveTitleCommand = new ModelCommand(ExecuteSaveTitleCommand, CanExecuteSaveTitleCommand);
			this._addPluginCommand = new ModelCommand(ExecuteAddPluginCommand, CanExecuteAddPluginCommand);
			this._doubleClickCommand = new ModelCommand(ExecuteDoubleClickCommand, CanExecuteDoubleClickCommand);
			// Builds the whole tree once. Nothing in this class rebuilds it later.
			InitBrowserList();
		}
		#endregion

		#region Commands
		/// <summary>
		/// Only text-object list entries react to a double click. Any other argument, including
		/// null, does nothing.
		/// </summary>
		private void ExecuteDoubleClickCommand(object obj)
		{
			if (obj is TextObjectsPaletteListViewNode)
			{
				var paletteListViewNode = obj as BasePaletteListViewNode;
				// Called before the event is raised, as in each command branch here that raises an
				// event.
				Document.PrepareDoAction();
				// Passes false as the last argument, while the add command's text branch passes
				// true for the same kind of entry.
				TitleAttributeChangedEvent?.Invoke(this, 
					new TitleAttributeChangedEventArgs(paletteListViewNode.PluginTreeViewNode.TitleAttributeType, paletteListViewNode.DataValue, false));
			}
		}

		/// <summary>
		/// Enabled only for a text-object entry whose parent node carries the TextObject attribute
		/// type. For any other argument, including null, it returns false.
		/// </summary>
		private bool CanExecuteDoubleClickCommand(object arg)
		{
			if (arg is TextObjectsPaletteListViewNode)
			{
				var paletteListViewNode = arg as BasePaletteListViewNode;
				return paletteListViewNode.PluginTreeViewNode.TitleAttributeType == TitleAttributeType.TextObject;
			}
			else
				return false;
		}


		private void ExecuteAddPluginCommand(object obj)
		{
			// With at least one object in the workspace, the entry is dispatched by its runtime
			// type. The text and graphics checks come first, so those entries are not caught by
			// the broader branches below. They are handled after this block whatever the object
			// count.
			if (_document.WorkSpace.GetObjectCount() != 0)
			{
				if (obj is TextObjectsPaletteListViewNode)
				{
				}
				else if (obj is GraphicsObjectsPaletteListViewNode)
				{
				}
				else if (obj is BasePluginPaletteListViewNode)
				{
					var paletteListViewNode = obj as BasePluginPaletteListViewNode;
					Document.PrepareDoAction();
					// A plugin entry raises an Add plugin change carrying its parent's PluginType
					// and its own DataValue.
					TitlePluginChangedEvent?.Invoke(this, new TitlePluginChangedEventArgs(TitlePluginTypeChangedAction.Add, paletteListViewNode.PluginTreeViewNode.PluginType, paletteListViewNode.DataValue));
				}
				else if (obj is BasePaletteListViewNode)
				{
					var paletteListViewNode = obj as BasePaletteListViewNode;
					Document.PrepareDoAction();
					// Any other palette entry applies its parent's attribute type with its own
					// DataValue.
					TitleAttributeChangedEvent?.Invoke(this, new TitleAttributeChangedEventArgs(paletteListViewNode.PluginTreeViewNode.TitleAttributeType, paletteListViewNode.DataValue, false));
				}
			}

			// This block runs even when the workspace holds no objects, so graphics and text
			// entries raise their event on an empty workspace too. Graphics entries pass false as
			// the last argument and text entries pass true.
			if (obj is GraphicsObjectsPaletteListViewNode)
			{
				var paletteListViewNode = obj as BasePaletteListViewNode;
				Document.PrepareDoAction();
				TitleAttributeChangedEvent?.Invoke(this, new TitleAttributeChangedEventArgs(paletteListViewNode.PluginTreeViewNode.TitleAttributeType, paletteListViewNode.DataValue, false));
			}
			else if (obj is TextObjectsPaletteListViewNode)
			{
				var paletteListViewNode = obj as BasePaletteListViewNode;
				Document.PrepareDoAction();
				TitleAttributeChangedEvent?.Invoke(this, new TitleAttributeChangedEventArgs(paletteListViewNode.PluginTreeViewNode.TitleAttributeType, paletteListViewNode.DataValue, true));
			}
		}

		private bool CanExecuteAddPluginCommand(object arg)
		{
			// Always enabled. ExecuteAddPluginCommand does the filtering itself, by entry type and
			// object count.
			return true;
		}

		private void ExecuteSaveTitleCommand(object obj)
		{
		}

		private bool CanExecuteSaveTitleCommand(object arg)
		{
			return true;
		}
		#endregion

		#region 成员属性
		public IDocument Document
		{
			get { return _document; }
			// Replaces the reference without a change notification and without rebuilding
			// BrowserList. Nodes built from the earlier document's Is3DObjectEnable stay as they
			// are.
			set
			{
				if (_document != value)
				{
					_document = value;
				}
			}
		}

		/// <summary>
		/// tree view面板
		/// </summary>
		public ObservableCollection<BasePaletteViewNode> BrowserList
		{
			get
			{
				// Created lazily on first access, which happens inside the constructor's
				// InitBrowserList. After that the instance is never replaced, so bindings keep the
				// same collection.
				if (_browserList == null)
				{
					_browserList = new ObservableCollection<BasePaletteViewNode>();
				}
				return _browserList;
			}
		}
		/// <summary>
		/// add plugin
		/// </summary>
		public ICommand AddPluginCommand
		{
			get { return _addPluginCommand; }
		}
		/// <summary>
		/// save title to file
		/// </summary>
		public ICommand SaveTitleCommand
		{
			get { return _saveTitleCommand; }
		}
		/// <summary>
		/// open title 3d
		/// </summary>
		public ICommand Open3DTitleModeCommand
		{
			get { return _open3DTitleModeCommand; }
		}
		public ICommand DoubleClickCommand
		{
			get { return _doubleClickCommand; }
		}

		public BasePaletteViewNode CurrentPluginTreeViewNode
		{
			get
			{
				return _currentPluginTreeViewNode;
			}
			// Raises the notification only when the node really changes, so selecting the same
			// node again stays silent.
			set
			{
				if (_currentPluginTreeViewNode != value)
				{
					_currentPluginTreeViewNode = value;
					Notify("CurrentPluginTreeViewNode");
				}
			}
		}
		#endregion

		#region 事件
		/// <summary>
		/// The rebroadcast channel. Palette leaves subscribe in the Init methods and receive what
		/// Title3DTitleChanged produces.
		/// </summary>
		public event EventHandler<Title3DTitleChangedEventArgs> Title3DTitleChangedEvent;
		/// <summary>
		/// Raised only by the add command's plugin-entry branch, after Document.PrepareDoAction.
		/// </summary>
		public event EventHandler<TitlePluginChangedEventArgs> TitlePluginChangedEvent;
		/// <summary>
		/// Raised by the add and double-click commands with the parent node's attribute type and
		/// the entry's DataValue.
		/// </summary>
		public event EventHandler<TitleAttributeChangedEventArgs> TitleAttributeChangedEvent;
		#endregion

		#region 方法
		/// <summary>
		/// The call order fixes the group order in BrowserList: Objects, Scene, then Object Style.
		/// </summary>
		private void InitBrowserList()
		{
			InitObjectNode();
			InitSceneNode();
			InitObjectStyle();
		}

		/// <summary>
		/// 构造节点
		/// </summary>
		private void InitSceneNode()
		{
			// The Lights and Camera leaves report selection but are not subscribed to
			// Title3DTitleChangedEvent, unlike the object and style leaves.
			BasePaletteViewNode pluginNode = new BasePaletteViewNode(Application.Current.Resources["Skin_Scene_String"] as string);

			LightsPaletteViewNode lights = new LightsPaletteViewNode(Application.Current.Resources["Skin_Light_String"] as string, "Light");
			lights.TitleAttributeType = TitleAttributeType.Lights;
			lights.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			pluginNode.Children.Add(lights);

			CameraPaletteViewNode camera = new CameraPaletteViewNode(Application.Current.Resources["Skin_Camera_String"] as string, "Camera");
			camera.TitleAttributeType = TitleAttributeType.Camera;
			camera.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			pluginNode.Children.Add(camera);

			BrowserList.Add(pluginNode);
		}

		private void InitObjectNode()
		{
			BasePaletteViewNode pluginNode = new BasePaletteViewNode(Application.Current.Resources["Skin_Objects_String"] as string);
			// Objects is the only group that starts expanded.
			pluginNode.IsExpanded = true;

			TextObjectsPaletteViewNode textObj = new TextObjectsPaletteViewNode(Application.Current.Resources["Skin_TextObjects_String"] as string,
				"Objects\\Text Objects");
			textObj.TitleAttributeType = TitleAttributeType.TextObject;
			textObj.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			// This subscription lets the node follow title selection as rebroadcast by
			// Title3DTitleChanged.
			Title3DTitleChangedEvent += textObj.Title3DTitleChanged;
			pluginNode.Children.Add(textObj);

			// The Extruded, Lathe and Shapes categories exist only when the document enables 3D
			// objects. The flag is checked once, while the tree is built.
			if (Document.Is3DObjectEnable)
			{
				GraphicsObjectPaletteViewNode graphicsObj = new GraphicsObjectPaletteViewNode(Application.Current.Resources["Skin_ExtrudedObjects_String"] as string,
					"Objects\\Extruded Objects");
				graphicsObj.TitleAttributeType = TitleAttributeType.Extruded3DGraphicsObject;
				graphicsObj.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
				Title3DTitleChangedEvent += graphicsObj.Title3DTitleChanged;
				pluginNode.Children.Add(graphicsObj);

				// The variable is reused. The previous node is already wired and added, so
				// reassigning it does not lose that node.
				graphicsObj = new GraphicsObjectPaletteViewNode(Application.Current.Resources["Skin_LatheObjects_String"] as string,
					"Objects\\Lathe Objects");
				graphicsObj.TitleAttributeType = TitleAttributeType.Lathe3DGraphicsObject;
				graphicsObj.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
				Title3DTitleChangedEvent += graphicsObj.Title3DTitleChanged;
				pluginNode.Children.Add(graphicsObj);

				graphicsObj = new GraphicsObjectPaletteViewNode(Application.Current.Resources["Skin_Shapes_String"] as string, "Objects\\Shapes");
				graphicsObj.TitleAttributeType = TitleAttributeType.Shape3DGraphicsObject;
				graphicsObj.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
				Title3DTitleChangedEvent += graphicsObj.Title3DTitleChanged;
				pluginNode.Children.Add(graphicsObj);
			}
			BrowserList.Add(pluginNode);
		}

		private void InitObjectStyle()
		{
			// The intermediate folder nodes for Bevel, Material Gallery and Material Attributes
			// carry only a name and get no event wiring. Only the leaves under them report
			// selection and receive title changes.
			BasePaletteViewNode pluginNode = new BasePaletteViewNode(Application.Current.Resources["Skin_ObjectStyle_String"] as string);

			BasePaletteViewNode pluginChildrenNode = new BasePaletteViewNode(Application.Current.Resources["Skin_Bevel_String"] as string);
			pluginNode.Children.Add(pluginChildrenNode);

			BevelPaletteViewNode bevel = new BevelPaletteViewNode(Application.Current.Resources["Skin_General_String"] as string, "Bevel\\General");
			bevel.TitleAttributeType = TitleAttributeType.BevelType;
			bevel.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			Title3DTitleChangedEvent += bevel.Title3DTitleChanged;
			pluginChildrenNode.Children.Add(bevel);

			// pluginChildrenNode now points to the next folder. The previous folder is already
			// attached to pluginNode.
			pluginChildrenNode = new BasePaletteViewNode(Application.Current.Resources["Skin_MaterialGallery_String"] as string);
			pluginNode.Children.Add(pluginChildrenNode);

			MaterialGalleryPaletteViewNode metallic = new MaterialGalleryPaletteViewNode(Application.Current.Resources["Skin_Metallic_String"] as string, "Material Gallery\\Metallic");
			// All eight gallery leaves share the Material attribute type and differ only in
			// display name and data path.
			metallic.TitleAttributeType = TitleAttributeType.Material;
			metallic.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			Title3DTitleChangedEvent += metallic.Title3DTitleChanged;
			pluginChildrenNode.Children.Add(metallic);

			MaterialGalleryPaletteViewNode plastic = new MaterialGalleryPaletteViewNode(Application.Current.Resources["Skin_Plastic_String"] as string, "Material Gallery\\Plastic");
			plastic.TitleAttributeType = TitleAttributeType.Material;
			plastic.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			Title3DTitleChangedEvent += plastic.Title3DTitleChanged;
			pluginChildrenNode.Children.Add(plastic);

			MaterialGalleryPaletteViewNode glass = new MaterialGalleryPaletteViewNode(Application.Current.Resources["Skin_Glass_String"] as string, "Material Gallery\\Glass");
			glass.TitleAttributeType = TitleAttributeType.Material;
			glass.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			Title3DTitleChangedEvent += glass.Title3DTitleChanged;
			pluginChildrenNode.Children.Add(glass);

			MaterialGalleryPaletteViewNode wood = new MaterialGalleryPaletteViewNode(Application.Current.Resources["Skin_Wood_String"] as string, "Material Gallery\\Wood");
			wood.TitleAttributeType = TitleAttributeType.Material;
			wood.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			Title3DTitleChangedEvent += wood.Title3DTitleChanged;
			pluginChildrenNode.Children.Add(wood);

			MaterialGalleryPaletteViewNode stone = new MaterialGalleryPaletteViewNode(Application.Current.Resources["Skin_Stone_String"] as string, "Material Gallery\\Stone");
			stone.TitleAttributeType = TitleAttributeType.Material;
			stone.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			Title3DTitleChangedEvent += stone.Title3DTitleChanged;
			pluginChildrenNode.Children.Add(stone);

			MaterialGalleryPaletteViewNode skin = new MaterialGalleryPaletteViewNode(Application.Current.Resources["Skin_Skin_String"] as string, "Material Gallery\\Skin");
			skin.TitleAttributeType = TitleAttributeType.Material;
			skin.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			Title3DTitleChangedEvent += skin.Title3DTitleChanged;
			pluginChildrenNode.Children.Add(skin);

			MaterialGalleryPaletteViewNode fabric = new MaterialGalleryPaletteViewNode(Application.Current.Resources["Skin_Fabric_String"] as string, "Material Gallery\\Fabric");
			fabric.TitleAttributeType = TitleAttributeType.Material;
			fabric.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			Title3DTitleChangedEvent += fabric.Title3DTitleChanged;
			pluginChildrenNode.Children.Add(fabric);

			MaterialGalleryPaletteViewNode ceramics = new MaterialGalleryPaletteViewNode(Application.Current.Resources["Skin_Ceramics_String"] as string, "Material Gallery\\Ceramics");
			ceramics.TitleAttributeType = TitleAttributeType.Material;
			ceramics.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			Title3DTitleChangedEvent += ceramics.Title3DTitleChanged;
			pluginChildrenNode.Children.Add(ceramics);

			pluginChildrenNode = new BasePaletteViewNode(Application.Current.Resources["Skin_MaterialAttributes_String"] as string);
			pluginNode.Children.Add(pluginChildrenNode);

			ColorPaletteViewNode color = new ColorPaletteViewNode(Application.Current.Resources["Skin_Color_String"] as string, "Material Attributes\\Color");
			// The Color and Image Texture leaves use the MaterialColor and MaterialTexture
			// attribute types, which set them apart from the gallery leaves.
			color.TitleAttributeType = TitleAttributeType.MaterialColor;
			color.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			Title3DTitleChangedEvent += color.Title3DTitleChanged;
			pluginChildrenNode.Children.Add(color);

			ImageTexturePaletteViewNode texture = new ImageTexturePaletteViewNode(Application.Current.Resources["Skin_Texture_String"] as string, "Material Attributes\\Image Texture");
			texture.TitleAttributeType = TitleAttributeType.MaterialTexture;
			texture.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			Title3DTitleChangedEvent += texture.Title3DTitleChanged;
			pluginChildrenNode.Children.Add(texture);

			BrowserList.Add(pluginNode);
		}

		private void InitObjectEffects()
		{
			BasePaletteViewNode pluginNode = new BasePaletteViewNode(Application.Current.Resources["Skin_ObjectEffects_String"] as string);

			// A plugin leaf takes a name, a data path and a library file name. Its PluginType is
			// what the add command later places in TitlePluginChangedEventArgs.
			BasePluginPaletteViewNode twist = new BasePluginPaletteViewNode(Application.Current.Resources["Skin_Twist_String"] as string, "Twist", "Twist.dll") { PluginType = TitlePluginType.Twist };
			twist.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			pluginNode.Children.Add(twist);

			BrowserList.Add(pluginNode);
		}

		private void InitTextEffects()
		{
			// Builds a group of four plugin leaves (Distort, Explosion, MotionPath and Twist),
			// each with its own PluginType.
			BasePaletteViewNode pluginNode = new BasePaletteViewNode(Application.Current.Resources["Skin_TextEffects_String"] as string);

			BasePluginPaletteViewNode distort = new BasePluginPaletteViewNode(Application.Current.Resources["Skin_Distort_String"] as string, "Distort", "Distort.dll") { PluginType = TitlePluginType.Distortion };
			distort.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			pluginNode.Children.Add(distort);

			BasePluginPaletteViewNode explosion = new BasePluginPaletteViewNode(Application.Current.Resources["Skin_Explosion_String"] as string, "Explosion", "Explosion.dll") { PluginType = TitlePluginType.Explosion };
			explosion.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			pluginNode.Children.Add(explosion);

			BasePluginPaletteViewNode motionPath = new BasePluginPaletteViewNode(Application.Current.Resources["Skin_MotionPath_String"] as string, "MotionPath", "MotionPath.dll") { PluginType = TitlePluginType.MotionPath };
			motionPath.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			pluginNode.Children.Add(motionPath);

			BasePluginPaletteViewNode twist = new BasePluginPaletteViewNode(Application.Current.Resources["Skin_Twist_String"] as string, "Twist", "Twist.dll") { PluginType = TitlePluginType.Twist };
			twist.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			pluginNode.Children.Add(twist);

			BrowserList.Add(pluginNode);
		}

		private void InitParticleEffects()
		{
			BasePaletteViewNode pluginNode = new BasePaletteViewNode(Application.Current.Resources["Skin_ParticleEffects_String"] as string);

			// The Fire leaf is a plain node with no data path or attribute type. It only reports
			// selection.
			BasePaletteViewNode pluginSubNode = new BasePaletteViewNode(Application.Current.Resources["Skin_Fire_String"] as string);
			pluginSubNode.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			pluginNode.Children.Add(pluginSubNode);

			BrowserList.Add(pluginNode);
		}

		private void InitGlobalEffects()
		{
			// Each of the five effect leaves is a plain named node that reports selection and is
			// not subscribed to title changes.
			BasePaletteViewNode pluginNode = new BasePaletteViewNode(Application.Current.Resources["Skin_GlobalEffects_String"] as string);

			BasePaletteViewNode pluginSubNode = new BasePaletteViewNode(Application.Current.Resources["Skin_Glow_String"] as string);
			pluginSubNode.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			pluginNode.Children.Add(pluginSubNode);

			pluginSubNode = new BasePaletteViewNode(Application.Current.Resources["Skin_Shadow_String"] as string);
			pluginSubNode.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			pluginNode.Children.Add(pluginSubNode);

			pluginSubNode = new BasePaletteViewNode(Application.Current.Resources["Skin_Reflection_String"] as string);
			pluginSubNode.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			pluginNode.Children.Add(pluginSubNode);

			pluginSubNode = new BasePaletteViewNode(Application.Current.Resources["Skin_TrueMotionBlur_String"] as string);
			pluginSubNode.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			pluginNode.Children.Add(pluginSubNode);

			pluginSubNode = new BasePaletteViewNode(Application.Current.Resources["Skin_LensFlare_String"] as string);
			pluginSubNode.PluginTreeViewNodeSelectedChangedEvent += PluginTreeViewNodeSelectedChanged;
			pluginNode.Children.Add(pluginSubNode);
			BrowserList.Add(pluginNode);
		}

		#region 处理插件发送消息
		/// <summary>
		/// 节点选择更改
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void PluginTreeViewNodeSelectedChanged(object sender, PluginTreeViewNodeSelectedChangedEventArgs e)
		{
			// Ignores notifications raised by this view model and empty selections, so a null
			// ChangedValue never clears CurrentPluginTreeViewNode.
			if (sender != this && e.ChangedValue != null)
			{
				CurrentPluginTreeViewNode = e.ChangedValue;
			}
		}

		/// <summary>
		/// Title3D 属性更改
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void Title3DTitleChanged(object sender, Title3DTitleChangedEventArgs e)
		{
			if (sender != this)
			{
				// The selection is read once from the workspace and replaces whatever index the
				// incoming event carried.
				int selectedTitleIndex = Document.WorkSpace.GetSelectIndex();
				if (e.Action == Title3DTitleChangedAction.EditTitle)
				{
					// EditTitle is forwarded only when its payload is a two-element array whose
					// first item is an int. For example, {3, x} with selection 5 becomes
					// PresetChanged with {3, 5}, so the nodes drop the presets recorded for the
					// edited title. Any other payload is dropped.
					if (e.ChangedItem is object[])
					{
						var obj = (object[])e.ChangedItem;
						if (obj.Length == 2)
						{
							var srcTitleItem = (int)obj[0];
							Title3DTitleChangedEvent?.Invoke(sender, new Title3DTitleChangedEventArgs(Title3DTitleChangedAction.PresetChanged, new int[] { srcTitleItem, selectedTitleIndex }));
						}
					}
				}
				else
				{
					// Every other action, SelectTitle and AddTitle included, is rebroadcast with
					// the workspace selection as an int. For example, SelectTitle arriving while
					// index 2 is selected reaches the nodes as SelectTitle with 2. The original
					// sender is passed on, so each node's own sender check still sees the
					// originator.
					Title3DTitleChangedEvent?.Invoke(sender, new Title3DTitleChangedEventArgs(e.Action, selectedTitleIndex));
				}
			}
		}
		#endregion

		#endregion
	}
}
