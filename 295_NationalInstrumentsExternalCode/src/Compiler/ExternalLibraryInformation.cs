using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// Information about the external code library to allow the compiler to know about entry points whose names are not obvious in the source.
    /// </summary>
    /// <remarks>
    /// Currently the only information here is a list of CompileSpecifications where the bound parameter is not the name of the entry point
    /// in the DFIR. 
    /// </remarks>
    internal sealed class ExternalLibraryInformation
    {
        /// <summary>
        /// Construct an empty ExternalLibraryInformation.
        /// </summary>
        public ExternalLibraryInformation()
        {
            // The empty constructor stands for a graph with no entry-point specifications.
            EntryPoints = Enumerable.Empty<CompileSpecification>();
        }

        /// <summary>
        /// Construct an ExternalLibraryInformation containing the given CompileSpecifications.
        /// </summary>
        public ExternalLibraryInformation(IEnumerable<CompileSpecification> entryPoints)
        {
            // Copies the input into a list, so later changes to the caller's sequence do not
            // affect it and it is enumerated only once.
            EntryPoints = new List<CompileSpecification>(entryPoints);
        }

        /// <summary>
        /// Gets the CompileSpecifications of this ExternalLibraryInformation.
        /// </summary>
        public IEnumerable<CompileSpecification> EntryPoints { get; }
    }

    /// <summary>
    /// Defines useful information that discovery, loader, and so forth typically want to know about edit time external code libraries.
    /// </summary>
    public static class ExternalLibraryInformationExtensions
    {
        /// <summary>
        /// Non-transient attribute key; the string name must stay the same for the stored attribute
        /// to be found again.
        /// </summary>
        private static readonly AttributeDescriptor _tokenName =
            new AttributeDescriptor("NationalInstruments.ExternalCode.Common.Compiler." + nameof(ExternalLibraryInformation), false);

        /// <summary>
        /// Gets the external library information of the dfir graph.
        /// </summary>
        public static IEnumerable<CompileSpecification> GetExternalLibraryEntryPoints(this DfirRoot graph)
        {
            // Get-or-create the token by name; the result for a graph with no attribute depends on
            // how the token handles that case.
            return graph.GetOrCreateNamedSparseAttributeToken<ExternalLibraryInformation>(_tokenName).GetAttribute(graph).EntryPoints;
        }

        /// <summary>
        /// Sets the external library information of the dfir graph.
        /// </summary>
        public static void SetExternalLibraryEntryPoints(this DfirRoot graph, IEnumerable<CompileSpecification> entryPoints)
        {
            // Replaces any entry points stored earlier rather than merging with them.
            var libInfo = new ExternalLibraryInformation(entryPoints);
            graph.GetOrCreateNamedSparseAttributeToken<ExternalLibraryInformation>(_tokenName).SetAttribute(graph, libInfo);
        }
    }
}
