/*
 * Registers reference types for messages, tags, network streams and shared variables, each as a
 * namespace and class pair with a localized display name. Every pair uses the same model creator,
 * which builds a new IONameControlModel. Each pair also picks one of two configurators, and both
 * run the generic name-control setup first. Tag and message controls become non-editable, while
 * network stream and shared variable controls accept undefined values; both kinds get a 150 by 48
 * size and show their type. The class is a shared MEF part, so one instance serves its container.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// Factory for DataComms InstanceNames and RightRail Controls.
    /// </summary>
    [ExportControlFactory("Panel", 0.1)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DataCommsControlFactory : RefnumControlFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataCommsControlFactory"/> class.
        /// </summary>
        public DataCommsControlFactory()
        {
            // The four DataComms classes use the message or tag display name, so an endpoint and a
            // configuration of the same kind share one label. All four use the non-editable
            // configurator.
            AddRefnum("DataComms",
                "MessageEndpoint",
                LocalizedStrings.DataCommsCatalogConstants_MessageDisplayName,
                CreateDataCommsNameControlModel,
                ConfigureTagAndMessageEndpointOrConfigurationValueClass);

            AddRefnum("DataComms",
                "MessageConfiguration",
                LocalizedStrings.DataCommsCatalogConstants_MessageDisplayName,
                CreateDataCommsNameControlModel,
                ConfigureTagAndMessageEndpointOrConfigurationValueClass);

            AddRefnum("DataComms",
                "TagEndpoint",
                LocalizedStrings.DataCommsCatalogConstants_TagDisplayName,
                CreateDataCommsNameControlModel,
                ConfigureTagAndMessageEndpointOrConfigurationValueClass);

            AddRefnum("DataComms",
                "TagConfiguration",
                LocalizedStrings.DataCommsCatalogConstants_TagDisplayName,
                CreateDataCommsNameControlModel,
                ConfigureTagAndMessageEndpointOrConfigurationValueClass);

            // This namespace and class pair matches the one that NetworkStreamsNameControlProvider
            // lists as supported.
            AddRefnum("DataExchange",
                "NetworkStream",
                LocalizedStrings.DataCommsCatalogConstants_NetworkStreamDisplayName,
                CreateDataCommsNameControlModel,
                ConfigureNetworkStreamsOrSharedVariableValueClass);

            // The ten Variable registrations from here on share one display name and one
            // configurator. Their class names are the same ten that
            // SharedVariableNameControlProvider lists, so adding or removing a class here without
            // doing the same there puts the two lists out of step.
            AddRefnum("Variable",
                "VariableObject",
                LocalizedStrings.DataCommsCatalogConstants_SharedVariableDisplayName,
                CreateDataCommsNameControlModel,
                ConfigureNetworkStreamsOrSharedVariableValueClass);

            AddRefnum("Variable",
                "Variable",
                LocalizedStrings.DataCommsCatalogConstants_SharedVariableDisplayName,
                CreateDataCommsNameControlModel,
                ConfigureNetworkStreamsOrSharedVariableValueClass);

            AddRefnum("Variable",
                "PSPVariable",
                LocalizedStrings.DataCommsCatalogConstants_SharedVariableDisplayName,
                CreateDataCommsNameControlModel,
                ConfigureNetworkStreamsOrSharedVariableValueClass);

            AddRefnum("Variable",
                "IOVariable",
                LocalizedStrings.DataCommsCatalogConstants_SharedVariableDisplayName,
                CreateDataCommsNameControlModel,
                ConfigureNetworkStreamsOrSharedVariableValueClass);

            AddRefnum("Variable",
                "VariableContainer",
                LocalizedStrings.DataCommsCatalogConstants_SharedVariableDisplayName,
                CreateDataCommsNameControlModel,
                ConfigureNetworkStreamsOrSharedVariableValueClass);

            AddRefnum("Variable",
                "PSPVariableContainer",
                LocalizedStrings.DataCommsCatalogConstants_SharedVariableDisplayName,
                CreateDataCommsNameControlModel,
                ConfigureNetworkStreamsOrSharedVariableValueClass);

            AddRefnum("Variable",
                "IOVariableContainer",
                LocalizedStrings.DataCommsCatalogConstants_SharedVariableDisplayName,
                CreateDataCommsNameControlModel,
                ConfigureNetworkStreamsOrSharedVariableValueClass);

            AddRefnum("Variable",
                "VariableEngine",
                LocalizedStrings.DataCommsCatalogConstants_SharedVariableDisplayName,
                CreateDataCommsNameControlModel,
                ConfigureNetworkStreamsOrSharedVariableValueClass);

            AddRefnum("Variable",
                "PSPVariableEngine",
                LocalizedStrings.DataCommsCatalogConstants_SharedVariableDisplayName,
                CreateDataCommsNameControlModel,
                ConfigureNetworkStreamsOrSharedVariableValueClass);

            AddRefnum("Variable",
                "IOVariableEngine",
                LocalizedStrings.DataCommsCatalogConstants_SharedVariableDisplayName,
                CreateDataCommsNameControlModel,
                ConfigureNetworkStreamsOrSharedVariableValueClass);
        }

        /// <summary>
        /// Creates a IONameControlModel for DataComms references.
        /// </summary>
        /// <returns>The model.</returns>
        protected virtual IONameControlModel CreateDataCommsNameControlModel()
        {
            // Returns a new model on every call, so no two controls share a model. Because the
            // method is virtual, a subclass can supply a different IONameControlModel for all
            // fifteen registrations at once.
            return IONameControlModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Configures a tag or message endpoint or configuration value class control.
        /// </summary>
        /// <param name="context">The create control context.</param>
        /// <param name="controlModel">The control model.</param>
        protected virtual void ConfigureTagAndMessageEndpointOrConfigurationValueClass(ICreateControlContext context,
            UIModel controlModel)
        {
            // The generic setup runs first, so the size and flags assigned below are the final
            // values even if the generic step also set them.
            ConfigureGenericNameControl(context, controlModel);

            // If controlModel is not an IONameControlModel, the cast yields null and only the
            // generic setup applies.
            var ioNameControlModel = controlModel as IONameControlModel;
            if (ioNameControlModel != null)
            {
                ioNameControlModel.Width = 150;
                ioNameControlModel.Height = 48;
                // Unlike the network stream and shared variable path, these controls are made
                // non-editable, and AllowUndefinedValues keeps whatever the generic setup gave it.
                ioNameControlModel.IsEditable = false;
                ioNameControlModel.ShowType = true;
            }
        }

        /// <summary>
        /// Configures a network streams or shared variable value class control.
        /// </summary>
        /// <param name="context">The create control context.</param>
        /// <param name="controlModel">The control model.</param>
        protected virtual void ConfigureNetworkStreamsOrSharedVariableValueClass(ICreateControlContext context,
            UIModel controlModel)
        {
            ConfigureGenericNameControl(context, controlModel);

            var ioNameControlModel = controlModel as IONameControlModel;
            if (ioNameControlModel != null)
            {
                // Allowing undefined values is what sets this path apart; IsEditable is not
                // touched, so it keeps the generic setup's value.
                ioNameControlModel.AllowUndefinedValues = true;
                ioNameControlModel.Width = 150;
                ioNameControlModel.Height = 48;
                ioNameControlModel.ShowType = true;
            }
        }
    }
}
