using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// This derivation of <see cref="AliasNameSetter"/> allows RenameWithoutRefactor
    /// to be called on any envoy. This means that we can set an alias name on any
    /// ISystemModelContent during conversion.
    /// </summary>
    public sealed class ConversionAliasNameSetter : AliasNameSetter
    {
        /// <summary>
        /// Create an instance of the <see cref="ConversionAliasNameSetter"/>.
        /// </summary>
        /// <param name="content">The content.</param>
        public ConversionAliasNameSetter(ISystemModelContent content)
            : base(content)
        {
        }

        /// <summary>
        /// Always return true.
        /// </summary>
        /// <param name="envoy">the envoy being set</param>
        /// <param name="newName">the new name</param>
        /// <returns>True.</returns>
        protected override bool CanRenameWithoutRefactor(Envoy envoy, string newName)
        {
            // Returning true for every envoy lets RenameWithoutRefactor set an alias name on any
            // content during conversion, whatever name is passed.
            return true;
        }
    }
}
