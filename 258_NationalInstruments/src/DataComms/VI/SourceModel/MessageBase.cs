/*
 * Base for data communications nodes that work on messages: after the inherited initialization,
 * Init records type definition dependencies on the message endpoint and endpoint state typedefs,
 * which every subclass inherits.
 */
namespace NationalInstruments.DataComms.VI.SourceModel
{
    using NationalInstruments.Linking;
    using NationalInstruments.PanelCommon.SourceModel;
    using NationalInstruments.Restricted.DataComms.DataTypes;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// The base class for all data communications nodes that operate on messages.
    /// </summary>
    public abstract class MessageBase : DataCommsBase
    {
        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // Subclasses that call base.Init before adding their own dependencies get these two
            // ahead of theirs in the list.
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.MessageEndpointQualifiedName));
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.EndpointStateTypedefQualifiedName));
        }
    }
}
