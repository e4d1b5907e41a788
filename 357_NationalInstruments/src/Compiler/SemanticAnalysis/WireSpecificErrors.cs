using System;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// A terminal is a wire source exactly when IsConnectedInput is true, so each terminal lands in
    /// either the sources or the non-sources, never both.
    /// </summary>
    internal static class WireSourcesHelper
    {
        // Workaround for CM24718 - This predicate is a method GROUP, but evaluates (incorrectly) to a single value when the Predicate<Terminal> method group is passed to wire.Terminals.Where()
        // See also similar issue in GetOutputAndInputTerminals
        private static readonly Predicate<Terminal> _isConnectedInput = t => t.IsConnectedInput;
        /// <summary>
        /// Cached in static fields so both queries reuse one delegate each; the negation keeps the
        /// two sets disjoint and together covering every terminal on the wire.
        /// </summary>
        private static readonly Predicate<Terminal> _isNotConnectedInput = t => !t.IsConnectedInput;
        
        /// <summary>
        /// Gets all terminals in the wire that act as its sources.
        /// CM30174: Intended to match the spec language in AllModelsOfComputation.agree: NoSource
        /// </summary>
        /// <param name="wire">Wire to search</param>
        /// <returns>all wire sources</returns>
        public static EnumerableView<Terminal> GetAllWireSources(this Wire wire) => new EnumerableView<Terminal>(wire.Terminals.Where(t => _isConnectedInput(t)).ToList());

        /// <summary>
        /// CM30174: Intended to match the spec language in AllModelsOfComputation.agree: LooseEnds
        /// </summary>
        public static EnumerableView<Terminal> GetAllWireNonSources(this Wire wire) => new EnumerableView<Terminal>(wire.Terminals.Where(t => _isNotConnectedInput(t)).ToList());
    }
    
    /// <summary>
    /// All five wire errors share Error severity and the Direction category; only the message text
    /// differs.
    /// </summary>
    public static class WireSpecificUserMessages
    {
        /// <summary>
        /// Shared static instances, so every report of one wire error refers to the same message
        /// object.
        /// </summary>
        public static readonly DfirMessage NoSource = new(MessageSeverity.Error, SemanticAnalysisMessageCategories.Direction, AllModelsOfComputationErrorMessages.WireNoSource);
        public static readonly DfirMessage TooManySources = new(MessageSeverity.Error, SemanticAnalysisMessageCategories.Direction, AllModelsOfComputationErrorMessages.WireTooManySources);
        public static readonly DfirMessage LooseEnds = new(MessageSeverity.Error, SemanticAnalysisMessageCategories.Direction, AllModelsOfComputationErrorMessages.WireLooseEnds);
        public static readonly DfirMessage AsynchronousMismatch = new(MessageSeverity.Error, SemanticAnalysisMessageCategories.Direction, AllModelsOfComputationErrorMessages.WireAsynchronousMismatch);
        public static readonly DfirMessage DirectionConflictError = new(MessageSeverity.Error, SemanticAnalysisMessageCategories.Direction, AllModelsOfComputationErrorMessages.WireDirectionConflictError);
    }
}
