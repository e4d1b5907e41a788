/*
 * Supplies drag-and-drop merge scripts that place a type definition on a VI diagram as a literal
 * or data accessor, or on a panel as a control. The MergeScriptData property yields up to two
 * lazily built entries, and each one hands both an instance builder and a placeholder builder to
 * the base helper together with the target envoy. GetFilteredMergeScriptsAsync handles the
 * literal, terminal and control clipboard formats itself: it loads the target envoy and builds at
 * most one script. Every other format goes to the shared helper, which filters MergeScriptData.
 * Control and data accessor scripts come from merging the definition's default control into a
 * throwaway VI that lives in a scratch source file.
 */
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// MergeScriptDataService implementation for VITypeDefinitions
    /// </summary>
    public class VITypeDefinitionMergeScriptDataService : TypeDefinitionMergeScriptDataService
    {
        /// <summary>Service method to return the list of merge scripts this element can provide</summary>
        /// <see cref="IMergeScriptDataService" />
        public override IEnumerable<MergeScriptData> MergeScriptData
        {
            get
            {
                // When the target envoy is null, nothing is yielded and the sequence is empty.
                var targetTypeDefinitionEnvoy = GetNonNullTargetTypeDefinitionEnvoy();
                if (targetTypeDefinitionEnvoy != null)
                {
                    // An unloaded envoy always yields the literal entry, because validity can only
                    // be checked on a loaded definition. A loaded envoy yields the entry only when
                    // its definition passes the type validity check.
                    if (!IsEnvoyLoaded(targetTypeDefinitionEnvoy) || IsTypeDefinitionValid(targetTypeDefinitionEnvoy.ReferenceDefinition as TypeDefinition))
                    {
                        yield return CreateLiteralOrPlaceholderMergeScriptData(targetTypeDefinitionEnvoy);
                    }

                    // The same rule applies to the panel entry, using the control validity check.
                    // A loaded definition can therefore yield the literal, the control, both, or
                    // neither.
                    if (!IsEnvoyLoaded(targetTypeDefinitionEnvoy) || IsControlDefinitionValid(targetTypeDefinitionEnvoy.ReferenceDefinition as TypeDefinition))
                    {
                        yield return CreateControlOrPlaceholderMergeScriptData(targetTypeDefinitionEnvoy);
                    }
                }
            }
        }

        /// <summary>
        /// Private table that lists the strings for diagram type clipboard data e.g. Literal and constant
        /// </summary>
        private static IEnumerable<string> DiagramTypeStrings
        {
            // Membership in this table both routes a filter to the local branch and selects the
            // diagram path over the panel path.
            get
            {
                yield return TypeDefinitionMergeScriptDataService.LiteralTypeString;
                yield return TypeDefinitionMergeScriptDataService.TerminalTypeString;
            }
        }

        /// <summary>
        /// Private table that lists the strings for control type clipboard data
        /// </summary>
        private static IEnumerable<string> PanelTypeStrings
        {
            get
            {
                yield return TypeDefinitionMergeScriptDataService.ControlTypeString;
            }
        }

        /// <summary>
        /// Service method to iterate, filter, and return the list of merge scripts
        /// </summary>
        /// <param name="filter">The filter to determine which merge scripts we should return back</param>
        /// <returns>A list of strings that has all of the merge script after applying the filter</returns>
        public override async Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter)
        {
            IEnumerable<MergeScriptData> mergeScripts = Enumerable.Empty<MergeScriptData>();
            // Only the three formats from the two tables take this branch. For example, a filter
            // with TerminalTypeString produces a data accessor script here, while any other format
            // falls through to the helper in the else branch.
            if (DiagramTypeStrings.Concat(PanelTypeStrings).Contains(filter.ClipboardDataFormat))
            {
                // Dragging a definition from ControlLibrary.
                // The merge script can not easily be created because the definition control may not be defined in this document.
                // We must load the definition here.
                var gTypeEnvoy = this.GetNonNullTargetTypeDefinitionEnvoy();

                // The disposable returned by LoadAsync scopes the loaded state while the
                // definition is read and checked.
                using (await gTypeEnvoy?.LoadAsync())
                {
                    // If the reference definition is not a TypeDefinition, mergeScripts stays
                    // empty.
                    if (gTypeEnvoy?.ReferenceDefinition is TypeDefinition typeDefinition)
                    {
                        MergeScriptData mergeScriptData = null;
                        // Diagram formats require a type that is neither invalid-recursive nor
                        // void, and the panel format requires a valid default control. Otherwise
                        // mergeScriptData stays null and the result is empty.
                        if (DiagramTypeStrings.Contains(filter.ClipboardDataFormat) && !typeDefinition.IsInvalidRecursiveTypeOrVoidType())
                        {
                            // The table holds exactly the two strings tested below, so one of the
                            // branches assigns createScript whenever this block runs.
                            Func<string> createScript = null;
                            if (filter.ClipboardDataFormat.Equals(TypeDefinitionMergeScriptDataService.LiteralTypeString))
                            {
                                // The delegate runs only when the consumer asks MergeScriptData
                                // for its script, and it captures the filter's ProhibitCookies
                                // value.
                                createScript = () => this.CreateLiteralMergeScript(typeDefinition, filter.ProhibitCookies);
                            }
                            else if (filter.ClipboardDataFormat.Equals(TypeDefinitionMergeScriptDataService.TerminalTypeString))
                            {
                                // The terminal format builds a data accessor instead of a literal,
                                // yet it is packaged with the same diagram clipboard format.
                                createScript = () => this.CreateDataAccessorMergeScript(typeDefinition, filter.ProhibitCookies);
                            }

                            // Both diagram choices are tagged with the VI diagram format and
                            // "Diagram", whichever format was requested.
                            mergeScriptData = new MergeScriptData(createScript, VIDiagramControl.ClipboardDataFormat, "Diagram");
                        }
                        else if (PanelTypeStrings.Contains(filter.ClipboardDataFormat) && typeDefinition.IsDefaultControlValid())
                        {
                            mergeScriptData = new MergeScriptData(() => this.CreateControlMergeScript(typeDefinition, filter.ProhibitCookies), VIPanelControl.ClipboardDataFormat, "Panel");
                        }

                        // The single result is wrapped as a one-item sequence; with no match the
                        // result is empty.
                        mergeScripts = mergeScriptData?.ToEnumerable() ?? Enumerable.Empty<MergeScriptData>();
                    }
                }
            }
            else
            {
                // We can have the base implementation handle the rest.
                var filteredMergeScript = await ProvideMergeScriptDataHelpers.GetFilteredMergeScriptsAsync(MergeScriptData, filter);
                mergeScripts = filteredMergeScript;
            }

            return mergeScripts;
        }

        #region Literal/Placeholder Method
        private MergeScriptData CreateLiteralOrPlaceholderMergeScriptData(Envoy gTypeEnvoy)
        {
            // Building the script is deferred to the delegate, so the envoy's load state is
            // examined only when the script is requested.
            return new MergeScriptData(() => this.CreateLiteralInstanceOrPlaceholderMergeScript(gTypeEnvoy), VIDiagramControl.ClipboardDataFormat, "Diagram");
        }

        private string CreateLiteralInstanceOrPlaceholderMergeScript(Envoy gTypeEnvoy)
        {
            // The base helper receives the envoy plus both builders, one taking a TypeDefinition
            // and one taking the envoy for the placeholder case.
            return CreateInstanceOrPlaceholderMergeScript(gTypeEnvoy, this.CreateLiteralMergeScript, this.CreateLiteralPlaceholderMergeScript);
        }

        private string CreateLiteralMergeScript(TypeDefinition typeDefinition, bool prohibitCookies)
        {
            if (IsTypeDefinitionValid(typeDefinition))
            {
                // Only the Script text of the placement result is returned. An invalid definition
                // yields an empty string rather than null.
                return TypeDefinitionHelpers.GetTypeDefinitionLiteralMergeScriptForPlacement(this.Host, typeDefinition, true).Script;
            }
            else
            {
                return string.Empty;
            }
        }

        private string CreateLiteralPlaceholderMergeScript(Envoy gTypeEnvoy)
        {
            // Each call creates a new placeholder literal with ElementCreateInfo.ForNew and wraps
            // it for the unloaded document.
            return DragDropPlacementHelpers.CreatePlaceholderMergeScriptForUnloadedDocument<TypeDefinitionPlaceholderLiteral>(
                this.Host, VIDiagramControl.ClipboardDataFormat, "Diagram", gTypeEnvoy, () => TypeDefinitionPlaceholderLiteral.Create(ElementCreateInfo.ForNew));
        }
        #endregion

        #region Control/Placeholder Method
        private MergeScriptData CreateControlOrPlaceholderMergeScriptData(Envoy gTypeEnvoy)
        {
            return new MergeScriptData(() => this.CreateControlInstanceOrPlaceholderMergeScript(gTypeEnvoy), VIPanelControl.ClipboardDataFormat, "Panel");
        }

        private string CreateControlInstanceOrPlaceholderMergeScript(Envoy gTypeEnvoy)
        {
            return CreateInstanceOrPlaceholderMergeScript(gTypeEnvoy, this.CreateControlMergeScript, this.CreateControlPlaceholderMergeScript);
        }

        private string CreateControlMergeScript(TypeDefinition typeDefinition, bool prohibitCookies)
        {
            if (IsControlDefinitionValid(typeDefinition))
            {
                // The control is produced by merging the default control into a scratch VI's front
                // panel.
                return this.GenerateFrontPanelMergeScript(typeDefinition, prohibitCookies);
            }
            else
            {
                return string.Empty;
            }
        }

        private string CreateControlPlaceholderMergeScript(Envoy gTypeEnvoy)
        {
            // This mirrors the literal placeholder, with a placeholder control targeting the panel
            // format.
            return DragDropPlacementHelpers.CreatePlaceholderMergeScriptForUnloadedDocument<TypeDefinitionPlaceholderControl>(
                this.Host, VIPanelControl.ClipboardDataFormat, "Panel", gTypeEnvoy, () => TypeDefinitionPlaceholderControl.Create(ElementCreateInfo.ForNew));
        }
        #endregion

        private string CreateDataAccessorMergeScript(TypeDefinition typeDefinition, bool prohibitCookies)
        {
            // This check uses control validity rather than type validity, because the accessor is
            // attached to the data item produced by merging the default control.
            if (IsControlDefinitionValid(typeDefinition))
            {
                return this.GenerateDataAccessorMergeScript(typeDefinition, prohibitCookies);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Private helper method to generate a front panel control merge script.
        /// </summary>
        private string GenerateFrontPanelMergeScript(TypeDefinition typeDefinition, bool prohibitCookies)
        {
            // The scratch VI receives the merged control, so the target document is not touched.
            var dummyVI = CreateDummyVI();
            // Identifiers created during the merge are drawn from a scratch dictionary for the
            // duration of this block.
            using (NullRecruiter.Current.SwitchToScratchIdentifierDictionary())
            {
                // The first UIModel among the primary elements added is taken. If there is none,
                // null is passed on.
                var uiModel = this.MergeDefaultControl(dummyVI.FrontPanel, typeDefinition).PrimaryElementsAdded.OfType<UIModel>().FirstOrDefault();
                return this.GetMergeScriptForElement(uiModel, prohibitCookies);
            }
        }

        private string GenerateDataAccessorMergeScript(TypeDefinition typeDefinition, bool prohibitCookies)
        {
            var dummyVI = CreateDummyVI();

            using (NullRecruiter.Current.SwitchToScratchIdentifierDictionary())
            {
                // The data item is searched for among all elements added, not only the primary
                // ones. The verifier rejects a missing item before the transaction below begins.
                var dataItem = this.MergeDefaultControl(dummyVI.FrontPanel, typeDefinition).ElementsAdded.OfType<DataItem>().FirstOrDefault();
                Verifier.VerifyValueIsNotNull(dataItem, "dataItem");

                DataAccessor adaptiveDataAccessor = null;
                // The accessor is added and renamed inside one committed transaction on the
                // scratch VI.
                using (var merge = dummyVI.TransactionManager.BeginTransaction("Create data accessor", TransactionPurpose.Implicit))
                {
                    adaptiveDataAccessor = dataItem.AddDefaultDataAccessor();
                    // The name is the last path segment of the definition's envoy name without its
                    // extension; a segment Settings.td gives Settings.
                    adaptiveDataAccessor.DataItemName = typeDefinition.ReferencingEnvoy.Name.Last.GetFileNameWithoutExtension();
                    merge.Commit();
                }

                return this.GetMergeScriptForElement(adaptiveDataAccessor, prohibitCookies);
            }
        }

        private VirtualInstrument CreateDummyVI()
        {
            using (NullRecruiter.Current.SwitchToScratchIdentifierDictionary())
            {
                // The scratch source file gives the VI an owning file whose transaction manager
                // records the addition.
                var dummySourceFile = SourceFile.CreateScratchSourceFile(this.Host);

                var dummyVI = VirtualInstrument.Create(new ElementCreateInfo(this.Host));
                // The VI is attached through a committed transaction and then returned, still
                // attached, after the scratch dictionary scope ends.
                using (var merge = dummySourceFile.TransactionManager.BeginTransaction("Add VI definition to SourceFile", TransactionPurpose.Implicit))
                {
                    dummySourceFile.AddDefinition(dummyVI);
                    merge.Commit();
                }
                return dummyVI;
            }
        }
    }
}
