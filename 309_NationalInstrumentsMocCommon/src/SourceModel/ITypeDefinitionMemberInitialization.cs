using System.Threading.Tasks;
using NationalInstruments.Annotations;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// A member that gets created from the type definition panel that needs some extra initialization after being created.
    /// </summary>
    public interface ITypeDefinitionMemberInitialization
    {
        /// <summary>
        /// Initializes a newly created member.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <param name="isOverride">Whether or not the member is an override.</param>
        Task InitializeMemberAsync([NotNull] Definition definition, bool isOverride);
    }
}
