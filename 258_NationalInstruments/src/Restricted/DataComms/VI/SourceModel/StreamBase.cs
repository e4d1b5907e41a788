/*
 * Gives every stream element two type-definition dependencies, one on the stream endpoint typedef
 * and one on the endpoint-state typedef, added during initialization.
 */
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.SourceModel
{
    /// <summary>
    /// Base class for all stream types.
    /// </summary>
    public abstract class StreamBase : DataCommsBase
    {
        #region Element Initialization

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            // Base initialization runs before the dependencies are added. Each Init call appends a
            // new pair of dependencies to QualifiedDependencies.
            base.Init(info);
            // Setup dependencies
            this.QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.StreamEndpointQualifiedName));
            this.QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.EndpointStateTypedefQualifiedName));
        }
        #endregion
    }
}
