/*
 * Supplies a control binder whose binding contexts only build a blank panel: each context adds a
 * new ControlBuilderPanelDefinition to the source file it is given and returns that definition's
 * control panel, while applying and removing bindings do nothing.
 */
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    internal sealed class DefaultControlBinder : ControlBinder
    {
        public DefaultControlBinder(ICompositionHost host)
        {
            this.Host = host;
        }
        protected override IControlBindingContext CreateBindingContextCore() => new DefaultControlBindingContext(this.Host);

        private sealed class DefaultControlBindingContext : ControlBindingContext
        {
            public DefaultControlBindingContext(ICompositionHost host)
                : base(host)
            {
            }

            /// <summary>
            /// Leaves the control model untouched whatever the data type.
            /// </summary>
            public override void ApplyBinding(VisualModel controlModel, ValriTor dataType)
            {
            }

            /// <summary>
            /// The palette identifier is ignored, so every palette gets the same kind of panel
            /// definition.
            /// </summary>
            protected override ControlPanelModel PopulateSourceFile(SourceFile sourceFile, string panelPaletteIdentifier)
            {
                var controlDef = ControlBuilderPanelDefinition.Create(new ElementCreateInfo(this.Host));
                sourceFile.AddDefinition(controlDef);

                return controlDef.ControlPanel;
            }

            public override void RemoveBinding(IPanelBindable bindable, PropertySymbol propertySymbol)
            {
            }
        }
    }
}
