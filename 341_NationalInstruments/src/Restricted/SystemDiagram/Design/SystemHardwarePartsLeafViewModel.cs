/*
 * View model for one hardware or software part drawn as a leaf in a system diagram parts view,
 * built over a SystemHardware element and its system model content. After initialization it
 * observes the content and the diagram definition, and ModelPropertyChanged turns their changes
 * into property notifications, re-renders and resizes. Simulation state comes from the matched
 * discovery content; it drives the icon tint, the text colour and the default icon, which is
 * loaded eagerly and reloaded on each change. During move and wiring operations it turns off
 * add-button hit testing on the root diagram's hardware view models and restores it on FinishMove.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SystemDiagram.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    internal class SystemHardwarePartsLeafViewModel : LeafContentViewModel
    {
		public SystemHardwarePartsLeafViewModel(Element viewElement) : base(viewElement)
        {
        }

		private bool IsAssociatedDiscoveryContentSimulated()
        {
            // Looks up the discovery content matched to this part; with no match the part counts
            // as real hardware.
            ISystemModelContent matchingDiscoveryContent = HardwareMatchmaker.GetMatchingDiscoveryContent<ISystemModelContent>(SystemModelContent);
            if (matchingDiscoveryContent == null)
            {
                return false;
            }
            // Reads the IsSimulated symbol on each ancestor content, falling back to the symbol's
            // provided default, and reports true if any ancestor says it is simulated.
            return matchingDiscoveryContent.AncestorContent.Any((ISystemModelContent content) => content.GetValueOrProvidedSymbolDefault(DiscoverySymbols.IsSimulated));
        }

		protected override void OnInitialized()
        {
            // Observer registration must come after base initialization so that
            // ModelPropertyChanged receives content alias changes and HardwareMatchesChanged from
            // the definition.
            base.OnInitialized();
            if (SystemModelContent != null)
            {
                SystemDocumentPaletteUtilities.AddObserver(SystemModelContent, this);
            }
            SystemDiagramDefinition systemDiagramDefinition = Hardware?.SystemDiagramDefinition;
            if (systemDiagramDefinition != null)
            {
                ((Element)systemDiagramDefinition).AddObserver(this);
            }
            // Going through the setter matters: when the result is true the setter also reloads
            // the default icon and applies the yellow text brush.
            IsHardwareSimulated = this.IsAssociatedDiscoveryContentSimulated();
            // The setter only acts when the value changes from its initial false, so for
            // non-simulated parts no icon was loaded yet and it is loaded here.
            if (this._defaultIconImage == null)
            {
                this._defaultIconImage = this.LoadDefaultIconImage();
            }
        }

		public bool IsSoftware
        {
            get
            {
                // Unrooted content is never treated as software, which keeps the name box disabled
                // and the divider and click rules on the hardware path.
                return SystemModelContent.IsRooted() && SystemModelContent.IsKind<SoftwareKind>();
            }
        }

		public bool IsHardwareSimulated
        {
            get
            {
                return this._isHardwareSimulated;
            }

			set
            {
                // Only a real change does any work, so repeated HardwareMatchesChanged events with
                // the same result cause no redraw.
                if (this._isHardwareSimulated != value)
                {
                    this._isHardwareSimulated = value;
                    if (this._textBox != null)
                    {
                        this._textBox.Foreground = SimulatedBrushOrDefault;
                    }
                    // The field is already updated, so LoadDefaultIconImage sees the new state and
                    // picks the matching tint brush.
                    this._defaultIconImage = this.LoadDefaultIconImage();
                    NotifyPropertyChanged("Content");
                    InvalidateRender();
                }
            }
        }

		public SystemHardware Hardware
        {
            get
            {
                return base.Element as SystemHardware;
            }
        }

		public override bool IsSelectable(PlatformVisual source)
        {
            IProcess process = SystemModelContent as IProcess;
            if (process != null && process.IsKind<ConnectorKind>())
            {
                // A connector is selectable only if at least one port's content service allows it;
                // a connector with no ports is never selectable, because Any over an empty
                // sequence is false.
                return process.Ports.Any(new Func<IPort, bool>(this.IsPortSelectable));
            }
            return base.IsSelectable(source);
        }

		private bool IsPortSelectable(IPort port)
        {
            ISystemHardwareContentService systemHardwareContentService = port.QueryService<ISystemHardwareContentService>().FirstOrDefault();
            return systemHardwareContentService != null && systemHardwareContentService.Selectable;
        }

		public override string HardwareName
        {
            get
            {
                // Unrooted content has no usable label, so an empty name is shown instead of
                // querying the label service.
                if (!SystemModelContent.IsRooted())
                {
                    return string.Empty;
                }
                return LabelService.GetLabelString(Hardware.MainLabel, SystemModelContent);
            }

			set
            {
                // Renaming goes through the alias refactor setter, which applies the new alias on
                // the UI; the displayed name then updates when the Process.AliasName change
                // reaches ModelPropertyChanged.
                AliasNameRefactorSetter aliasNameRefactorSetter = new AliasNameRefactorSetter(SystemModelContent, this.EditSite);
                aliasNameRefactorSetter.RefactorAndRenameOnUI(value);
            }
        }

		internal bool IgnoreCallersOnRename { get; set; }

		public override ResizeDirections ResizeDirections
        {
            get
            {
                return ResizeDirections.None;
            }
        }

		public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Layers are yielded in a fixed order after the base layers: background, icon,
                // knurling, then divider ticks, so the background comes before the icon.
                foreach (var data in base.RenderData)
                {
                    yield return data;
                }
                // Only root-level parts and accessories get their own background; nested modules
                // rely on their container's drawing.
                if (RootLevel || Hardware.IsAccessory)
                {
                    yield return this.HardwareBackground;
                }
                yield return this.Icon;
                if (Moveable)
                {
                    yield return this.Knurling;
                }
                if (ShowDividerTicks)
                {
                    yield return DividerTickLeft;
                    yield return DividerTickRight;
                }
                yield break;
            }
        }

		public override NineGridData Icon
        {
            get
            {
                NineGridData nineGridData = new NineGridData();
                PlatformImage iconImage = IconImage;
                nineGridData.ImageSource = iconImage;
                ((RenderData)nineGridData).Margin = CalculateIconMargin(iconImage);
                // The mask brush tints the icon yellow while simulated; otherwise no mask is set
                // and the image keeps its own colours.
                if (this._isHardwareSimulated)
                {
                    nineGridData.MaskBrush = SimulatedBrush;
                }
                return nineGridData;
            }
        }

		private Thickness CalculateIconMargin(PlatformImage iconImage)
        {
            // Accessories sit closer to the left edge (5) than other parts (12).
            float value = (float)(Hardware.IsAccessory ? 5 : 12);
            // Centres the icon vertically in a 25-unit band: a 16-high icon gives (25-16)/2 = 4.5,
            // which Math.Round takes to 4 by rounding to even; icons taller than 25 get a negative
            // top inset.
            double topInset = Math.Round((double)((25f - iconImage.Height) / 2f));
            return new Thickness((double)value, topInset, 0.0, 0.0);
        }

		public override SMSize IconSize
        {
            get
            {
                return IconImage.Size;
            }
        }

		public override PlatformImage IconImage
        {
            get
            {
                // Unrooted content cannot be queried for services, so the cached default icon is
                // used.
                if (!SystemModelContent.IsRooted())
                {
                    return this._defaultIconImage;
                }
                // Takes the first icon service that reports a custom icon for this content; if
                // there is none, or it returns a null parts-view icon, the cached default is used.
                return (from x in SystemModelContent.QueryService<SystemDiagramIconService>()
                        where x.HasCustomIcon(SystemModelContent)
                        select x).FirstOrDefault<SystemDiagramIconService>()?.GetPartsViewIcon(SystemModelContent, PlatformBrush.NullBrush) ?? this._defaultIconImage;
            }
        }

		private string GetDefaultIconPath()
        {
            // Both a missing icon metadata block and a missing parts-view path give an empty path,
            // which makes the caller return no image.
            DiagramIconsMetadata diagramIconsMetadata = DiagramIconsMetadata.GetFrom(SystemModelContent.GetMetadataFromSymbol());
            if (diagramIconsMetadata == null)
            {
                return string.Empty;
            }
            return diagramIconsMetadata.PartsViewIconPath ?? string.Empty;
        }

		private PlatformImage LoadDefaultIconImage()
        {
            string defaultIconPath = GetDefaultIconPath();
            if (string.IsNullOrEmpty(defaultIconPath))
            {
                return null;
            }
            // The path is resolved as a resource relative to this type's assembly.
            Uri resource = ResourceHelpers.MakeResourceUri(typeof(SystemHardwarePartsLeafViewModel), defaultIconPath);
            Brush brush = this.IsHardwareSimulated ? SimulatedBrushOrDefault : PlatformBrushes.Transparent.Brush;
            float iconSize = SystemDocumentContentUtilities.GetSystemHardwareContentService(Hardware).IconSize;
            // The image is rendered square at the hardware content service's icon size, filled
            // uniformly and tinted yellow when simulated or with a transparent brush otherwise.
            return NineGridParsing.LoadToImage(resource, new SMSize?(new SMSize(iconSize, iconSize)), brush, SMStretch.UniformToFill);
        }

		public override bool ShowDividerTicks
        {
            get
            {
                // Accessories and software never show divider ticks; only parts owned by a
                // non-default hardware group diagram can show them.
                if (Hardware.IsAccessory)
                {
                    return false;
                }
                if (IsSoftware)
                {
                    return false;
                }
                if (Hardware.Owner is SystemHardwareGroupDiagram && !(Hardware.Owner as SystemHardwareGroupDiagram).IsDefaultGroup)
                {
                    SystemHardwareDiagram systemHardwareDiagram = Hardware.Owner as SystemHardwareDiagram;
                    // A diagram that can still take modules shows ticks on every part, since
                    // another module may follow.
                    if (systemHardwareDiagram.CanAddModules)
                    {
                        return true;
                    }
                    // Otherwise every part but the last shows ticks: with 3 components the parts
                    // at index 0 and 1 get ticks, index 2 does not.
                    int componentCount = systemHardwareDiagram.Components.Count<Element>();
                    int hardwareIndex = systemHardwareDiagram.Components.IndexOf((Element x) => x == Hardware);
                    return hardwareIndex != componentCount - 1;
                }
                return false;
            }
        }

		public override NineGridData DividerTickLeft
        {
            get
            {
                var nineGridData = base.DividerTickLeft;
                ((RenderData)nineGridData).Margin = new Thickness((double)(IsFirstLevelOfDefaultGroup ? 3 : 0), 0, 0, -1.5);
                return nineGridData;
            }
        }

		public override NineGridData DividerTickRight
        {
            get
            {
                var nineGridData = base.DividerTickRight;
                ((RenderData)nineGridData).Margin = new Thickness(0, 0, (double)(IsFirstLevelOfDefaultGroup ? 3 : 0), -1.5);
                return nineGridData;
            }
        }

		private bool IsFirstLevelOfDefaultGroup
        {
            get
            {
                // True only for a part nested one level down whose owner is the default hardware
                // group diagram.
                return Hardware.NestLevel == 1 && (Hardware.Owner as SystemHardwareGroupDiagram).IsDefaultGroup;
            }
        }

		public override string Name
        {
			get
            {
                return HardwareName;
            }
        }

		public override void Edit(Type editorType)
        {
            // With no content or no edit service, editing does nothing; otherwise the first
            // registered service receives the request.
            IEditService editService = SystemModelContent?.QueryService<IEditService>().FirstOrDefault();
            if (editService == null)
            {
                return;
            }
            editService.Edit(this.EditSite, editorType, SystemModelContent);
        }

        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            DiagramControl diagramControl = new DiagramControl();
            // The control shows whatever the Content property holds, which is why the simulation
            // setter raises a Content change.
            diagramControl.SetBinding(ContentControl.ContentProperty, "Content");
            return diagramControl;
        }

		/// <summary>
		/// Changes are dispatched by source element and property name; each case returns after its
		/// own update.
		/// </summary>
		public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (modelElement == Hardware)
            {
                if (propertyName == "ShowDropShadow")
                {
                    InvalidateRender();
                    return;
                }
                if (propertyName == "MainLabel")
                {
                    NotifyPropertyChanged("HardwareName");
                    return;
                }
                // A change in content visibility alters the part's height, so the enclosing
                // hardware diagram recomputes the parts view size.
                if (!(propertyName == "IsContentVisible"))
                {
                    return;
                }
                this.UpdateRootHardwareDiagramOfPartsViewSize();
                return;
            }
            else
            {
                // An alias change affects both the displayed name and the root header text colour.
                if (modelElement == SystemModelContent && propertyName == "Process.AliasName")
                {
                    NotifyPropertyChanged("HardwareName");
                    NotifyPropertyChanged("RootHeaderTextColor");
                    return;
                }
                // A new hardware match can change which discovery content applies, so the
                // simulated state is recomputed.
                if (modelElement != Hardware.SystemDiagramDefinition || !(propertyName == "HardwareMatchesChanged"))
                {
                    return;
                }
                IsHardwareSimulated = this.IsAssociatedDiscoveryContentSimulated();
                return;
            }
        }

		private void UpdateRootHardwareDiagramOfPartsViewSize()
        {
            // Uses the first SystemHardwareDiagramViewModel met walking from this view model
            // outward; with none present, nothing is resized.
            SystemHardwareDiagramViewModel systemHardwareDiagramViewModel = base.GetSelfAndAncestors().OfType<SystemHardwareDiagramViewModel>().FirstOrDefault<SystemHardwareDiagramViewModel>();
            if (systemHardwareDiagramViewModel == null)
            {
                return;
            }
            systemHardwareDiagramViewModel.UpdatePartsViewSize();
        }

		protected override IEnumerable<CommandBinding> CommandBindings
        {
			get
            {
                foreach (CommandBinding commandBinding in base.CommandBindings)
                {
                    yield return commandBinding;
                }
                // Double-clicking the part opens the default editor through Edit with no editor
                // type.
                yield return new CommandBinding(ShellCommands.DoubleClick, this.HandleDoubleClick);
                yield break;
            }
        }

		private void HandleDoubleClick(object sender, ExecutedRoutedEventArgs e)
        {
            this.Edit(null);
        }

		protected override TextBox BuildNameContentTextBox()
        {
            // The text box is built and wired once and cached; later calls return the same
            // instance, so handlers are never attached twice.
            if (this._textBox == null)
            {
                this._textBox = base.BuildNameContentTextBox();
                this._textBox.MouseDoubleClick += this.TextBox_MouseDoubleClick;
                this._textBox.MouseDown += this.TextBox_MouseDown;
                this._textBox.LostFocus += this.TextBox_LostFocus;
                // Only renamable software parts allow editing their name in place; hardware names
                // are changed through the rename command.
                this._textBox.IsEnabled = (this.IsSoftware && CanRename());
                this._textBox.Margin = this.CalculateNameContentTextBoxMargin();
                this._textBox.Foreground = this.SimulatedBrushOrDefault;
            }
            return this._textBox;
        }

		private Thickness CalculateNameContentTextBoxMargin()
		{
			Thickness margin;
			if (Hardware.IsAccessory)
			{
				// Accessories use a fixed left offset of 30 with the text centred around a 7-unit
				// half height.
				margin = new Thickness(30, Height / 2 - 7, 10, 0);
				return margin;
			}
			// Other parts place the text after the icon: a 16-wide icon gives 45 + 16 - 16 = 45;
			// with Height 40 the top is 40/2 - 8 = 12.
			float left = 45 + IconSize.Width - 16f;
			margin = new Thickness(left, Height / 2 - 8, 10, 0);
			return margin;
		}

		private void TextBox_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (this.IsSoftware && e.ChangedButton == MouseButton.Left)
			{
				// A slow double click is a second left press 500 to 1250 ms after the last one:
				// presses at 1000 and 1800 ticks give 800 and start in-place text editing, while
				// faster pairs are left to the double-click handler.
				int elapsed = Math.Abs(Environment.TickCount - this._slowDoubleClickTickCount);
				if (elapsed > 500 && elapsed < 1250)
				{
					EditText(TextToolViewModel.GetTextTool(this));
				}
				// Every left press restarts the timing window, and marking the event handled keeps
				// the press from routing further.
				_slowDoubleClickTickCount = Environment.TickCount;
				e.Handled = true;
			}
		}

		private void TextBox_LostFocus(object sender, RoutedEventArgs e)
		{
			if (IsSoftware)
			{
				// After editing ends the box stops taking focus so later clicks select the part
				// instead of entering the text.
				_textBox.Focusable = false;
				_textBox.Cursor = Cursors.Arrow;
			}
		}

		private void TextBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (IsSoftware && e.ChangedButton == MouseButton.Left)
			{
				// Restarting the clock here keeps the next press from falling into the slow
				// double-click window counted from the first click of this double click.
				_slowDoubleClickTickCount = Environment.TickCount;
				Edit(null);
			}
		}

		public Brush SimulatedBrush
		{
			get
			{
				return SystemDiagramBrushes.SDSimulationYellow.Brush;
			}
		}

		internal Brush SimulatedBrushOrDefault
		{
			get
			{
				// Black for real hardware, yellow for simulated, used for the name text and the
				// default icon tint.
				if (!IsHardwareSimulated)
				{
					return BlackBrush;
				}
				return SimulatedBrush;
			}
		}

		protected override void OnViewLoaded()
		{
			base.OnViewLoaded();
			if (!RootLevel)
			{
				// Nested parts get a selection outline drawn 2 outside their bounds, 3 at the top
				// for accessories.
				SelectionToolViewModel.SetSelectionMargin(View, new SMThickness(-2f, Hardware.IsAccessory ? -3f : -2f, -2f, -2f));
			}
		}

		public NineGridData HardwareBackground
		{
			get
			{
				// Nine-grid slicing of 12 horizontally and 7 vertically keeps the rounded ends
				// from stretching when the part is resized.
				ViewModelImageData imageData = new ViewModelImageData(this)
				{
					HorizontalAlignment = HorizontalAlignment.Stretch,
					VerticalAlignment = VerticalAlignment.Stretch,
					Slicing = new Thickness(12.0, 7.0, 12.0, 7.0)
				};
				if (Hardware.IsAccessory)
				{
					imageData.Margin = new Thickness(0, RootLevel ? 1 : 0, 0, 0);
				}
				if (Hardware.IsAccessory)
				{
					// Accessories use the undocked connector image at root level and the docked
					// one when nested, shifted down 1 at root.
					imageData.VectorSource = RootLevel ? SystemDiagramDesignImages.ConnectorUndocked.Value : SystemDiagramDesignImages.Connector.Value;
				}
				else
				{
					imageData.VectorSource = SystemDiagramDesignImages.FamUndocked.Value;
				}
				return imageData;
			}
		}

		public override WiringTerminalAdorner GetWiringTerminalAdorner(PlatformVisual adornedElement, WiringTool tool, UIPosition mousePosition)
		{
			SystemHardwarePartsLeafViewModel systemHardwarePartsLeafViewModel = base.EditControl.TryGetViewModelForView(adornedElement) as SystemHardwarePartsLeafViewModel;
			// The adorner must be requested with this view model's own visual; any other visual is
			// rejected with an exception.
			if (systemHardwarePartsLeafViewModel != this)
			{
				throw new InvalidOperationException("You should be querying for the WiringTerminalAdorner only with the assocaited visual");
			}
			if (!(Hardware.Diagram is RootDiagram))
			{
				// For nested hardware the adorner attaches to the visual of the root-level
				// hardware when one is found, otherwise to the given visual.
				SystemHardware systemHardware = systemHardwarePartsLeafViewModel.Hardware.FindRootLevelHardware();
				if (systemHardware != null)
				{
					adornedElement = base.EditControl.TryGetVisualForModel(systemHardware);
				}
			}
			return new SystemHardwarePartsViewTerminalAdorner(adornedElement, tool, mousePosition);
		}

		public override bool RootLevel
		{
			get
			{
				// Root level means the part sits directly on the system diagram root, not inside
				// another hardware diagram.
				return Hardware.Owner is SystemDiagramRootDiagram;
			}
		}

		protected override void OnParentViewModelChanged()
		{
			base.OnParentViewModelChanged();
			// A parent change during a move means the part was reparented, so visuals are
			// refreshed without finishing and the move flag is cleared.
			if (this._beginMove)
			{
				this.UpdateMoveVisuals(false);
				this._beginMove = false;
			}
		}

		protected void BeginMove()
		{
			this._beginMove = true;
		}

		private void UpdateMoveVisuals(bool finish)
		{
			if (finish)
			{
				// On finish, nested parts get at least a 2-wide selection stroke with a -2 margin
				// and root parts at most a 1-wide stroke with a 2 margin, matching their new
				// level.
				if (!RootLevel)
				{
					if (SelectionToolViewModel.GetSelectionStrokeThickness(View) < 2f)
					{
						SelectionToolViewModel.SetSelectionStrokeThickness(View, 2f);
						SelectionToolViewModel.SetSelectionMargin(View, new SMThickness(-2f));
					}
				}
				else if (SelectionToolViewModel.GetSelectionStrokeThickness(View) > 1f)
				{
					SelectionToolViewModel.SetSelectionStrokeThickness(View, 1f);
					SelectionToolViewModel.SetSelectionMargin(View, new SMThickness(2f));
				}
			}
			// RootLevel and RenderData are re-announced because reparenting can change both.
			NotifyPropertyChanged("RootLevel");
			NotifyPropertyChanged("RenderData");
			InvalidateRender();
		}

		public override void BeginInteractiveOperation(InteractiveOperationKind kind)
		{
			base.BeginInteractiveOperation(kind);
			if (kind == InteractiveOperationKind.Move)
			{
				this.BeginMove();
				// While moving, add buttons on every hardware view model under the root diagram
				// stop taking hits; First requires a root diagram view model among the ancestors.
				foreach (SystemHardwareViewModel hardware in base.GetSelfAndAncestors().OfType<SystemDiagramRootDiagramViewModel>().First<SystemDiagramRootDiagramViewModel>().ChildViewModels.OfType<SystemHardwareViewModel>())
				{
					hardware.AddButtonsHitTestVisible = false;
				}
			}
			else if (kind == InteractiveOperationKind.Wiring)
			{
				foreach (SystemHardwareViewModel hardware in base.GetSelfAndAncestors().OfType<SystemDiagramRootDiagramViewModel>().First<SystemDiagramRootDiagramViewModel>().ChildViewModels.OfType<SystemHardwareViewModel>())
				{
					// While wiring, the hardware containing this part keeps its add buttons active
					// and all others are disabled.
					if (!base.GetSelfAndAncestors().Any((IViewModel x) => x == hardware))
					{
						hardware.AddButtonsHitTestVisible = false;
					}
				}
			}
		}

		public override void FinishMove()
		{
			this.UpdateMoveVisuals(true);
			// Add buttons are re-enabled on all root-level hardware; without a root diagram view
			// model only the visuals are updated.
			SystemDiagramRootDiagramViewModel systemDiagramRootDiagramViewModel = base.GetSelfAndAncestors().OfType<SystemDiagramRootDiagramViewModel>().FirstOrDefault<SystemDiagramRootDiagramViewModel>();
			if (systemDiagramRootDiagramViewModel == null)
			{
				return;
			}
			foreach (SystemHardwareViewModel hardware in systemDiagramRootDiagramViewModel.ChildViewModels.OfType<SystemHardwareViewModel>())
			{
				hardware.AddButtonsHitTestVisible = true;
			}
		}

		public override bool HasRootBorderTreatment
		{
			get
			{
				return Hardware.HasRootBorderTreatment;
			}
		}

		public override void CreateContextHelpServices()
		{
			// Unrooted and connector content get no context help services at all, not even the
			// base ones.
			if (!SystemModelContent.IsRooted() || SystemModelContent.IsKind<ConnectorKind>())
			{
				return;
			}
			base.CreateContextHelpServices();
			SetService<IContextHelpInfoService>(new SystemDiagramContextHelpInfoService(this));
			SetService<IContextHelpDynamicContentService>(new SystemDiagramContextHelpDynamicContentService(this));
		}

		protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
		{
			base.OnCreateContextMenu(args);
			// Selection commands are added only when this part raised the menu and can be
			// selected.
			if (args.ViewModelSource == this && IsSelectable(View))
			{
				args.AllowMultipleSelectionContextMenu = true;
				IEnumerable<ShellCommandInstance> contextMenuItems = args.Selection.GetContextMenuItems();
				args.AddCommands(contextMenuItems);
				// The separator before FindInTable is added only when selection items precede it.
				if (contextMenuItems.Any<ShellCommandInstance>())
				{
					args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(CommonContextMenuCommands.FindInTable, false)));
				}
				args.Add(CommonContextMenuCommands.FindInTable);
				// Rename and properties entries are skipped when already present, so menus built
				// for several selected parts do not repeat them.
				if (!args.CurrentCommands.Contains(CommonContextMenuCommands.RenameToCustomLabel) && args.Selection.CanRename())
				{
					args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(CommonContextMenuCommands.RenameToCustomLabel, false)));
					args.Add(CommonContextMenuCommands.RenameToCustomLabel);
				}
				if (!args.CurrentCommands.Contains(DocumentCommands.ShowSelectionPropertiesCommand))
				{
					args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(DocumentCommands.ShowSelectionPropertiesCommand, false)));
					args.Add(DocumentCommands.ShowSelectionPropertiesCommand);
				}
			}
			// Every context menu service for the content contributes, called in reverse of their
			// query order.
			foreach (SystemHardwareContextMenuService systemHardwareContextMenuService in SystemModelContent.QueryService<SystemHardwareContextMenuService>().Reverse<SystemHardwareContextMenuService>())
			{
				systemHardwareContextMenuService.OnCreateContextMenu(SystemModelContent, args, base.EditSite);
			}
		}

		/// <summary>
		/// Set when a move starts and cleared at the first parent change during it.
		/// </summary>
		private bool _beginMove;

		/// <summary>
		/// Tick count of the last left press in the name box, used to detect slow double clicks.
		/// </summary>
		private int _slowDoubleClickTickCount;

		private bool _isHardwareSimulated;

		/// <summary>
		/// Icon from the content metadata, used whenever no custom icon applies; it may be null
		/// when no path is given.
		/// </summary>
		private PlatformImage _defaultIconImage;

		/// <summary>
		/// The cached name text box, kept so simulation changes can recolour it.
		/// </summary>
		private TextBox _textBox;
    }
}
