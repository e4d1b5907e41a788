/*
 * Checks that compiler symbol names are unique within each of the component root's two symbol
 * tables, and flags every symbol whose name repeats. Execute first clears earlier messages of this
 * transform's category, then checks the component table and the configuration table one after the
 * other. Each table gets its own check, so a name shared across the two tables is not flagged.
 */
using System.Collections.Generic;
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// This validates the ComponentRoot's <see cref="CompilerSymbolTable"/> and it's symbol's name.
    /// </summary>
    public class CompilerSymbolsSemanticTransform : IDfirTransform
    {
        private const string TransformCategory = "NationalInstruments.Dfir.Component.CompilerSymbolsSemanticTransform";

        /// <summary>
        /// One shared message instance is attached to every duplicate; IsMessageSet tests for this
        /// same instance.
        /// </summary>
        private static readonly DfirMessage _dfirMessage = ComponentModelOfComputationUserMessages.CreateDfirErrorForComponentErrorCode(
            ComponentModelOfComputationUserMessage.ComponentContainsMultipleSymbolsWithSameName, TransformCategory);

        /// <inheritdoc/>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            //Reset our analysis category before reanalysis
            DfirMessageHelper.MarkErrorCategoryChanged(dfirRoot, TransformCategory);

            //Ensure all symbol names are unique
            DuplicateSymbolsChecker(dfirRoot.GetComponentRoot().ComponentCompilerSymbolTable);
            DuplicateSymbolsChecker(dfirRoot.GetComponentRoot().ComponentConfigurationCompilerSymbolTable);
        }

        private static void DuplicateSymbolsChecker(CompilerSymbolTable symbolTable)
        {
            Dictionary<string, CompilerSymbol> symbolNames = new Dictionary<string, CompilerSymbol>();
            foreach (var symbol in symbolTable.Symbols)
            {
                // For names A, B, A, both A symbols are flagged and B is not; the dictionary keeps
                // the first A.
                if (symbolNames.TryGetValue(symbol.Name, out CompilerSymbol existingSymbol))
                {
                    // Keeps the first holder of a name from being flagged again when the name
                    // occurs three or more times.
                    if (!existingSymbol.IsMessageSet(_dfirMessage))
                    {
                        existingSymbol.SetDfirMessage(_dfirMessage);
                    }

                    symbol.SetDfirMessage(_dfirMessage);
                }
                else
                {
                    symbolNames.Add(symbol.Name, symbol);
                }
            }
        }
    }
}
