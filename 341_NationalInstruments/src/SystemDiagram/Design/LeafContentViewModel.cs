namespace NationalInstruments.SystemDiagram.Design
{
    using NationalInstruments.MetaDiagram.Design;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;
    using NationalInstruments.SystemModel;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Controls;
    using NationalInstruments.Core;
    using NationalInstruments.Core.IO;
    using NationalInstruments.Design;
    using NationalInstruments.Controls;
    using NationalInstruments.Controls.Shell;
    using System.Windows;
    using System.Windows.Media;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.Restricted;
    using NationalInstruments.Restricted.MetaDiagram.Design;
    using System.Windows.Input;
    using NationalInstruments.Restricted.SystemDiagram.SourceModel;
    using NationalInstruments.Restricted.SystemDiagram.Design;

    /// <summary>
    /// Represents the content that is displayed inside a node
    /// in a <see cref="SystemDiagramRootDiagramViewModel"/>.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface", Justification = "Registered in SourceModel.xml.")]
    internal class LeafContentViewModel : SystemDocumentViewElementViewModel, ISystemHardwareViewModel, IEditTrackingState
    {
        private TextBox _textBox;

        /// <summary>
        /// Initializes a new instance of the <see cref="LeafContentViewModel"/> class.
        /// </summary>
        /// <param name="viewElement">The view element.</param>
        public LeafContentViewModel(Element viewElement)
            : base(viewElement)
        {
        }

        /// <summary>
        /// Gets the <see cref="LeafContent"/>.
        /// </summary>
        private LeafContent LeafContent
        {
            get { return Element as LeafContent; }
        }

        #region IEditTrackingState implementation
        /// <summary>
        /// Gets or sets the edit-tracked command used to push changes to LabView Real Time and onto the undo/redo stack.
        /// </summary>
        public ICommandEx EditTrackedCommand { get; set; }

        private BlockingEditStates _blockingEditState;
        /// <summary>
        /// Gets or sets the current editing state.
        /// </summary>
        public BlockingEditStates BlockingEditState { get => _blockingEditState; set => _blockingEditState = value; }
        #endregion

        /// <summary>
        /// Gets the text of this ContentViewModel.
        /// </summary>
        public string Text
        {
            // Empty until Content has been read once, because the text box is built lazily.
            get { return _textBox == null ? string.Empty : _textBox.Text; }
        }

        /// <summary>
        /// Gets the main label to display for this content.
        /// </summary>
        public string MainLabel
        {
            get { return HardwareName; }
        }

        /// <summary>
        /// Gets the sub label to display for this content.
        /// </summary>
        public string SubLabel
        {
            get { return null; }
        }

        /// <inheritdoc />
        public override bool IsSelectable(PlatformVisual source)
        {
            // Content without a system model behind it cannot be selected, whatever the base class
            // allows.
            return (SystemModelContent != null) && base.IsSelectable(source);
        }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                foreach (RenderData renderData in base.RenderData)
                {
                    yield return renderData;
                }

                // Order here is draw order: base data, then the icon, then the knurling, then the
                // ticks on top.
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

        /// <inheritdoc/>
        public override object Content
        {
            get
            {
                // Repeated reads return the same cached text box, so the view never gets a second
                // copy.
                return BuildNameContentTextBox();
            }
        }

        /// <summary>
        /// Builds the content TextBox for the name element.
        /// </summary>
        /// <returns>TextBox for the name content.</returns>
        protected virtual TextBox BuildNameContentTextBox()
        {
            if (_textBox == null)
            {
                _textBox = new ThinTextBox();
                // Bound by path, so the displayed text follows HardwareName through the data
                // context, not through this instance.
                _textBox.SetBinding(TextBox.TextProperty, "HardwareName");
                // Disabled by default; EditText is what makes it focusable for editing.
                _textBox.IsEnabled = false;
                _textBox.HorizontalAlignment = HorizontalAlignment.Left;
                _textBox.VerticalAlignment = VerticalAlignment.Top;
                _textBox.TextAlignment = TextAlignment.Left;
                _textBox.FontFamily = new FontFamily(StockDiagramGeometries.DiagramFontFamilyName);
                _textBox.FontWeight = FontWeights.Regular;
                _textBox.TextWrapping = TextWrapping.Wrap;
                ((ThinTextBox)_textBox).TextTrimming = SMTextTrimming.CharacterEllipsis;
                // Height is read only when the box is first built, so later size changes do not
                // move the text. For Height 40 the top margin is 12.
                _textBox.Margin = new Thickness(45, (Height / 2) - 8, 45, 0);
                _textBox.FontSize = 12;
                _textBox.Foreground = BlackBrush;
            }

            return _textBox;
        }

        /// <summary>
        /// Gets the module icon.
        /// </summary>
        public virtual PlatformImage IconImage
        {
            get
            {
                var iconBrush = SystemDiagramBrushes.SDBanner.Brush;

                // Load the module icon resource first and failing that use the unknown module icon.
                return NineGridParsing.LoadToImage(LeafContent.IconPath ?? ResourceHelpers.MakeResourceUri(typeof(SystemDiagramSourceModelImages), SystemDiagramSourceModelImages.UnknownModule),
                    IconSize, iconBrush, SMStretch.UniformToFill);
            }
        }

        /// <summary>
        /// Gets the black <see cref="Brush"/> used by the <see cref="LeafContentViewModel"/>.
        /// </summary>
        public Brush BlackBrush
        {
            get { return SystemDiagramBrushes.SDNIBlack.Brush; }
        }

        /// <summary>
        /// The <see cref="LeafContent"/>.
        /// </summary>
        public virtual string HardwareName
        {
            get
            {
                return LeafContent.Name;
            }
            set
            {
                // The setter exists only so a two-way binding can target the property; any write
                // throws.
                throw new InvalidOperationException("Content cannot be renamed.");
            }
        }

        /// <summary>
        /// Gets the icon.
        /// </summary>
        public virtual NineGridData Icon
        {
            get
            {
                var data = new NineGridData { ImageSource = IconImage };
                // Root-level content sits one unit higher than nested content.
                data.Margin = new Thickness(12.0, RootLevel ? 4 : 5, 0.0, 0.0);
#pragma warning disable 618
                data.MaskBrush = BlackBrush;
#pragma warning restore 618
                return data;
            }
        }

        /// <summary>
        /// Gets the size of the requested icon.
        /// </summary>
        public virtual SMSize IconSize => new SMSize(16f, 16f);

        /// <summary>
        /// The dividers tick left
        /// </summary>
        /// <returns>The divider tick.</returns>
        public virtual NineGridData DividerTickLeft
        {
            get
            {
                var image = new ViewModelImageData(this)
                {
                    VectorSource = SystemDiagramDesignImages.DividerTickLeft.Value
                };

                image.Margin = new Thickness(0, 0, 0, -1.5);
                image.HorizontalAlignment = HorizontalAlignment.Left;
                image.VerticalAlignment = VerticalAlignment.Bottom;
                return image;
            }
        }

        /// <summary>
        /// The dividers tick right
        /// </summary>
        /// <returns>The divider tick.</returns>
        public virtual NineGridData DividerTickRight
        {
            get
            {
                var image = new ViewModelImageData(this)
                {
                    VectorSource = SystemDiagramDesignImages.DividerTickRight.Value
                };

                image.Margin = new Thickness(0, 0, 0, -1.5);
                image.HorizontalAlignment = HorizontalAlignment.Right;
                image.VerticalAlignment = VerticalAlignment.Bottom;
                return image;
            }
        }

        /// <summary>
        /// Custom layout handling for upon the view being loaded and rendered for display.
        /// </summary>
        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();

            // ZIndex should only be changed on root content instances
            if (RootLevel)
            {
                var holder = ParentViewModel as SystemDiagramRootDiagramViewModel;
                if (holder != null)
                {
                    // The ZIndex equals the number of components on the root diagram, which places
                    // root content above its child modules.
                    var childModuleOrderOffset = holder.Element.Components.Count();

                    // Set only when different to avoid a needless layout update.
                    if (Panel.GetZIndex(View) != childModuleOrderOffset)
                    {
                        Panel.SetZIndex(View, childModuleOrderOffset);
                    }
                }
            }
            else
            {
                // Nested modules get a thicker selection stroke, drawn 2 units outside their
                // bounds.
                SelectionToolViewModel.SetSelectionStrokeThickness(View, 2.0f);
                SelectionToolViewModel.SetSelectionMargin(View, new SMThickness(-2.0f, -2.0f, -2.0f, -2.0f));
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not the divider ticks should be shown.
        /// </summary>
        public virtual bool ShowDividerTicks
        {
            get
            {
                var holder = ParentViewModel as SystemHardwareDiagramViewModel;
                if (holder == null || !holder.ShowGroupName)
                {
                    return false;
                }

                var diagram = holder.SystemHardwareDiagram;

                // While modules can still be added, every module shows both ticks, so there is
                // room to drop a new one after the last.
                if (diagram.CanAddModules)
                {
                    return true;
                }

                // In non-editing contexts, don't show the last divider tick.
                return Element != diagram.Components.Last();
            }
        }

        /// <summary>
        /// Gets the knurling.
        /// </summary>
        public virtual NineGridData Knurling
        {
            get
            {
                var image = new ViewModelImageData(this)
                {
                    VectorSource = SystemDiagramDesignImages.ModuleKnurling.Value
                };
                image.HorizontalAlignment = HorizontalAlignment.Right;
                image.VerticalAlignment = VerticalAlignment.Top;
                image.Margin = new Thickness(0.0, 5.0, 5.0, 0.0);

                return image;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this ContentViewModel has a root border treatment.
        /// </summary>
        public virtual bool HasRootBorderTreatment
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether or not the content is at root level.
        /// </summary>
        public virtual bool RootLevel
        {
            get { return LeafContent.Owner is SystemDiagramRootDiagram; }
        }

        /// <summary>
        /// Gets the terminal adorner to use if this element is in a wiring tool
        /// </summary>
        /// <param name="adornedElement">The element being adorned.</param>
        /// <param name="tool">The tool</param>
        /// <param name="mousePosition">The position of the mouse.</param>
        /// <returns>The adorner.</returns>
        public virtual WiringTerminalAdorner GetWiringTerminalAdorner(PlatformVisual adornedElement, WiringTool tool, UIPosition mousePosition)
        {
            return new SystemHardwarePartsViewTerminalAdorner(adornedElement, tool, mousePosition);
        }

        /// <summary>
        /// Updates all of the dividers ticks.
        /// </summary>
        public void UpdateDividerTicks()
        {
            // The property is computed, so it is re-read only when this notification is raised,
            // e.g. after modules are added or removed.
            NotifyPropertyChanged(nameof(ShowDividerTicks));
        }

        /// <summary>
        /// Gets invoked at the end of a move operation. Override this method so that the module
        /// can update itself accordingly.
        /// </summary>
        public virtual void FinishMove()
        {
        }

        /// <inheritdoc />
        public virtual void Edit(Type editorType)
        {
        }

        /// <summary>
        /// Edits the text.
        /// </summary>
        /// <param name="textTool">The text tool.</param>
        public void EditText(TextToolViewModel textTool)
        {
            // Nothing to edit before Content has built the text box.
            if (_textBox == null)
            {
                return;
            }

            _textBox.Cursor = Cursors.IBeam;
            _textBox.IsEnabled = true;
            _textBox.Focusable = true;
            _textBox.Focus();

            // Selects the name without its extension, so for "Slot1.cfg" the first 5 characters
            // are selected.
            int length = LongPath.GetFileNameWithoutExtension(_textBox.Text).Length;

            // If nothing is left once the extension is removed, such as for ".cfg", the whole text
            // is selected instead.
            if (length > 0)
            {
                _textBox.SelectionStart = 0;
                _textBox.SelectionLength = length;
            }
            else
            {
                _textBox.SelectAll();
            }
        }
    }
}
