/*
 * Adds a collapsed conditional-disable-symbols group to the configuration pane of target content.
 * Inside it, a user-defined group shows an editable view model of the compiler symbol table held
 * by the default build spec of the envoy's own target scope. A target-defined group shows a
 * read-only table merged from every target-level symbol table provider. The pane is built only for
 * a single selection whose content has an associated envoy. Both table commands share one unique
 * id prefix and differ by suffix.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Builders.SystemDiagram.Design;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using static NationalInstruments.Builders.SystemDiagram.Design.Commands;
using NationalInstruments.MocCommon.Components.Design;

namespace NationalInstruments.Restricted.Builders.SystemModel
{
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class TargetCompilerSymbolsConfigurationPaneServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<CommandContentService, TargetKind>(new TargetCompilerSymbolsCommandContentService());
        }

        private class TargetCompilerSymbolsCommandContentService : CommandContentService
        {
            private static readonly string _uniqueIdPrefix =
                "NI.TargetCompilerSymbolsCommandContentService:";

            protected override void CreateConfigurationPaneCommandContentCore( ICommandPresentationContext context, ISystemModelContent content)
            {
                // Selecting more than one item, or content with no associated envoy, adds nothing
                // to the pane.
                if (context.Selection.Count() > 1 || content.GetAssociatedEnvoy() == null)
                    return;

                using (context.AddConfigurationPaneContent())
                {
                    CreateConditionalDisableSymbolsGroup(context, content);
                }
            }
            
            private static void CreateConditionalDisableSymbolsGroup(ICommandPresentationContext context, ISystemModelContent content)
            {
                // The outer group is laid out collapsed for the configuration pane, and the
                // user-defined and target-defined groups are opened inside its using block.
                using (context.AddGroup(ConditionalDisableSymbolsGroupCommand, CategoryLayoutFactory.ForConfigurationPaneCollapsed))
                {
                    var componentEnvoy = content.GetAssociatedEnvoy();

                    using (context.AddGroup(UserDefinedSymbolsGroupCommand))
                    {
                        var compilerSymbolTable = GetCompilerSymbolTableFromBuildSpecification(componentEnvoy);
                        CreateUserDefinedSymbolTableCommand(context, compilerSymbolTable);
                        // A separator follows the user symbol table inside the user-defined group.
                        context.Add(CommandHelpers.SeparatorItem.SetWeight(5.5));
                    }

                    using (context.AddGroup(TargetDefinedSymbolsGroupCommand))
                    {
                        var targetLevelSymbolTable = GetTargetLevelReadOnlySymbolTable(componentEnvoy);
                        CreateReadOnlySymbolTableCommand(context, targetLevelSymbolTable);
                    }
                }
            }

            /// <summary>
            /// Starts from an empty table and appends the symbols of each provider whose level is
            /// Target, in the order the envoy returns the providers. Providers at other levels are
            /// ignored, and with no matching providers the table stays empty.
            /// </summary>
            private static IReadOnlySymbolTable GetTargetLevelReadOnlySymbolTable(Envoy targetEnvoy)
            {
                var targetLevelSymbolTable = new SymbolTable(Enumerable.Empty<Symbol>());
                
                var targetSymbolTableProviders = targetEnvoy.QueryService<ISymbolTableProvider>()
                    .Where(provider => provider.Level == SymbolTableProviderLevel.Target);

                foreach (var provider in targetSymbolTableProviders)
                {
                    var symbolTable = provider.SymbolTableForAssociatedEnvoy;
                    targetLevelSymbolTable.AddRange(symbolTable);
                }

                return targetLevelSymbolTable;
            }

            private static CompilerSymbolTable GetCompilerSymbolTableFromBuildSpecification(Envoy targetEnvoy)
            {
                // The table comes from the default build spec of the target scope that the envoy
                // itself owns, not from any other build spec in that scope.
                var buildSpecificationDefinition = targetEnvoy.GetSelfOwningTargetScope().GetDefaultBuildSpec();
                return buildSpecificationDefinition.CompilerSymbolTable;
            }

            private static void CreateReadOnlySymbolTableCommand(ICommandPresentationContext context, IReadOnlySymbolTable readOnlySymbolTable)
            {
                // Only ConditionalDisableSymbol entries reach the read-only view; symbols of any
                // other type in the merged table are filtered out.
                var customConstantsOnlySymbols = readOnlySymbolTable.Where(s => s.SymbolType == SymbolType.ConditionalDisableSymbol);
                var paneCommand = new SymbolTableDummyCommand(new ReadOnlyCompilerSymbolTableViewModel(customConstantsOnlySymbols))
                {
                    UniqueId = _uniqueIdPrefix + "TargetSymbolTableCommand"
                };
                context.Add(paneCommand, SymbolTableControlFactory.ForConfigurationPane);
            }

            private static void CreateUserDefinedSymbolTableCommand(ICommandPresentationContext context, CompilerSymbolTable compilerSymbolTable)
            {
                // The first selected element's edit control supplies the view model. If the
                // selection has no edit control, no user table command is added, and the rest of
                // the group is unaffected.
                var viewModel = (ElementViewModel)context.Selection.FirstOrDefault();
                if (viewModel?.EditControl == null)
                {
                    return;
                }
                // The edit control finds an existing view model for this symbol table or creates
                // one, so the pane edits the build spec's table itself.
                var paneCommand = new SymbolTableDummyCommand((UserDefinedCompilerSymbolTableViewModel)viewModel.EditControl.FindOrCreateViewModelForModel(null, compilerSymbolTable))
                {
                    UniqueId = _uniqueIdPrefix + "UserSymbolTableCommand"
                };
                context.Add(paneCommand, SymbolTableControlFactory.ForConfigurationPane);
            }
        }
    }
}
