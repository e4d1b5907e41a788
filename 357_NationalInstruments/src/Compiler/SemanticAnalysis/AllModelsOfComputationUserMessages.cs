using System;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.ErrorStrings;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Error and warning messages for the abstract model of computation.
    /// </summary>
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", "NationalInstruments.Compiler.SemanticAnalysis.AllModelsOfComputation")]
    public sealed class AllModelsOfComputationUserMessages : IStringResourceProvider
    {
        /// <summary>
        /// The Unknown Direction problem message.
        /// </summary>
        public static readonly DfirMessage UnknownDirectionProblem =
            new DfirMessage(MessageSeverity.Error, SemanticAnalysisMessageCategories.Direction, AllModelsOfComputationErrorMessages.UnknownDirectionProblem);

        /// <summary>
        /// The type propagation could not converge problem message
        /// </summary>
        public static readonly DfirMessage TypePropCouldNotConverge =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.TypePropagationCouldNotConverge);

        #region IStringResourceProvider

        /// <summary>
        /// Gets the resource manager for <see cref="AllModelsOfComputationDescriptions"/>
        /// </summary>
        public ResourceManager Descriptions { get { return AllModelsOfComputationDescriptions.ResourceManager; } }

        /// <summary>
        /// Gets the resource manager for <see cref="AllModelsOfComputationAttributeTitles"/>
        /// </summary>
        public ResourceManager AttributeTitles { get { return AllModelsOfComputationAttributeTitles.ResourceManager; } }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public Func<string, object, string> AttributeValuesTranslator { get { return null; } }

        #endregion
    }
}
