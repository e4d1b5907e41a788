using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// An element that depends on a type definition.
    /// </summary>
    public interface ITypeDefinitionDependencyElement
    {
        /// <summary>
        /// The dependency link to the type definition.
        /// </summary>
        TypeDefinitionDependency Dependency { get; }

        /// <summary>
        /// The qualified name of the type definition depended on.
        /// </summary>
        QualifiedName Target { get; }
    }
}
