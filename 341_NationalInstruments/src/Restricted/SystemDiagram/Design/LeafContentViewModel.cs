/*
 * Displays one leaf hardware item on the system diagram: its name appears in a text box that is
 * built once and kept, and its render layers are the base layers followed by an icon, then
 * knurling if the item is moveable, then divider ticks if it needs them. Where the item sits
 * decides the rest. Items owned by the root diagram get a Z-index and a smaller icon offset, while
 * nested items get a thicker selection outline. An item's position inside a hardware group decides
 * whether it draws divider ticks. EditText works on the text box that Content builds, so Content
 * must have been read before text editing starts.
 */
namespace NationalInstruments.Restricted.SystemDiagram.Design
{
	internal class LeafContentViewModel : NationalInstruments.MetaDiagram.Design.SystemDocumentViewElementViewModel, ISystemHardwareViewModel, NationalInstruments.MetaDiagram.Design.ISystemDocumentContentViewModel, NationalInstruments.Design.IElementViewModel, NationalInstruments.Core.IViewModel, NationalInstruments.Core.IQueryService, System.ComponentModel.INotifyPropertyChanged, NationalInstruments.Core.IServiceAggregator, NationalInstruments.Design.ISelectableItem, NationalInstruments.SystemDiagram.Design.ISupportDropShadow, NationalInstruments.MetaDiagram.SourceModel.IProvideSystemDocumentContent, NationalInstruments.Design.ICustomizeTerminalAdornerProvider, NationalInstruments.Restricted.MetaDiagram.Design.IEditTrackingState
	{
		/// <summary>
		/// Built on the first read of Content and reused after that; it stays null until then.
		/// </summary>
		private System.Windows.Controls.TextBox _textBox;

		public LeafContentViewModel(NationalInstruments.SourceModel.Element viewElement) : base(viewElement)
		{
		}
		/// <summary>
		/// Yields null when the wrapped element is not a LeafContent, and most of the members below
		/// read through it.
		/// </summary>
		private NationalInstruments.Restricted.SystemDiagram.SourceModel.LeafContent LeafContent
		{
			get => Element as NationalInstruments.Restricted.SystemDiagram.SourceModel.LeafContent;
		}
		public NationalInstruments.Core.ICommandEx EditTrackedCommand { get; set; }
		public NationalInstruments.Restricted.MetaDiagram.Design.BlockingEditStates BlockingEditState { get; set; }
		public string Text
		{
			// Returns an empty string until Content has built the text box. After that it returns
			// whatever the box currently shows, including text typed during an edit.
			get => _textBox?.Text ?? string.Empty;
		}
		public string MainLabel
		{
			get => HardwareName;
		}
		public string SubLabel
		{
			get => null;
		}
		public override bool IsSelectable(NationalInstruments.Core.PlatformVisual source)
		{
			// Content that has no system model content behind it can never be selected, whatever
			// the base class would allow.
			return SystemModelContent != null && base.IsSelectable(source);
		}
		public override System.Collections.Generic.IEnumerable<NationalInstruments.Core.RenderData> RenderData
		{
			get
			{
				// Layer order is fixed: base layers, then the icon, then the optional knurling,
				// then the optional tick pair. Every getter builds new layer objects, so each
				// enumeration reflects the current Moveable and ShowDividerTicks values.
				foreach (var renderData in base.RenderData)
				{
					yield return renderData;
				}
				yield return Icon;
				if (Moveable)
				{
					yield return Knurling;
				}
				if (ShowDividerTicks)
				{
					yield return DividerTickLeft;
					yield return DividerTickRight;
				}
			}
		}
		public override object Content
		{
			get => BuildNameContentTextBox();
		}
		protected virtual System.Windows.Controls.TextBox BuildNameContentTextBox()
		{
			// The margin is computed from Height only when the box is first created. A later
			// change in Height does not move the text, for example a Height of 40 gives a top
			// margin of 12 permanently.
			if (_textBox == null)
			{
				var thinTextBox = new NationalInstruments.Controls.Shell.ThinTextBox();
				_textBox = thinTextBox;
				// The string form of SetBinding binds to the HardwareName path of whatever data
				// context the box receives.
				_textBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "HardwareName");
				// The box starts disabled so it acts as a label. Only EditText enables it.
				_textBox.IsEnabled = false;
				_textBox.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
				_textBox.VerticalAlignment = System.Windows.VerticalAlignment.Top;
				_textBox.TextAlignment = System.Windows.TextAlignment.Left;
				_textBox.FontFamily = new System.Windows.Media.FontFamily(NationalInstruments.Resources.LocalizedResources.DiagramFontFamily);
				_textBox.FontWeight = System.Windows.FontWeights.Regular;
				_textBox.TextWrapping = System.Windows.TextWrapping.Wrap;
				thinTextBox.TextTrimming = System.Windows.TextTrimming.CharacterEllipsis;
				_textBox.Margin = new System.Windows.Thickness(45d, Height / 2d - 8d, 45d, 0d);
				_textBox.FontSize = 12d;
				_textBox.Foreground = BlackBrush;
			}
			return _textBox;
		}
		public virtual NationalInstruments.Core.PlatformImage IconImage
		{
			get
			{
				System.Windows.Media.Brush bannerBrush = SystemDiagramBrushes.SDBanner.Brush;
				// A leaf with no IconPath falls back to the UnknownModule resource image. Either
				// way the image is loaded at IconSize with the banner brush and UniformToFill
				// stretch.
				return NationalInstruments.Core.NineGridParsing.LoadToImage(
					LeafContent.IconPath ?? NationalInstruments.ResourceHelpers.MakeResourceUri(typeof(NationalInstruments.Restricted.SystemDiagram.SourceModel.SystemDiagramSourceModelImages), NationalInstruments.Restricted.SystemDiagram.SourceModel.SystemDiagramSourceModelImages.UnknownModule),
					IconSize,
					(NationalInstruments.Core.PlatformBrush)bannerBrush,
					NationalInstruments.Core.SMStretch.UniformToFill);
			}
		}
		public System.Windows.Media.Brush BlackBrush
		{
			get => SystemDiagramBrushes.SDNIBlack.Brush;
		}
		public virtual string HardwareName
		{
			get => LeafContent.Name;
			set
			{
				// Renaming is always refused. Any binding or caller that writes this property gets
				// an InvalidOperationException.
				throw new System.InvalidOperationException("Content cannot be renamed.");
			}
		}
		public virtual NationalInstruments.Core.NineGridData Icon
		{
			get
			{
				var icon = new NationalInstruments.Core.NineGridData { ImageSource = (System.Windows.Media.ImageSource)IconImage };
				// The icon sits 12 units from the left, 4 units down at root level and 5 units
				// down inside a group.
				icon.Margin = new System.Windows.Thickness(12d, RootLevel ? 4d : 5d, 0d, 0d);
				icon.MaskBrush = (NationalInstruments.Core.PlatformBrush)BlackBrush;
				return icon;
			}
		}
		public virtual NationalInstruments.Core.SMSize IconSize
		{
			get => new NationalInstruments.Core.SMSize(16f, 16f);
		}
		public virtual NationalInstruments.Core.NineGridData DividerTickLeft
		{
			get
			{
				var tick = new NationalInstruments.Design.ViewModelImageData(this) { VectorSource = SystemDiagramDesignImages.DividerTickLeft.Value };
				tick.Margin = new System.Windows.Thickness(0d, 0d, 0d, -1.5);
				tick.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
				tick.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
				return tick;
			}
		}
		public virtual NationalInstruments.Core.NineGridData DividerTickRight
		{
			get
			{
				var tick = new NationalInstruments.Design.ViewModelImageData(this) { VectorSource = SystemDiagramDesignImages.DividerTickRight.Value };
				tick.Margin = new System.Windows.Thickness(0d, 0d, 0d, -1.5);
				tick.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
				tick.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
				return tick;
			}
		}
		protected override void OnViewLoaded()
		{
			base.OnViewLoaded();
			if (RootLevel)
			{
				var rootDiagram = ParentViewModel as SystemDiagramRootDiagramViewModel;
				if (rootDiagram != null)
				{
					// The Z-index is set to the number of components in the root diagram, for
					// example 5 components give a Z-index of 5. It is only written when it
					// differs, which avoids redundant property changes on every load.
					int componentCount = System.Linq.Enumerable.Count(rootDiagram.Element.Components);
					var view = (System.Windows.FrameworkElement)View;
					if (System.Windows.Controls.Panel.GetZIndex(view) != componentCount)
					{
						System.Windows.Controls.Panel.SetZIndex(view, componentCount);
					}
				}
			}
			else
			{
				// Items that are not at root level get a 2-unit selection stroke and a selection
				// margin of -2 on every side.
				NationalInstruments.Design.SelectionToolViewModel.SetSelectionStrokeThickness(View, 2f);
				NationalInstruments.Design.SelectionToolViewModel.SetSelectionMargin(View, (System.Windows.Thickness)new NationalInstruments.Core.SMThickness(-2f, -2f, -2f, -2f));
			}
		}
		public virtual bool ShowDividerTicks
		{
			get
			{
				var group = LeafContent.Owner as NationalInstruments.Restricted.SystemDiagram.SourceModel.SystemHardwareGroupDiagram;
				// Items outside a hardware group, and items in the default group, never show
				// ticks.
				if (group == null || group.IsDefaultGroup)
				{
					return false;
				}
				// A group that can still take modules shows ticks on every member, including the
				// last.
				if (group.CanAddModules)
				{
					return true;
				}
				int componentCount = System.Linq.Enumerable.Count(group.Components);
				// Otherwise every member except the last shows ticks. With 3 components, the items
				// at index 0 and 1 get ticks and the item at index 2 does not.
				return EnumerableExtensions.IndexOf(group.Components, x => x == LeafContent) != componentCount - 1;
			}
		}
		public virtual NationalInstruments.Core.NineGridData Knurling
		{
			get
			{
				var knurling = new NationalInstruments.Design.ViewModelImageData(this) { VectorSource = SystemDiagramDesignImages.ModuleKnurling.Value };
				knurling.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
				knurling.VerticalAlignment = System.Windows.VerticalAlignment.Top;
				knurling.Margin = new System.Windows.Thickness(0d, 5d, 5d, 0d);
				return knurling;
			}
		}
		public virtual bool HasRootBorderTreatment
		{
			get => false;
		}
		/// <summary>
		/// True only when the owner is the root diagram; a hardware-group owner makes it false.
		/// </summary>
		public virtual bool RootLevel
		{
			get => LeafContent.Owner is NationalInstruments.Restricted.SystemDiagram.SourceModel.SystemDiagramRootDiagram;
		}
		public virtual NationalInstruments.Design.WiringTerminalAdorner GetWiringTerminalAdorner(NationalInstruments.Core.PlatformVisual adornedElement, NationalInstruments.Design.WiringTool tool, NationalInstruments.Core.UIPosition mousePosition)
		{
			return new SystemHardwarePartsViewTerminalAdorner(adornedElement, tool, mousePosition);
		}
		/// <summary>
		/// ShowDividerTicks is computed on each read rather than stored, so callers must call this
		/// when a group's membership, order or module capacity changes so that bindings re-read it.
		/// </summary>
		public void UpdateDividerTicks()
		{
			NotifyPropertyChanged("ShowDividerTicks");
		}
		public virtual void FinishMove()
		{
		}
		public virtual void Edit(System.Type editorType)
		{
		}
		public void EditText(NationalInstruments.Design.TextToolViewModel textTool)
		{
			// Turns the label into an editor by giving it an I-beam cursor, enabling it, making it
			// focusable and focusing it.
			_textBox.Cursor = System.Windows.Input.Cursors.IBeam;
			_textBox.IsEnabled = true;
			_textBox.Focusable = true;
			_textBox.Focus();
			// Selects only the part of the text that LongPath.GetFileNameWithoutExtension reports
			// as the name, starting at position 0. If that part is empty, the whole text is
			// selected instead.
			int nameLength = NationalInstruments.Core.IO.LongPath.GetFileNameWithoutExtension(_textBox.Text).Length;
			if (nameLength > 0)
			{
				_textBox.SelectionStart = 0;
				_textBox.SelectionLength = nameLength;
				return;
			}
			_textBox.SelectAll();
		}
	}
}
