using System;
using System.ComponentModel.Composition;

using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// Contains literal definitions for DataComms refnum types.
    /// </summary>
    [ExportLiteralFactory(0.1)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DataCommsLiteralFactory : RefnumLiteralFactory
    {
        /// <summary>
        /// Default constructor for the factory. Creates create literal methods for each DataComms ref type.
        /// </summary>
        public DataCommsLiteralFactory()
        {
            // Each call maps a refnum type, given as namespace and class, to the method that
            // builds its constant. All ten shared-variable kinds share one builder, and all three
            // plugin kinds share another.
            base.AddRefnum("DataExchange", "NetworkStream", CreateNetworkStreamsRefnum);
            base.AddRefnum("DataComms", "MessagePlugin", CreatePluginRefnum);
            base.AddRefnum("DataComms", "StreamPlugin", CreatePluginRefnum);
            base.AddRefnum("DataComms", "TagPlugin", CreatePluginRefnum);
            base.AddRefnum("Variable", "VariableObject", CreateSharedVariableRefnum);
            base.AddRefnum("Variable", "Variable", CreateSharedVariableRefnum);
            base.AddRefnum("Variable", "PSPVariable", CreateSharedVariableRefnum);
            base.AddRefnum("Variable", "IOVariable", CreateSharedVariableRefnum);
            base.AddRefnum("Variable", "VariableContainer", CreateSharedVariableRefnum);
            base.AddRefnum("Variable", "PSPVariableContainer", CreateSharedVariableRefnum);
            base.AddRefnum("Variable", "IOVariableContainer", CreateSharedVariableRefnum);
            base.AddRefnum("Variable", "VariableEngine", CreateSharedVariableRefnum);
            base.AddRefnum("Variable", "PSPVariableEngine", CreateSharedVariableRefnum);
            base.AddRefnum("Variable", "IOVariableEngine", CreateSharedVariableRefnum);
        }

        /// <summary>
        /// Same body as CreateSharedVariableRefnum. The constant is allowed to hold values outside
        /// its defined set.
        /// </summary>
        private static Literal CreateNetworkStreamsRefnum(ICreateLiteralContext context)
        {
            var constant = CreateIONameConstant(context);
            constant.AllowUndefinedValues = true;
            return constant;
        }
        /// <summary>
        /// Create a plugin refnum dataflow constant.
        /// </summary>
        /// <param name="context">The create literal context.</param>
        /// <returns>The constant.</returns>
        private static Literal CreatePluginRefnum(ICreateLiteralContext context)
        {
            // Unlike the other builders, this does not go through CreateIONameConstant. It builds
            // the constant directly, attaches the plugin behaviour facade, and takes the requested
            // refnum type, whose UDR namespace and class the constant reports.
            var constant = IONameConstant.Create(ElementCreateInfo.ForNew);
            constant.AddLiteralFacade(PluginConstantBehavior.Create(ElementCreateInfo.ForNew));
            constant.DataType = context.Type;
            return constant;
        }

        /// <summary>
        /// This builds the constant for every Variable refnum class registered in the constructor.
        /// Undefined values are allowed here too, matching the network-stream builder.
        /// </summary>
        private static Literal CreateSharedVariableRefnum(ICreateLiteralContext context)
        {
            var constant = CreateIONameConstant(context);
            constant.AllowUndefinedValues = true;
            return constant;
        }
    }
}
