/*
 * Presents a ControlReferenceNode on the diagram as a horizontally resizable box that shows the
 * referenced control's name, with a reference image and a background brush based on the source's
 * type. The name stays current through an observer on a name holder element: the model bound to
 * the source's Label, the label of the default data item's first accessor, or the source visual
 * itself. The observer moves to a new holder whenever SourceVisual changes and is removed when the
 * model detaches. The size-to-content setting decides the view size mode, and starting a resize
 * drag turns it off in a transaction.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using System;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Presenter for a <see cref="ControlReferenceNode"/>.
    /// </summary>
    public class ControlReferenceNodeViewModel : NodeViewModel
    {
        #region Private Members
        /// <summary>
        /// Built on first access to Content and then reused for every text update.
        /// </summary>
        private TextBlock _textBlock;
        /// <summary>
        /// This can be either model that contains Label or a controlModel itself
        /// </summary>
        private Element _sourceVisualNameHoler;
        #endregion
        #region Overridden

        /// <inheritdoc/>
        public override bool CanChangeTemplate => false;

        /// <inheritdoc/>
        public override bool Resizable => true;

        /// <inheritdoc/>
        public override ResizeDirections ResizeDirections => ResizeDirections.LeftRight;

        /// <inheritdoc/>
        public override ViewSizeMode ViewSizeMode
        {
            get
            {
                // With size-to-content on, or with no ISizeToContentModel service, the content
                // sets a minimum size the user can still enlarge; otherwise the user's own size is
                // kept.
                if (SizeToContent())
                    return ViewSizeMode.MinSize | ViewSizeMode.UserResizable;
                return ViewSizeMode.UserSize;
            }
        }

        /// <inheritdoc/>
        public override ResizeAdorner CreateResizeAdorner(bool softSelect)
        {
            ResizeAdornerOptions options = GetResizeAdornerOptions(softSelect);
            ResizeControl control = new ResizeControl(options);
            // Starting a drag turns off size-to-content, so a width the user sets is not replaced
            // by the content size.
            control.DragStarted += ResizeControlDragStarted;
            return new ResizeAdorner(View, EditControl, options, control);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="node">Underlying node</param>
        public ControlReferenceNodeViewModel(ControlReferenceNode node) : base(node)
        {
            // Finds the current name holder and starts observing it; this is redone whenever
            // SourceVisual changes.
            CreateOrUpdateDisplayTextObserver();
        }

        /// <summary>
        /// Node's content.
        /// </summary>
        public override Object Content
        {
            get
            {
                if (_textBlock == null)
                {
                    // Character ellipsis trimming keeps a long control name inside the node's
                    // width.
                    _textBlock = new TextBlock
                    {
                        TextTrimming = TextTrimming.CharacterEllipsis,
                        Margin = new Thickness(25.0, 0.0, 5.0, 0.0),
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Center
                    };
                    // Links this view model to the TextBlock through ViewModelProperty.
                    _textBlock.SetValue(ViewModelProperty, this);
                    // UpdateDisplayText reads Content again; because _textBlock is already
                    // assigned, that read returns it instead of building another one.
                    UpdateDisplayText();
                }

                return _textBlock;
            }
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
            {
                // Shows size-to-content as a check box in the configuration pane's layout group.
                context.Add(TextDisplayConstantCommands.SizeToContentCommand, CheckBoxFactory.ForConfigurationPane);
            }
        }

        /// <inheritdoc/>
        public override bool ModelDetached(Element modelElement)
        {
            // Unhooks from the name holder so a detached view model no longer receives its label
            // changes.
            _sourceVisualNameHoler?.RemoveObserver(this);
            return base.ModelDetached(modelElement);
        }
        #endregion
        #region Presentation

        /// <inheritdoc/>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return new ViewModelImageData(this)
                    {ImageUri = new ResourceUri(GetType(), "Design/Resources/ControlReferenceNode".NotLocalized()), HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Stretch, Stretch = Stretch.Fill};
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                yield return new ViewModelIconData(this)
                {
                    ImageUri = new ResourceUri(typeof(OpaqueRefnumViewModel), "Resources/FrontPanel/OpaqueRefnumPalette_Default".NotLocalized()),
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                };
            }
        }
        #endregion
        #region Override Observer
        /// <summary>
        /// Observer called when a <see cref="Node"/> attached to a <see cref="ViewModel"/>'s Model property changes when observed using the <see cref="M:NationalInstruments.SourceModel.Node.AddObserver(IModelObserver)"/> method.
        /// </summary>
        /// <param name="modelElement">Model element</param>
        /// <param name="propertyName">Property name that changed</param>
        /// <param name="transactionItem">Transaction causing the change</param>
        public override void ModelPropertyChanged(Element modelElement, String propertyName, TransactionItem transactionItem)
        {
            // Changes on the name holder refresh the text only for Text or the transient name;
            // other properties of that element are ignored and never reach the base.
            if (ReferenceEquals(modelElement, _sourceVisualNameHoler))
            {
                if (propertyName == "Text" || propertyName == UIModel.TransientNameName)
                    UpdateDisplayText();
                return;
            }

            switch (propertyName)
            {
                case "SizeToContent":
                    // Both notifications make the view read the size mode and text wrapping again
                    // after size-to-content changes.
                    NotifyPropertyChanged(nameof(ViewSizeMode));
                    NotifyPropertyChanged("TextWrapping");
                    break;
                case "SourceVisual":
                    // A new referenced control needs fresh text and a move of the observer to its
                    // name holder.
                    UpdateDisplayText();
                    CreateOrUpdateDisplayTextObserver();
                    break;
                default:
                    base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
                    break;
            }
        }
        #endregion
        #region Commands

        /// <summary>
        /// Gets the brush to use on the background of the element based on the type the referencee.
        /// </summary>
        public Brush DataTypeColorBrush
        {
            get
            {
                // Panel and panel layout controls take the brush for their control type; any other
                // source, including none, uses the reference and path color.
                if (((ControlReferenceNode)Model).SourceVisual is PanelControlModel || ((ControlReferenceNode)Model).SourceVisual is PanelLayoutControlModel)
                    return Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush(this, ((UIModel)((ControlReferenceNode)Model).SourceVisual).GetControlType()).Brush;
                return new SolidColorBrush(StockTypeAssets.ReferenceAndPathTypeColor);
            }
        }

        /// <inheritdoc/>
        public override object TryFindResource(object key)
        {
            // Lets the view's lookup of "DataTypeColorBrush" resolve to the computed brush.
            if ((key as string) == "DataTypeColorBrush")
            {
                return DataTypeColorBrush;
            }
            return base.TryFindResource(key);
        }

        /// <summary>
        /// Checks if cant be replaced with other controls and has constant label, if thats the case we are not going to sync its label
        /// </summary>
        private bool IsUnreplacableAndHasConstantSourceVisualName(VisualModel model)
        {
            // Only a FrontPanel matches, so it is the only source whose name holder is never
            // observed.
            return model is FrontPanel;
        }

        private Element FindSourceVisualNameHolder()
        {
            // Returns null for no source or a FrontPanel, which leaves nothing observed.
            VisualModel sourceVisual = ((ControlReferenceNode)Model).SourceVisual;
            if (sourceVisual == null || IsUnreplacableAndHasConstantSourceVisualName(sourceVisual))
                return null;
            // A Label bound to a model expression that has a model takes priority over the default
            // data item and the source itself.
            if ((sourceVisual.GetPropertyExpression(VisualModel.LabelSymbol) as ModelExpression)?.Model != null)
            {
                //If the Label property is bound to a model expression, we observe that model
                return ((ModelExpression)sourceVisual.GetPropertyExpression(VisualModel.LabelSymbol)).Model;
            }
            // When a default data item exists but has no accessors, this returns null and nothing
            // is observed.
            var defaultDataItem = sourceVisual.ToBindable()?.GetDefaultPropertyDataItem();
            if (defaultDataItem != null)
            {
                //If there is a default data item, we observe the Label of its first data accessor
                return defaultDataItem.DataAccessors.FirstOrDefault()?.Label;
            }
            //finally we fall back to sourceVisual to capture name
            return sourceVisual;
        }

        /// <summary>
        /// Shows the panel control's Name; with no source visual the text is set to null.
        /// </summary>
        private void UpdateDisplayText()
        {
            ((TextBlock)Content).Text = ((ControlReferenceNode)base.Model).SourceVisual?.ToPanelControl().Name;
        }

        private void CreateOrUpdateDisplayTextObserver()
        {
            // The old holder is removed before replacing it so that only one element is ever
            // observed.
            _sourceVisualNameHoler?.RemoveObserver(this);
            _sourceVisualNameHoler = FindSourceVisualNameHolder();
            _sourceVisualNameHoler?.AddObserver(this);
        }

        private void ResizeControlDragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            // The change runs in an ApplyChange transaction and is committed as soon as the drag
            // begins.
            using (var txn = TransactionManager.BeginTransaction("Disable size to content", TransactionPurpose.ApplyChange))
            {
                var sizeToContentModel = ((Element)Model).QueryService<ISizeToContentModel>().FirstOrDefault();
                if (sizeToContentModel != null)
                    sizeToContentModel.SizeToContent = false;
                txn.Commit();
            }
        }

        private bool SizeToContent()
        {
            var sizeToContentModel = ((Element)Model).QueryService<ISizeToContentModel>().FirstOrDefault();
            // A node without the service counts as size-to-content on.
            return sizeToContentModel == null || sizeToContentModel.SizeToContent;
        }

        #endregion
    }
}
