using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// External Library parameter data type
    /// </summary>
    public abstract class ParameterDataType : Content
    {
        #region Methods

        /// <summary>
        /// Gets a ValriTor based on this type for use in method call parameter case
        /// </summary>
        /// <returns>Method Call Parameter type</returns>
        public abstract ValriTor MethodCallParameterType();

        /// <summary>
        /// Gets a ValriTor based on this type for use in <see cref="ExternalLibraryParameter"/>
        /// </summary>
        /// <returns><see cref="ExternalLibraryParameter"/> View Terminal type</returns>
        public abstract ValriTor DiagramParameterType();

        #endregion
    }
}
