using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Provides the data type info required for a custom name control
    /// </summary>
    public interface INameControlResourceDataTypeProvider
    {
        /// <summary>
        /// Adapts to the configured data type.
        /// </summary>
        /// <param name="initialType">The initial type.</param>
        /// <param name="instanceData">The component instance's instance data.</param>
        ValriTor AdaptToConfiguredDataType(ValriTor initialType, InstanceDataDictionary instanceData);

        /// <summary>
        /// Provides the resource's data type which corresponds to name control's datatype
        /// </summary>
        /// <param name="instanceData">The component instance's instance data.</param>
        /// <param name="resourceName">The name of the resource.</param>
        /// <returns>resource data type</returns>
        ValriTor GetResourceDataType(InstanceDataDictionary instanceData, string resourceName);
    }
}
