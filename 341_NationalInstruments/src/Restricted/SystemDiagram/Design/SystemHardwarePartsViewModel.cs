/*
 * Supplies the drawing data for a hardware node in the parts view: its icon, its margins and
 * resize rules, and an ordered list of background images that depend on nesting depth and border
 * treatment. RenderData is where the visibility properties (ShowEmptyBackground,
 * ShowHeaderBackground, ShowKnurling, ShowSizeButton and others) decide which nine-grid images are
 * yielded after those of the base class. Several layouts derive from Height: the header and
 * built-in resource bands are placed with margins computed from it. Wiring adorners, terminal
 * visuals and selection are also tailored so that nested hardware defers to its root-level
 * hardware or enclosing diagram control.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.MetaDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// View model for the system hardware in parts view.
    /// </summary>
    internal class SystemHardwarePartsViewModel : SystemHardwareViewModel
    {
        /// <summary>
        /// Height of the header band in the node. With the 12 unit top offset below, the band ends
        /// at 65, which is the top margin the built-in resources background uses, so that band
        /// starts right under the header.
        /// </summary>
        private const double HeaderHeight = 53;
        private const double HeaderTopMargin = 12;
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemHardwarePartsViewModel"/> class.
        /// </summary>
        /// <param name="structure">The structure in which this diagram resides.</param>
        public SystemHardwarePartsViewModel(Structure structure)
            : base(structure)
        {
        }
        /// <summary>
        /// Gets the path of the icon that this diagram represents.
        /// </summary>
        public virtual string IconPath
        {
            get
            {
                // When the symbol has no diagram icon metadata, the null-conditional chain falls
                // back to an empty string, so callers get no null.
                return DiagramIconsMetadata.GetFrom(SystemModelContent.GetMetadataFromSymbol())?.PartsViewIconPath ?? string.Empty;
            }
        }
        /// <inheritdoc/>
        public override ImageSource IconImage
        {
            get
            {
                string iconPath = IconPath;
                // A counterfeit node takes this branch even when the path is empty, because
                // GetIconUri then swaps in the counterfeit icon and never reads the path.
                if (!string.IsNullOrEmpty(iconPath) || IsHardwareNotGenuine)
                {
                    return GetIconImageSource(iconPath);
                }
                return base.IconImage;
            }
        }
        /// <summary>
        /// Gets the icon image source for the hardware.
        /// </summary>
        /// <param name="iconPath">The hardware icon path.</param>
        /// <returns>The icon image source.</returns>
        private ImageSource GetIconImageSource(string iconPath)
        {
            // The icon is loaded as a square of IconSize on each side, tinted with IconBrush and
            // stretched to fill that square.
            return NineGridParsing.LoadToImage(GetIconUri(iconPath), new SMSize(new Size(IconSize, IconSize)), IconBrush, SMStretch.UniformToFill);
        }
        /// <summary>
        /// Gets the icon uri for the hardware.
        /// </summary>
        /// <param name="iconPath">The hardware icon path.</param>
        /// <returns>The icon uri.</returns>
        public Uri GetIconUri(string iconPath)
        {
            // Non-genuine hardware always gets the medium counterfeit icon. Otherwise the path is
            // resolved as a resource relative to this type's assembly.
            return IsHardwareNotGenuine ? SystemDiagramCommandImages.CounterfeitHardwareIconMedium.Uri : ResourceHelpers.MakeResourceUri(typeof(SystemHardwarePartsViewModel), iconPath);
        }
        /// <summary>
        /// Gets the color used for rendering of the hardware icon.
        /// </summary>
        public PlatformBrush IconBrush => IsHardwareSimulated ? SimulatedBrush : SDBannerBrush;
        /// <inheritdoc/>
        public override Thickness IconMargin => Hardware.GetSystemHardwareContentService().IconMargin;
        /// <inheritdoc/>
        public override Thickness TextMargin
        {
            get
            {
                // The base NestLevel is adjusted before the margin is chosen. Hardware whose root
                // lacks the root border treatment is laid out one level deeper than its real
                // depth.
                int nestLevel = NestLevel;
                var rootLevelHardware = SystemHardwareUtilities.FindRootLevelHardware(Hardware);
                if (rootLevelHardware != null && !rootLevelHardware.HasRootBorderTreatment)
                {
                    // For example, a top-level node (NestLevel 0) whose root has no border
                    // treatment becomes level 1 and gets the (50, 2, 50, 0) margin instead of (52,
                    // 20, 64, 0).
                    ++nestLevel;
                }
                if (nestLevel == 0)
                {
                    return new Thickness(52, 20, 64, 0);
                }

                if (nestLevel == 1)
                {
                    return new Thickness(50, 2, 50, 0);
                }
                else
                {
                    // Every level of 2 or more shares this margin.
                    return new Thickness(45, 6, 45, 0);
                }
            }
        }
        /// <inheritdoc/>
        public override ResizeAdorner CreateResizeAdorner(bool softSelect)
        {
            // The options are built with false, and their helper is then replaced by the system
            // hardware helper so that the resize behaviour is specific to this hardware.
            ResizeAdornerOptions resizeAdornerOptions = GetResizeAdornerOptions(false);
            resizeAdornerOptions.ResizeAdornerHelper = new SystemHardwareCustomResizeAdornerHelper(EditControl, this);
            return new ResizeAdorner(View, EditControl, resizeAdornerOptions);
        }
        /// <inheritdoc/>
        public override ResizeDirections ResizeDirections
        {
            get
            {
                // Only root-level hardware can be resized. Nested hardware reports no directions,
                // and its size follows its container.
                if (!RootLevel)
                {
                    return ResizeDirections.None;
                }
                return ResizeDirections.Right | ResizeDirections.Left | ResizeDirections.Top | ResizeDirections.Bottom;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the hardware contains at least one diagram that is not a slot.
        /// </summary>
        public bool HasBuiltInResources
        {
            get
            {
                // True only for a top-level node with root border treatment that owns at least one
                // SystemHardwareDiagram component that is not a slot. It selects the light header
                // image.
                return NestLevel == 0 && HasRootBorderTreatment && Hardware.Components.OfType<SystemHardwareDiagram>().Any(x => !x.IsSlot);
            }
        }

        /// <summary>
        /// Gets the image backing the built in resource background.
        /// </summary>
        public LazyVectorSource BuiltInResourcesBackgroundImage
        {
            get
            {
                return SystemDiagramDesignImages.ModuleBackgroundLight;
            }
        }

        /// <summary>
        /// Gets the built in resources render data.
        /// </summary>
        public NineGridData BuiltInResourcesBackground
        {
            get
            {
                var resourceBackgroundData = new ViewModelImageData(this)
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Slicing = new Thickness(50, 6, 50, 9)
                };
                // 65 equals HeaderTopMargin plus HeaderHeight, which places this background
                // directly below the header band.
                double topMargin = 65;
                // The bottom margin is computed from the remaining height so that the background
                // stops above the nested resource diagrams.
                resourceBackgroundData.Margin = new Thickness(2, topMargin, 2, BottomMarginForBuiltInResources(topMargin));
                resourceBackgroundData.VectorSource = BuiltInResourcesBackgroundImage.Value;
                return resourceBackgroundData;
            }
        }

        private double BottomMarginForBuiltInResources(double top)
        {
            // The starting space is the node height minus the top margin and a 5 unit gap. Each
            // qualifying nested diagram's height is then taken from it.
            var bottom = Height - top - 5;
            // Only visible nested diagrams count, and only those that are not slots or are
            // accessory slots.
            foreach (var viewModel in NestedDiagrams.OfType<SystemHardwareDiagramViewModel>().Where(x => x.IsContentVisible && (!x.IsSlot || x.IsAccessorySlot)))
            {
                bottom -= viewModel.Height;
                if (viewModel.IsPortGroup || viewModel.IsSoftwareGroup)
                {
                    // Port groups and software groups take an extra 5 units of spacing. Software
                    // groups take a further 3 below, so 8 in all.
                    bottom -= 5;
                }
                if (viewModel.IsSoftwareGroup)
                {
                    bottom -= 3;
                }
            }

            // Example: Height 300 and top 65 give 230. A 40 unit port group leaves 185, and a 30
            // unit software group then leaves 147. The result can be negative if the nested
            // content is taller than the node.
            return bottom;
        }

        /// <summary>
        /// Gets the visible port group and software group diagrams of the hardware.
        /// </summary>
        private IEnumerable<SystemHardwareDiagram> VisibleResourceDiagrams => Hardware.NestedDiagrams.OfType<SystemHardwareDiagram>()
                                    .Where(x => x.IsContentVisible && (x.IsPortGroup || x.IsSoftwareGroup));

        /// <summary>
        /// Gets a value indicating whether the empty background must be shown.
        /// </summary>
        public bool ShowEmptyBackground
        {
            get
            {
                ModuleMetadata moduleMetadata = null;
                // Metadata is read only when the content is rooted. Unrooted content skips the
                // slot span check and goes straight to the nest level rule.
                if (SystemModelContent.IsRooted())
                {
                    var metadata = SystemModelContent.GetMetadata();
                    moduleMetadata = metadata != null ? (ModuleMetadata.GetFrom(metadata)) : null;
                }

                if (moduleMetadata != null)
                {
                    // A module that spans several slots shows the empty background only on its top
                    // slot. With a span of 3, the top is offset 2, and offsets 0 and 1 return
                    // false.
                    bool isTopSlot = moduleMetadata.ModuleConnectorOffset == (moduleMetadata.ModuleSlotSpan - 1);
                    if (moduleMetadata.ModuleSlotSpan > 1 && !isTopSlot)
                    {
                        return false;
                    }
                }

                // Apart from that, only a first-level nested node without its own root border
                // shows it, and only when its root-level hardware has the root border treatment. A
                // missing root yields false.
                if (NestLevel == 1 && !HasRootBorderTreatment)
                {
                    var rootLevelHardware = SystemHardwareUtilities.FindRootLevelHardware(Hardware);
                    return rootLevelHardware?.HasRootBorderTreatment ?? false;
                }

                return false;
            }
        }
        /// <summary>
        /// We need to know whether this module is an embedded hardware so that the scalability is set properly.
        /// </summary>
        public bool IsEmbeddedHardware
        {
            get
            {
                // Root-level hardware is never treated as embedded.
                if (RootLevel)
                {
                    return false;
                }
                var metadata = SystemModelContent.SelfAndAncestorContent;
                // Nested hardware counts as embedded only when neither it nor any ancestor content
                // is of the slot or module kind.
                return !metadata.Any(x => x.IsKind(SlotKind.Name) || x.IsKind(ModuleKind.Name));
            }
        }
        private bool IsLastEmbeddedTarget
        {
            get
            {
                // Only target-kind content can be the last embedded target.
                if (!SystemModelContent.IsKind(TargetKind.Name))
                {
                    return false;
                }
                var parent = SystemModelContent.Parent;
                // The comparison is against the last target-kind subprocess of the parent. With no
                // parent this is null and does not match the content.
                var lastVisibleNestedModel = parent?.Subprocesses.OfKind<IProcess>(TargetKind.Name).Last();
                return lastVisibleNestedModel == SystemModelContent;
            }
        }
        /// <summary>
        /// Gets the image backing the empty background.
        /// </summary>
        public LazyVectorSource EmptyBackgroundImage
        {
            get
            {
                // Embedded hardware uses the light background when it is its parent's last target
                // and the no-divider variant otherwise. All other hardware uses the standard
                // module background.
                if (IsEmbeddedHardware)
                {
                    if (IsLastEmbeddedTarget)
                    {
                        return SystemDiagramDesignImages.ModuleBackgroundLight;
                    }
                    return SystemDiagramDesignImages.ModuleBackgroundNoDivider;
                }
                return SystemDiagramDesignImages.ModuleBackground;
            }
        }

        /// <summary>
        /// Gets the empty background render data.
        /// </summary>
        public NineGridData EmptyBackground
        {
            get
            {
                // The slicing matches the built-in resources background, so both stretch their
                // images in the same way.
                var emptyBackgroundData = new ViewModelImageData(this)
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Slicing = new Thickness(50, 6, 50, 9),
                    VectorSource = EmptyBackgroundImage.Value
                };
                return emptyBackgroundData;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Items from the base class are yielded first. The extra parts-view images follow
                // in a fixed order, each gated by its own condition.
                foreach (var renderData in base.RenderData)
                {
                    yield return renderData;
                }
                if (ShowEmptyBackground)
                {
                    yield return EmptyBackground;
                }
                if (RootLevel)
                {
                    // The hardware border or undocked image is yielded only for root-level nodes.
                    yield return HardwareBackground;
                }
                if (ShowHeaderBackground)
                {
                    yield return HeaderBackground;
                }
                // This is gated by the hardware's non-default resource groups, not by
                // HasBuiltInResources.
                if (Hardware.HasResourcesWithNonDefaultGroup)
                {
                    yield return BuiltInResourcesBackground;
                }
                if (ShowKnurling)
                {
                    yield return Knurling;
                }
                if (ShowSizeButton)
                {
                    // The size button expands into one or two items, as described in
                    // SizeButtonData.
                    foreach (var renderData in SizeButtonData)
                    {
                        yield return renderData;
                    }
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the icon must be shown on the module node in parts view.
        /// </summary>
        public bool ShowPartsViewIcon
        {
            get
            {
                // Hidden content never shows the icon, whatever the content service's icon size.
                if (!Hardware.IsContentVisible)
                {
                    return false;
                }
                // An icon size of zero or less from the hardware content service hides the icon.
                return Hardware.GetSystemHardwareContentService().IconSize > 0;
            }
        }
        /// <inheritdoc/>
        public override bool ShowDropShadow
        {
            get
            {
                // Only top-level nodes without the root border treatment draw a drop shadow.
                return !HasRootBorderTreatment && NestLevel == 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether nested modules must show knurling.
        /// </summary>
        public bool ShowKnurling
        {
            get
            {
                // Knurling is drawn in the top-right corner of movable nested nodes only.
                // Top-level nodes never show it.
                return Moveable && NestLevel > 0;
            }
        }

        /// <summary>
        /// Gets the knurling render data.
        /// </summary>
        public NineGridData Knurling
        {
            get
            {
                var knurlData = new ViewModelImageData(this)
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                    VerticalAlignment = VerticalAlignment.Top,
                    Margin = new Thickness(0, 5, 5, 0),
                    VectorSource = SystemDiagramDesignImages.ModuleKnurling.Value
                };
                return knurlData;
            }
        }
        /// <summary>
        /// Gets the image backing the header background.
        /// </summary>
        public LazyVectorSource HeaderBackgroundImage
        {
            get
            {
                // The light header goes with the light built-in resources background, so a node
                // with built-in resources gets matching images.
                if (!HasBuiltInResources)
                {
                    return SystemDiagramDesignImages.DeviceHeader;
                }
                return SystemDiagramDesignImages.DeviceHeaderLight;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the header background should be shown.
        /// </summary>
        public bool ShowHeaderBackground
        {
            get
            {
                return HasRootBorderTreatment;
            }
        }

        /// <summary>
        /// Gets the header background render data.
        /// </summary>
        public NineGridData HeaderBackground
        {
            get
            {
                // The bottom margin is the height left below the header band. Example: Height 200
                // gives 200 - 53 - 12 = 135, so the header covers 12 to 65.
                var headerBackgroundData = new ViewModelImageData(this)
                {
                    Slicing = new Thickness(25, 25, 81, 18),
                    Margin = new Thickness(2, HeaderTopMargin, 2, Height - HeaderHeight - HeaderTopMargin),
                    VectorSource = HeaderBackgroundImage.Value
                };
                return headerBackgroundData;
            }
        }
        /// <summary>
        /// Gets a value indicating whether the device size button should be shown.
        /// </summary>
        public bool ShowSizeButton
        {
            get
            {
                return HasRootBorderTreatment;
            }
        }

        /// <summary>
        /// Gets the size button render data.
        /// </summary>
        public IEnumerable<NineGridData> SizeButtonData
        {
            get
            {
                // The background of the button is always yielded, anchored to the bottom-right
                // corner with a 2 unit inset.
                var data = new ViewModelImageData(this)
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                    VerticalAlignment = VerticalAlignment.Bottom,
                    Margin = new Thickness(0, 0, 2, 2),
                    VectorSource = SystemDiagramDesignImages.SizeButtonBackground.Value
                };
                yield return data;

                // The arrow is added only when the hardware exists and can change its vertical
                // size. It reuses the background's alignment and margin so the two overlap.
                if (Hardware?.CanChangeVerticalSize() ?? false)
                {
                    // The hover state picks the arrow's mask brush. The up arrow appears when
                    // empty slots are shown on a node with root border treatment, and the down
                    // arrow appears otherwise.
                    var buttonData = new ViewModelImageData(this)
                    {
                        HorizontalAlignment = data.HorizontalAlignment,
                        VerticalAlignment = data.VerticalAlignment,
                        Margin = data.Margin,
                        MaskBrush = SizeButtonHover ? ArrowHoverBrush : ArrowBrush,
                        VectorSource = (HasRootBorderTreatment && Hardware.ShowEmptySlots) ? SystemDiagramDesignImages.SizeButtonUp.Value : SystemDiagramDesignImages.SizeButtonDown.Value,
                    };
                    yield return buttonData;
                }
            }
        }
        /// <inheritdoc/>
        public override NineGridData HardwareBackground
        {
            get
            {
                // Hardware with root border treatment uses the device border image with a 55 by 10
                // slicing. Other hardware uses the undocked module image with 50 by 16.
                var hardwareBackgroundBase = new ViewModelImageData(this)
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Slicing = HasRootBorderTreatment ? new Thickness(55, 10, 55, 10) : new Thickness(50, 16, 50, 16),
                    VectorSource = HasRootBorderTreatment ? SystemDiagramDesignImages.DeviceBorder.Value : SystemDiagramDesignImages.ModuleUndocked.Value
                };
                return hardwareBackgroundBase;
            }
        }
        /// <summary>
        /// Refresh the model data about the render data.
        /// </summary>
        public void RefreshRenderData()
        {
            // Forces the render data to be rebuilt so that changed visibility or margins take
            // effect.
            this.InvalidateRender();
        }
        /// <inheritdoc/>
        public override bool IsSelectable(PlatformVisual source)
        {
            // Visuals that belong to a nested hardware diagram are checked against the nearest
            // enclosing item diagram control.
            if (source.DataContext is SystemHardwareDiagramViewModel)
            {
                // We don't want child diagram to be selectable. We don't do hit testing on diagram so adding this potentially slow code, If any problem about clicking diagram boundaries is found.
                var systemDiagramControl = source.GetVisualAncestors().TakeWhile(x => x != View).OfType<SystemHardwareItemDiagramControl>().FirstOrDefault();
                // The ancestor walk stops at this view model's own View, so only controls inside
                // this node are consulted. A control that rejects the visual makes it
                // unselectable, and with no control the base rule applies.
                if (systemDiagramControl?.IsVisualSelectable(source) == false)
                {
                    return false;
                }
            }
            return base.IsSelectable(source);
        }
        /// <inheritdoc/>
        protected override void NotifyPropertyChanged(string name)
        {
            base.NotifyPropertyChanged(name);
            // A change in the parts view vertical size alters the layout, so the render data is
            // invalidated in addition to the normal notification.
            if (name == "DocumentModel.PartsViewVerticalSize")
            {
                this.InvalidateRender();
            }
        }
        /// <inheritdoc/>
        public override WiringTerminalAdorner GetWiringTerminalAdorner(PlatformVisual adornedElement, WiringTool tool, UIPosition mousePosition)
        {
            // The visual must belong to this view model. Any other view model, or none, ends in an
            // exception.
            var viewModel = EditControl.TryGetViewModelForView(adornedElement) as SystemHardwareViewModel;

            if (viewModel != this)
            {
                throw new InvalidOperationException("You should be querying for the WiringTerminalAdorner only with the associated visual");
            }

            // For hardware that is not on the root diagram, the adorner is attached to the visual
            // of its root-level hardware, so wiring terminals show on the outermost node. If no
            // root-level hardware is found, the original visual is kept.
            if (!(viewModel.Hardware.Diagram is RootDiagram))
            {
                var topXHardware = SystemHardwareUtilities.FindRootLevelHardware(viewModel.Hardware);
                if (topXHardware != null)
                {
                    adornedElement = EditControl.TryGetVisualForModel(topXHardware);
                }
            }

            return new SystemHardwarePartsViewTerminalAdorner(adornedElement, tool, mousePosition);
        }
        /// <inheritdoc/>
        public override PlatformVisual CreateTerminalVisual(Terminal terminal)
        {
            // Terminals are drawn with the parts-view terminal grid, bound to this edit control.
            return new SystemHardwarePartsViewTerminalVisualGrid(terminal, EditControl);
        }

        /// <summary>
        /// Gets a arrow brush.
        /// </summary>
        public Brush ArrowBrush => SystemDiagramBrushes.SDArrow.Brush;
        /// <summary>
        /// Gets a arrow hover brush.
        /// </summary>
        public Brush ArrowHoverBrush => SystemDiagramBrushes.SDArrowHover.Brush;

        /// <summary>
        /// the banner brush to set the module icon color.
        /// </summary>
        public Brush SDBannerBrush => SystemDiagramBrushes.SDBanner.Brush;
    }
}
