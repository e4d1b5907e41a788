using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Process service builder that registers default properties symbol datatype service.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(SystemModelCoreNamespaceSchema.ParsableNamespaceName)]
    internal sealed class PropertySymbolDataTypeServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Registered against the base Kind, so every process kind gets this default unless a
            // more specific service is registered.
            helper.RegisterService<IPropertySymbolDataTypeService, Kind>(new DefaultSymbolDataTypeService());
        }

        private sealed class DefaultSymbolDataTypeService : IPropertySymbolDataTypeService
        {
            /// <inheritdoc />
            public ValriTor GetDataType(ISystemModelContent content, DynamicPropertySymbol symbol)
            {
                ValriTor result;
                // The symbol argument is ignored. Every symbol reports the content's single
                // DataType value, and when none is set the result is the default ValriTor.
                content.TryGetValue(Symbols.DataType, out result);
                return result;
            }
        }
    }
}
