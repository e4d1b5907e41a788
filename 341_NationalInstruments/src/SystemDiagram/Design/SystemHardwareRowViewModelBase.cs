using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// A view model of a row of a hardware (a row of the system specifications tab in multi-level nav diagram )
    /// this base includes any common functionality for hardware element views the hardware editor
    /// diagram.
    /// </summary>
    internal class SystemHardwareRowViewModelBase : SystemDocumentViewElementViewModel
    {
        private bool _isHovered;

        /// <summary>
        /// Pale tints blended onto white, with 0.1 keeping 10% of the source colour, for example a
        /// red of 200 becomes (byte)(200*0.1 + 255*0.9) = 249.
        /// </summary>
        internal static readonly SolidColorBrush ErrorBackgroundBrush = BlendBrushOnWhite(PlatformBrushes.NIError, 0.1);
        internal static readonly SolidColorBrush WarningBackgroundBrush = BlendBrushOnWhite(PlatformBrushes.NIWarningBrush, 0.1);
        /// <summary>
        /// The soft-select tints keep half of the source colour, so an error red of 200 becomes
        /// (byte)(100 + 127.5) = 227.
        /// </summary>
        internal static readonly SolidColorBrush ErrorSoftSelectBrush = BlendBrushOnWhite(PlatformBrushes.NIError, 0.5);
        internal static readonly SolidColorBrush WarningSoftSelectBrush = BlendBrushOnWhite(PlatformBrushes.NIWarningBrush, 0.5);
        internal static readonly SolidColorBrush SoftSelectBrush = BlendBrushOnWhite(SystemDiagramBrushes.SDSelection, 0.5);

        private readonly NineGridData _defaultBackground;
        private readonly NineGridData _selectionBackground;
        private readonly NineGridData _selectionErrorBackground;
        private readonly NineGridData _selectionWarningBackground;

        /// <summary>
        /// Equal to the literal ratios passed when the brushes are built; changing a constant here
        /// does not change those brushes.
        /// </summary>
        private const double RatioForBackground = 0.1;
        private const double RatioForSoftSelection = 0.5;

        /// <summary>
        /// Constructs a new instance of the <see cref="SystemHardwareRowViewModelBase"/> class.
        /// </summary>
        /// <param name="hardware">Hardware that owns the receiver.</param>
        public SystemHardwareRowViewModelBase(SystemHardware hardware) : base(hardware)
        {
            // All four backgrounds share one stretched rectangle and differ only in mask brush, so
            // RenderData can switch between them without building new data.
            _defaultBackground = CreateImageData(SystemDiagramDesignImages.SolidRectangle.Value, PlatformBrushes.NICoolWhite);
            _selectionBackground = CreateImageData(SystemDiagramDesignImages.SolidRectangle.Value, SystemDiagramBrushes.SDSelectionBackground);
            _selectionErrorBackground = CreateImageData(SystemDiagramDesignImages.SolidRectangle.Value, ErrorBackgroundBrush);
            _selectionWarningBackground = CreateImageData(SystemDiagramDesignImages.SolidRectangle.Value, WarningBackgroundBrush);
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not this view model is being hovered over.
        /// </summary>
        public bool IsHovered
        {
            // The setter always raises notifications and redraws, even when the value is
            // unchanged.
            get => _isHovered;

            set
            {
                _isHovered = value;
                // BorderBrush depends on hover, so its change notification must go out before the
                // redraw.
                OnHoveredChanged();
                InvalidateRender();
            }
        }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The base render data is yielded first, so these backgrounds come after it in the
                // sequence.
                foreach (var renderData in base.RenderData)
                {
                    yield return renderData;
                }

                // Hover only shows the selection background when the model can be selected, so
                // hovering a row that cannot be selected looks the same as idle.
                if (IsSelected || (IsHovered && IsModelSelectable))
                {
                    // Error is checked before the general message test, because HasMessageGlyph is
                    // also true for errors.
                    if (HasErrorGlyph)
                    {
                        yield return _selectionErrorBackground;
                    }
                    else if (HasMessageGlyph)
                    {
                        yield return _selectionWarningBackground;
                    }
                    else
                    {
                        yield return _selectionBackground;
                    }
                }
                else if (!HasTransparentBackground)
                {
                    yield return _defaultBackground;
                }
            }
        }

        /// <inheritdoc />
        public override bool IsSelectable(PlatformVisual source)
        {
            return IsModelSelectable;
        }

        /// <summary>
        /// Gets whether or not the model can be selected.
        /// </summary>
        public bool IsModelSelectable
        {
            get
            {
                var process = SystemModelContent as IProcess;
                // Anything that is not a connector process is always selectable; a connector is
                // selectable only if at least one of its ports is, so a connector with no ports
                // cannot be selected.
                return process is null || !process.IsKind<ConnectorKind>() || process.Ports.Any(port => IsPortSelectable(port));
            }
        }

        /// <inheritdoc/>
        public override bool Resizable => false;

        /// <summary>
        /// Gets the hardware device.
        /// </summary>
        public SystemHardware Hardware => (SystemHardware)Element;

        /// <summary>
        /// Indicates whether or not the diagram item has a transparent background
        /// </summary>
        protected virtual bool HasTransparentBackground => false;

        #region BorderBrush DP

        /// <summary>
        /// Gets the border brush of this view model.
        /// </summary>
        public Brush BorderBrush
        {
            get
            {
                // Hover takes priority over selection, so a hovered row that is also selected
                // shows the lighter soft-select border.
                if (IsHovered)
                {
                    // As in RenderData, errors are tested first because every error also counts as
                    // a message glyph.
                    if (HasErrorGlyph)
                    {
                        return ErrorSoftSelectBrush;
                    }
                    if (HasMessageGlyph)
                    {
                        return WarningSoftSelectBrush;
                    }
                    return SoftSelectBrush;
                }
                if (IsSelected)
                {
                    if (HasErrorGlyph)
                    {
                        return PlatformBrushes.NIError;
                    }
                    if (HasMessageGlyph)
                    {
                        return PlatformBrushes.NIWarningBrush;
                    }
                    return SystemDiagramBrushes.SDSelection;
                }
                return PlatformBrushes.Transparent;
            }
        }
        #endregion

        /// <summary>
        /// Indicates that the hardware has a message glyph.
        /// </summary>
        public bool HasMessageGlyph => GlyphData.OfType<MessageRenderData>().Any();

        /// <summary>
        /// Indicates that the hardware has an error glyph.
        /// </summary>
        public bool HasErrorGlyph => GlyphData.OfType<MessageRenderData>().Any(g => g.Severity == MessageSeverity.Error);

        /// <summary>
        /// Customize the message glyph.
        /// </summary>
        /// <remarks>If <see cref="MessageViewModel.MessageGlyphData"/> is overriden, override this method too.</remarks>
        public virtual void CustomizeMessageRenderData()
        {
            // Only the first message glyph is customised; when none exists the change notification
            // still goes out.
            var render = GlyphData.OfType<MessageRenderData>().FirstOrDefault();
            if (render != null)
            {
                render.Side = GlyphSide.BottomRight;
                // The glyph is anchored 4 units in from the right edge and centred vertically, for
                // example (96, 15) for a 100 by 30 row.
                render.Hotspot = new SMPoint(Width - 4, Height / 2);
                render.Weight = 0.55;
                render.VectorSource = render.Severity.IsWarning()
                                          ? Restricted.SystemDiagram.Design.SystemDiagramDesignImages.WarningGlyph.Value
                                          : Restricted.SystemDiagram.Design.SystemDiagramDesignImages.ErrorGlyph.Value;
            }

            OnMessageGlyphChanged();
        }

        /// <summary>
        /// Called when property changes.
        /// </summary>
        protected virtual void OnHoveredChanged()
        {
            // BorderBrush has no backing field, so its bindings update only through these explicit
            // notifications.
            NotifyPropertyChanged("BorderBrush");
        }

        /// <summary>
        /// Called when the message glyph changes.
        /// </summary>
        protected virtual void OnMessageGlyphChanged()
        {
            NotifyPropertyChanged("BorderBrush");
        }

        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();

            // <DogToTail> S 91060
            // Since we are manually drawing selection, use a thickness of zero.
            SelectionToolViewModel.SetSelectionStrokeThickness(View, 0);
        }

        /// <summary>
        /// Called when selection occurs on the <see cref="ElementViewModel"/>.
        /// </summary>
        public override bool Select(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection, UIPosition position)
        {
            // Redraw and border notification happen before the base call, matching the ordering
            // described in Deselect.
            InvalidateRender();
            NotifyPropertyChanged("BorderBrush");

            return base.Select(mode, source, elementSelection, position);
        }

        /// <summary>
        /// Called when a <see cref="ViewModelBase"/> is deselected.
        /// </summary>
        public override void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
        {
            InvalidateRender();

            // Ensure that selection changes trigger the data triggers. 
            // Deselection sets selection to false first, then raises the notification
            // the call to the base ensures that the view model knows what to do with the VisualStates.
            NotifyPropertyChanged("BorderBrush");

            base.Deselect(wasHardSelected, deselectSoftSelectionOnly);
        }

        private static SolidColorBrush BlendBrushOnWhite(PlatformBrush brush, double amount)
        {
            // Throws an invalid cast exception if the platform brush is not backed by a solid
            // colour brush.
            var solidColorBrush = (SolidColorBrush)(Brush)brush;

            // Each channel stays within 0 to 255 for amounts from 0 to 1, so the byte casts cannot
            // overflow; values are truncated, not rounded.
            var blendedRed = (byte)((solidColorBrush.Color.R * amount) + (255 * (1 - amount)));
            var blendedGreen = (byte)((solidColorBrush.Color.G * amount) + (255 * (1 - amount)));
            var blendedBlue = (byte)((solidColorBrush.Color.B * amount) + (255 * (1 - amount)));

            var blendedBrush = new SolidColorBrush(Color.FromRgb(blendedRed, blendedGreen, blendedBlue));
            // Frozen because these brushes are static and shared by every row.
            blendedBrush.Freeze();

            return blendedBrush;
        }

        /// <summary>
        /// Gets whether or not the row represents a hardware component for simulation.
        /// </summary>
        public bool IsSimulated => (SystemModelContent.GetValueOrProvidedSymbolDefault(DiscoverySymbols.IsSimulated) || (SystemModelContent.Parent is IProcess procParent && procParent.GetValueOrProvidedSymbolDefault(DiscoverySymbols.IsSimulated)));

        private bool IsPortSelectable(IPort port)
        {
            // A port counts as selectable when its content service allows it or when the port
            // already has a channel.
            return SystemDocumentContentUtilities.GetSystemHardwareContentService(port).Selectable || port.Channel != null;
        }

        /// <inheritdoc />
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            SystemDocumentViewModelUtilities.AddDiagramContextHelpServices(this);
        }

        [Obfuscation(Exclude = false, Feature = "renaming")]
        protected ViewModelImageData CreateImageData(NineGridPathList vectorSource, PlatformBrush maskBrush, SMThickness slicing = default(SMThickness))
        {
            return new ViewModelImageData(this)
            {
                HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                VerticalAlignment = System.Windows.VerticalAlignment.Stretch,
                VectorSource = vectorSource,
                Slicing = slicing,
                MaskBrush = maskBrush
            };
        }
    }
}
