using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using TypelessXamlElement = NationalInstruments.SourceModel.TypelessXamlElement;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// View model for timestamp literal.
    /// </summary>
    public class TimestampLiteralViewModel : LiteralViewModel, ILiteralModelXamlGeneratorHelper
    {
        private TimestampLiteralControl _literal;

        /// <summary>
        /// Constructor for Timestamp literal view model.
        /// </summary>
        /// <param name="model">model the view model is bound</param>
        public TimestampLiteralViewModel(ILiteralModel model)
            : base(model)
        {
            // Subscribes to the timestamp behavior so that ModelPropertyChanged sees its
            // ValueFormat and DataType changes.
            NotificationManager.AddObserver(TimestampBehavior as Element, this);
        }

        /// <summary>
        /// Creates the visual representation for this control.
        /// </summary>
        /// <returns>the visula representation for this control</returns>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            // Kept so that later ParentViewModel changes can update ShowNub on the live control.
            _literal = new TimestampLiteralControl()
                           {
                               DisplayKind = System.DateTimeKind.Local
                           };
            _literal.SetBinding(TimestampLiteralControl.ValueFormatterProperty, new Binding("ValueFormatter"));
            // Two-way, so edits in the control write back to the view model's Data.
            _literal.SetBinding(TimestampLiteralControl.ValueProperty, new Binding("Data") { Mode = BindingMode.TwoWay });
            // The nub is hidden when the literal sits inside a LiteralParentViewModel and shown
            // otherwise. NotifyPropertyChanged keeps this in sync after creation.
            _literal.ShowNub = !(ParentViewModel is LiteralParentViewModel);
            return _literal;
        }

        /// <summary>
        /// Typedef image data
        /// </summary>
        public NineGridData TypedefImageData
        {
            get
            {
                // Returns a fresh overlay on every read and null when not connected to a type
                // definition, so binding consumers must handle null.
                if (TypeDefinitionHelpers.IsConnectedToTypeDefinition(Element))
                {
                    return new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof(MocCommonResource), TypeDefinitionIconResourcePath),
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Right,
                        VerticalAlignment = System.Windows.VerticalAlignment.Stretch,
                        Slicing = LiteralLayoutData.BackgroundSlicing,
                    };
                }
                else return null;
            }
        }

        /// <summary>
        /// Value formatter
        /// </summary>
        public IValueFormatter ValueFormatter
        {
            get
            {
                // A new formatter is built per read, so raising "ValueFormatter" is enough to
                // apply a changed ValueFormat.
                return new LVAssignedTimeValueFormatterWrapper()
                {
                    ValueFormatter = new TimeValueFormatter()
                    {
                        Format = TimestampBehavior != null ? TimestampBehavior.ValueFormat : string.Empty
                    }
                };
            }
        }

        /// <summary>
        /// Overridden to handle context menu back compat to fix Set to LV Epoch command.
        /// </summary>
        /// <param name="args">current context menu creation args</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);
            // The epoch command targets the control instance. If the view is not a
            // TimestampLiteralControl, the target is null.
            if (PanelContextMenuHelper.CanShowContextMenu(this))
            {
                var timestampLiteralView = View.AsFrameworkElement as TimestampLiteralControl;
                args.Add(new ShellCommandInstance(TimeStampContextMenuManager.SetToEpochCommand, timestampLiteralView));
            }
        }

        /// <summary>
        /// A model property has changed.
        /// </summary>
        /// <param name="modelElement">The model whose property has changed</param>
        /// <param name="propertyName">The name of the property</param>
        /// <param name="transactionItem">The transaction item describing the event</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            if (modelElement == TimestampBehavior)
            {
                // Format changes rebuild the formatter. Data type changes can alter the
                // type-definition link that drives the overlay.
                switch (propertyName)
                {
                    case "ValueFormat":
                        NotifyPropertyChanged("ValueFormatter");
                        break;
                    case "DataType":
                        NotifyPropertyChanged("TypedefImageData");
                        break;
                }
            }
            else if(modelElement == Literal && propertyName == "DataType")
            {
                NotifyPropertyChanged("TypedefImageData");
            }
        }

        /// <summary>
        /// Uri for the icon representing this element.
        /// </summary>
        protected override ResourceUri IconResourceUri
        {
            get
            {
                return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/TimestampConstant");
            }
        }

        /// <summary>
        /// Data render used to represent this model in different places in the UI
        /// </summary>
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                yield return new ViewModelIconData(this) { ImageUri = IconResourceUri };
                // TypedefImageData is non-null exactly when this check passes, so the overlay is
                // only adjusted in that case.
                if (TypeDefinitionHelpers.IsConnectedToTypeDefinition(Element))
                {
                    var renderedData = TypedefImageData;
                    // The overlay is stretched to the element's height and centered for icon use.
                    // This mutates only the freshly built instance.
                    renderedData.Height = (float)Height;
                    renderedData.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    yield return renderedData;
                }
            }
        }
        /// <summary>
        /// Gets the default Skin uri for this element.
        /// </summary>
        protected Uri SkinUri
        {
            get
            {
                return LiteralSkinHelpers.LookupSkinUriFromControlType(typeof(TimeStampTextBoxPrecisionDateTime));
            }
        }

        private ITimestampBehavior TimestampBehavior
        {
            get
            {
               // Null when the element offers no ITimestampBehavior. Every read queries the
               // service again.
               return Element.QueryService<ITimestampBehavior>().FirstOrDefault();
            }
        }

        /// <summary>
        /// Propagates the change on ParentViewModel to the TimestampLiteralControl.
        /// </summary>
        protected override void NotifyPropertyChanged(string name)
        {
            // ShowNub is updated before the notification is passed on, so listeners see the
            // control already in its new state.
            if (name == "ParentViewModel" && _literal != null)
            {
                _literal.ShowNub = !(ParentViewModel is LiteralParentViewModel);
            }

            base.NotifyPropertyChanged(name);
        }

        #region ILiteralModelXamlGeneratorHelper Members
        /// <summary>
        /// Helper method to generate the Xaml returned to the xaml generator by view model for literals.
        /// </summary>
        /// <param name="valueBinding">Binding expression for the value.</param>
        /// <returns>Xaml element representing the view.</returns>
        public TypelessXamlElement Generate(MarkupExtension valueBinding)
        {
            var diagramElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(TimestampLiteralControl));
            // Generated XAML binds ValueFormatter and TypedefImageData by name to this view
            // model's properties of the same names.
            ArrayLiteralXamlGenerationHelper.GenerateViewModelBinding(diagramElement, new NameWithNamespace("ValueFormatter", string.Empty), "ValueFormatter");
            ArrayLiteralXamlGenerationHelper.GenerateViewModelBinding(diagramElement, new NameWithNamespace("TypedefImageData", string.Empty), "TypedefImageData");

            // Without a value binding, the Value attribute is omitted.
            if (valueBinding != null)
            {
                diagramElement.AttributePropertyValues.Add(new NameWithNamespace("Value", string.Empty), valueBinding);
            }

            diagramElement.AttributePropertyValues.Add("DisplayKind", System.DateTimeKind.Local);
            // Generated controls always hide the nub, matching the LiteralParentViewModel case.
            diagramElement.AttributePropertyValues.Add(new NameWithNamespace("ShowNub", string.Empty), "False");
            return diagramElement;
        }
        #endregion
    }
}
