using NationalInstruments.Composition;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The services of an element tree: its file, its composition host, its name scope and the envoy that refers to it.
    /// </summary>
    public interface IElementServices
    {
        /// <summary>Gets the source file the tree is stored in, or null.</summary>
        SourceFileBase File { get; }

        /// <summary>Gets the definition at the root of the tree, or null.</summary>
        Definition Definition { get; }

        /// <summary>Gets the composition host.</summary>
        ICompositionHost Host { get; }

        /// <summary>Gets the scope of the qualified names in the tree.</summary>
        IQualifiedScope Scope { get; }

        /// <summary>Gets the envoy that refers to the tree's definition.</summary>
        Envoy ReferencingEnvoy { get; }

        /// <summary>Gets the scope of the envoy services of the tree.</summary>
        IServiceScope ServiceScope { get; }
    }
}
