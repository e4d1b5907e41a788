using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Compares two definitions of one type: reads each into its content information, then matches and compares them.
    /// </summary>
    public interface IDefinitionCompareEngine
    {
        /// <summary>Reads the definition's contents into their wrappers.</summary>
        IDefinitionContentInformation CreateFullContentInformationFromDefinition(Definition definition, ICompositionHost host);

        /// <summary>Compares the two definitions' contents.</summary>
        IDefinitionCompareResult CompareDefinitions(IDefinitionContentInformation source, IDefinitionContentInformation target);

        /// <summary>Gives the filter view model the filters of this engine's results.</summary>
        void UpdateCompareResultFilterViewModel(ref ICompareResultDocumentFilterViewModel filterViewModel);
    }
}
