using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// <see cref="ControlBinder"/> implementation that is responsible for binding controls to data items.
    /// </summary>
    [Export(typeof(ControlBinder))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DataItemControlBinder : ControlBinder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataItemControlBinder"/> class.
        /// </summary>
        protected DataItemControlBinder()
        {
        }

        /// <inheritdoc />
        protected override IControlBindingContext CreateBindingContextCore()
        {
            // Each context is built from the shared composition host of this binder.
            return new DataItemControlBindingContext(Host);
        }

        /// <inheritdoc cref="IControlBindingContext"/>
        private sealed class DataItemControlBindingContext : ControlBindingContext
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="DataItemControlBindingContext"/> class.
            /// </summary>
            /// <param name="host">The composition host.</param>
            public DataItemControlBindingContext(ICompositionHost host)
                : base(host)
            {
            }

            /// <inheritdoc/>
            public override void ApplyBinding(VisualModel controlModel, ValriTor dataType)
            {
                // Get the bindable for the control.
                var bindable = controlModel.ToBindable();

                // Get the default data item for the control.
                var dataItem = DataItemHelpers.GetDefaultPropertyDataItem(bindable) ?? bindable.TryMakeDefaultDataItem();
                // An existing default data item is reused; otherwise one is made, and either way
                // it takes the requested data type.
                dataItem.DataType = dataType;
            }

            /// <inheritdoc />
            protected override ControlPanelModel PopulateSourceFile(SourceFile sourceFile, string panelPaletteIdentifier)
            {
                var createInfo = new ElementCreateInfo(Host);
                // The gtype definition is added before the control definition, which provides the
                // returned panel.
                sourceFile.AddDefinition(GTypeDefinition.Create(createInfo));

                var definition = GTypeControlDefinition.Create(createInfo);
                sourceFile.AddDefinition(definition);
                // Only the exact identifier "HtmlPanel" marks the panel as HTML.
                definition.ControlPanel.HtmlPanel = panelPaletteIdentifier == "HtmlPanel";
                return definition.ControlPanel;
            }

            /// <inheritdoc />
            public override void RemoveBinding(IPanelBindable bindable, PropertySymbol propertySymbol)
            {
                var dataItemOwner = bindable.Element.GetDataItemOwner();
                // An element without an owner has no bindings, so removal does nothing.
                dataItemOwner?.BindingManager.RemoveBinding(bindable, propertySymbol);
            }
        }
    }
}
