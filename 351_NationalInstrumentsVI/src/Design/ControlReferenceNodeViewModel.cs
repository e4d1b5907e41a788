/*
 * View model for a static control reference node on the diagram: it shows the referenced control's
 * name, takes its color from the control's data type, and resizes horizontally only. It observes
 * one "name holder" element found from the source visual. In order, that is the model behind the
 * label property expression, else the label of the first data accessor of the default property
 * data item, else the visual itself. A Text or transient-name change on that element refreshes the
 * content. The observer moves when SourceVisual changes and is removed on detach, and starting a
 * resize drag turns size-to-content off.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using FPSource = NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model class for a References/Path constant
    /// </summary>
    public class ControlReferenceNodeViewModel : ReferenceNodeViewModel
    {
        #region Fields

        /// <summary>
        /// Model element whose name should be displayed as the display text. 
        /// </summary>
        private Element _sourceVisualNameHolder;

        #endregion

        #region Properties

        /// <inheritdoc />
        public override bool IsShowInPaletteAvailable
        {
            get
            {
                // Always false, so the node does not offer its show-in-palette option.
                return false;
            }
        }

        /// <inheritdoc />
        public override bool Resizable
        {
            get
            {
                return true;
            }
        }

        /// <inheritdoc />
        public override ResizeDirections ResizeDirections
        {
            get
            {
                // Only horizontal resizing is allowed; the height is never set by the resize
                // adorner.
                return ResizeDirections.Horizontal;
            }
        }

        /// <inheritdoc />
        public override ResizeAdorner CreateResizeAdorner(bool softSelect)
        {
            var options = GetResizeAdornerOptions(softSelect);
            var resizeControl = new ResizeControl(options);
            // Hooking DragStarted lets a manual resize turn size-to-content off before the width
            // changes.
            resizeControl.DragStarted += ResizeControlDragStarted;
            return new ResizeAdorner(View, EditControl, options, resizeControl);
        }

        #endregion

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="node">constant that is being visualized</param>
        public ControlReferenceNodeViewModel(StaticControlReference node) : base(node)
        {
            // Runs after the base constructor has set Model, which FindSourceVisualNameHolder
            // reads.
            CreateOrUpdateDisplayTextObserver();
        }

        #region Configuration Pane

        /// <summary>
        /// Invoked when the configuration pane is about to be shown.
        /// </summary>
        /// <param name="context"></param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // Add size to content to the config pane
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    context.Add(TextDisplayConstantCommands.SizeToContentCommand, CheckBoxFactory.ForConfigurationPane);
                }
            }
        }
        #endregion

        /// <summary>
        /// Remove notification support when detached from the model.
        /// </summary>
        /// <param name="modelElement"></param>
        /// <returns></returns>
        public override bool ModelDetached(Element modelElement)
        {
            // The observer is removed before base detach; the null check covers a missing source
            // visual or a front panel, which have no name holder.
            _sourceVisualNameHolder?.RemoveObserver(this);
            return base.ModelDetached(modelElement);
        }

        /// <summary>
        /// Datapath to the render image 
        /// </summary>
        protected override string RenderDataPath
        {
            get
            {
                return "Design/Resources/ControlReferenceNode";
            }
        }

        /// <summary>
        /// Datapath to the icon image.
        /// </summary>
        protected override string IconDataPath
        {
            get
            {
                return "Design/Resources/StaticControlReferenceConstant";
            }
        }

        /// <summary>
        /// Model property changed event handler.
        /// </summary>
        /// <param name="modelElement">The model that changed</param>
        /// <param name="propertyName">The property that changed</param>
        /// <param name="transactionItem">The transaction item.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Name holder changes are handled here and returned early, so they never reach the
            // switch or the base handler.
            if (modelElement == _sourceVisualNameHolder)
            {
                if (propertyName == "Text" || propertyName == UIModel.TransientNameSymbol.Name)
                {
                    UpdateContent();
                }
                return;
            }

            switch (propertyName)
            {
                case "SizeToContent":
                    // Size-to-content changes the values of both ViewSizeMode and TextWrapping, so
                    // both are raised.
                    NotifyPropertyChanged("ViewSizeMode");
                    NotifyPropertyChanged("TextWrapping");
                    break;
                case "SourceVisual":
                    // A new source visual needs new text and a new name holder, so content is
                    // refreshed and the observer is moved.
                    UpdateContent();
                    CreateOrUpdateDisplayTextObserver();
                    break;
                case "TypeAppearanceProperty":
                    InvalidateRender();
                    break;
            }
            // Every change not from the name holder reaches the base, including the three handled
            // above.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }
        public Brush DataTypeColorBrush
        {
            get
            {
                // Panel controls and panel layout controls get a brush for their control type from
                // the shared diagram resources. Any other source visual, including null, gets a
                // new solid brush in the reference and path color on each read.
                var sourceVisual = ((StaticControlReference)Model).SourceVisual;
                if(sourceVisual is FPSource.PanelControlModel || sourceVisual is FPSource.PanelLayoutControlModel)
                {
                    return Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush(this, sourceVisual.GetControlType()).Brush;
                }
                return new SolidColorBrush(StockTypeAssets.ReferenceAndPathTypeColor);
            }
        }

        public override object TryFindResource(object key)
        {
            // Resource lookups for the key "DataTypeColorBrush" return the brush computed at
            // lookup time instead of searching resources.
            if (key is String strKey && strKey == "DataTypeColorBrush")
            {
                return DataTypeColorBrush;
            }
            return base.TryFindResource(key);
        }

        #region Text Display

        private bool IsIrreplaceableAndHasConstantSourceVisualName(VisualModel model)
        {
            // Only a FrontPanel counts, so a panel reference never observes a name holder.
            return model is FrontPanel;
        }

        private Element FindSourceVisualNameHolder()
        {
            var model = ((StaticControlReference)Model).SourceVisual;
            // No source visual, or a front panel, returns null, which leaves no observer.
            if (model == null || IsIrreplaceableAndHasConstantSourceVisualName(model))
            {
                return null;
            }
            //KEEPSYNC Follow-ControlModel-Design-Shape
            var expression = model.GetPropertyExpression(VisualModel.LabelSymbol) as ModelExpression;
            if (expression?.Model != null)
            {
                return expression.Model;
            }
            var bindableModel = model.ToBindable();
            var defaultDataLabel = bindableModel?.GetDefaultPropertyDataItem();
            if (defaultDataLabel != null)
            {
                // If a default property data item exists, this returns the first accessor's label
                // and does not fall back to the visual, even when no accessor or label exists.
                return defaultDataLabel.DataAccessors.FirstOrDefault()?.Label;
            }
            // With no label expression and no default data item, the visual itself is observed.
            return model;
        }

        /// <summary>
        /// Returns the name of the control as the display text.
        /// </summary>
        protected override String DisplayText
        {
            get
            {
                var model = ((StaticControlReference)Model).SourceVisual;
                if (model == null)
                {
                    return null;
                }
                // Null SourceVisual gives null text; otherwise the name comes from the visual's
                // bindable form.
                return model.ToBindable().Name;
            }
        }

        private void CreateOrUpdateDisplayTextObserver()
        {
            // The old holder is released before the new one is found, so at most one element is
            // observed at a time.
            _sourceVisualNameHolder?.RemoveObserver(this);
            _sourceVisualNameHolder = FindSourceVisualNameHolder();
            _sourceVisualNameHolder?.AddObserver(this);
        }

        private void ResizeControlDragStarted(object sender, DragStartedEventArgs e)
        {
            // The flag change runs in a model transaction; if no ISizeToContentModel service is
            // found, the transaction is committed with no change.
            using (var transaction = TransactionManager.BeginTransaction("Disable size to content", TransactionPurpose.Model))
            {
                var labelSizeModel = Model.QueryService<ISizeToContentModel>().FirstOrDefault();
                if (labelSizeModel != null)
                {
                    labelSizeModel.SizeToContent = false;
                }
                transaction.Commit();
            }
        }
        #endregion
    }
}
