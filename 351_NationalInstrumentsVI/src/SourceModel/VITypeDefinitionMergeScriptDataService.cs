/*
 * Supplies the merge scripts that place a TypeDefinition or UdrClass model onto a VI diagram,
 * either as a literal or as a data accessor. The factory creates the service for envoys bound to
 * those model types. MergeScriptData yields a literal-or-placeholder entry and then the base
 * entries. GetFilteredMergeScriptsAsync loads the envoy and picks a literal or an accessor builder
 * by the requested clipboard format. Each script is built only when its delegate runs, and an
 * invalid definition produces the error merge script instead.
 */
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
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
    /// Factory for <see cref="VITypeDefinitionMergeScriptDataService"/>
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProvideMergeScriptData))]
    [BindsToModelDefinitionType("NationalInstruments.MocCommon.Modeling.TypeDefinition")]
    [BindsToModelDefinitionType("NationalInstruments.VI.SourceModel.UdrClass")]
    public class VITypeDefinitionMergeScriptDataServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new VITypeDefinitionMergeScriptDataService();
        }
    }

    /// <summary>
    /// <see cref="IProvideMergeScriptData"/> service for <see cref="TypeDefinition"/>.
    /// </summary>
    public class VITypeDefinitionMergeScriptDataService : TypeDefinitionMergeScriptDataService
    {
        /// <summary>
        /// Gets Merge Script Data
        /// </summary>
        public override IEnumerable<MergeScriptData> MergeScriptData
        {
            get
            {
                var envoy = GetNonNullTargetEnvoy();
                // A null envoy yields an empty sequence, and the base entries are skipped too.
                if (envoy != null)
                {
                    // The VI literal entry comes before every base entry, and its script is not
                    // generated until the delegate is invoked.
                    yield return CreateLiteralOrPlaceholderMergeScriptData(envoy);

                    foreach (var mergeScriptData in base.MergeScriptData)
                    {
                        yield return mergeScriptData;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the filtered merge script data asynchronously based on the specified filter.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns>Filtered merge script data.</returns>
        public override async Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter)
        {
            // Only the Constant and Terminal formats are handled here. Any other format is passed
            // to the base implementation unchanged.
            if (!DiagramTypeStrings.Contains(filter.ClipboardDataFormat))
            {
                return await base.GetFilteredMergeScriptsAsync(filter);
            }

            var mergeScripts = Enumerable.Empty<MergeScriptData>();
            var envoy = GetNonNullTargetEnvoy();
            // A using statement accepts null, so a missing envoy skips loading and disposal. The
            // loaded source is disposed when this method returns, before any returned delegate
            // runs.
            using (var source = envoy != null ? await envoy.LoadAsync() : null)
            {
                // If the envoy is missing or its reference definition is not a TypeDefinition, the
                // result stays an empty sequence.
                if (envoy?.ReferenceDefinition is TypeDefinition typeDefinition)
                {
                    // The DiagramTypeStrings check above guarantees that the format is Constant or
                    // Terminal, so one of the two branches assigns this builder.
                    Func<string> createMergeScriptHelper = null;
                    if (filter.ClipboardDataFormat.Equals(TypeDefinitionMergeScriptUniqueIds.Constant))
                    {
                        // filter.ProhibitCookies is captured here and read later, when the script
                        // is generated.
                        createMergeScriptHelper = () => CreateLiteralMergeScript(typeDefinition, filter.ProhibitCookies);
                    }
                    else if (filter.ClipboardDataFormat.Equals(TypeDefinitionMergeScriptUniqueIds.Terminal))
                    {
                        createMergeScriptHelper = () => CreateDataAccessorMergeScript(typeDefinition, filter.ProhibitCookies);
                    }
                    // Both formats produce data tagged with the VI diagram clipboard format and
                    // the "Diagram" target.
                    var mergeScriptData = new MergeScriptData(createMergeScriptHelper, VIDiagramControl.ClipboardDataFormat, "Diagram");
                    mergeScripts = mergeScriptData.ToEnumerable();
                }
            }

            return mergeScripts;
        }

        private MergeScriptData CreateLiteralOrPlaceholderMergeScriptData(Envoy gtypeEnvoy)
        {
            return new MergeScriptData(() => CreateLiteralInstanceOrPlaceholderMergeScript(gtypeEnvoy),
                VIDiagramControl.ClipboardDataFormat, "Diagram");
        }

        private string CreateLiteralInstanceOrPlaceholderMergeScript(Envoy gtypeEnvoy)
        {
            // A TypeDefinition reference gets a real literal with cookies prohibited. Any other
            // reference definition falls back to a placeholder script.
            if (gtypeEnvoy.ReferenceDefinition is TypeDefinition typeDefinition)
            {
                return CreateLiteralMergeScript(typeDefinition, prohibitCookies: true);
            }
            return CreateLiteralPlaceholderMergeScript(gtypeEnvoy);
        }

        private string CreateLiteralMergeScript(TypeDefinition typeDefinition, bool prohibitCookies)
        {
            // A null definition and an invalid recursive or void type both produce the error merge
            // script rather than a literal.
            if (IsTypeDefinitionValid(typeDefinition))
            {
                return TypeDefinitionHelpers.GetTypeDefinitionLiteralMergeScriptForPlacement(Host, typeDefinition, prohibitCookies).Script;
            }
            else
            {
                return GenerateErrorMergeScriptForInvalidVisualDefinition();
            }
        }

        private string CreateLiteralPlaceholderMergeScript(Envoy gtypeEnvoy)
        {
            return DragDropPlacementHelpers.CreatePlaceholderMergeScriptForUnloadedDocument(
                Host,
                VIDiagramControl.ClipboardDataFormat,
                "Diagram",
                gtypeEnvoy,
                () => TypeDefinitionPlaceholderLiteral.Create(ElementCreateInfo.ForNew));
        }

        /// <summary>
        /// Creates the merge script of the specified control definition
        /// </summary>
        /// <param name="visualDefinition">The visual definition to copy</param>
        /// <param name="prohibitCookies">Value indicating if cookies are prohibited</param>
        /// <returns>The merge script of the control definition</returns>
        protected override string CreateControlMergeScript(VisualDefinition visualDefinition, bool prohibitCookies)
        {
            // Invalid visual definitions return the error script instead of being merged by the
            // base class.
            if (visualDefinition.IsValid)
            {
                return base.CreateControlMergeScript(visualDefinition, prohibitCookies);
            }
            else
            {
                return GenerateErrorMergeScriptForInvalidVisualDefinition();
            }
        }

        private string CreateDataAccessorMergeScript(TypeDefinition typeDefinition, bool prohibitCookies)
        {
            // The default control is validated because it is the element merged to build the
            // accessor.
            if (typeDefinition.DefaultControl.IsValid)
            {
                return GenerateDataAccessorMergeScript(typeDefinition, prohibitCookies);
            }
            else
            {
                return GenerateErrorMergeScriptForInvalidVisualDefinition();
            }
        }

        private string GenerateDataAccessorMergeScript(TypeDefinition typeDefinition, bool prohibitCookies)
        {
            // The merge target is the front panel of a new scratch VI, so the merge and the
            // transaction below change no user document.
            var mergeTarget = CreateControlMergeTargetInDummyDefinition();
            // The scratch identifier dictionary stays active while the control is merged, the
            // accessor is created and the script is generated.
            using (var scratch = NullRecruiter.Current.SwitchToScratchIdentifierDictionary())
            {
                // The merge must add at least one DataItem, and the first one receives the
                // accessor. The verifier fails when none was added.
                var dataItem = base.MergeVisualDefinition(mergeTarget, typeDefinition.DefaultControl).ElementsAdded.OfType<DataItem>().FirstOrDefault();
                Verifier.VerifyValueIsNotNull(dataItem, nameof(dataItem));

                DataAccessor accessor = null;
                using (var transaction = mergeTarget.TransactionManager.BeginTransaction("Create data accessor", TransactionPurpose.TransientInternalReplace))
                {                    
                    accessor = dataItem.AddDefaultDataAccessor();                    
                    // The accessor is named after the last segment of the referencing envoy's name
                    // without its extension, so "Point.ctl" gives "Point".
                    accessor.DataItemName = StringUtilities.GetFileNameWithoutExtension(typeDefinition.ReferencingEnvoy.Name.Last);
                    // The commit happens before the merge script is generated from the accessor.
                    transaction.Commit();
                }

                // The script holds only the accessor element, not the DataItem it was added to.
                return CreateMergeScriptForElement(accessor, prohibitCookies);
            }
        }

        private static bool IsTypeDefinitionValid(TypeDefinition typeDefinition)
        {
            // The null check comes first, so the helper never receives null.
            return typeDefinition != null && !TypeDefinitionHelpers.IsInvalidRecursiveTypeOrVoidType(typeDefinition);
        }

        /// <summary>
        /// Creates the merge script of the specified control definition
        /// </summary>
        /// <returns>The element to which to merge into and whose scope of triggering definitions will be used</returns>
        protected override Element CreateControlMergeTargetInDummyDefinition()
        {
            using (NullRecruiter.Current.SwitchToScratchIdentifierDictionary())
            {
                // The scratch source file gives the new VI an owner with a transaction manager,
                // which is needed for later edits such as adding the accessor.
                var sourceFile = SourceFile.CreateScratchSourceFile(Host);
                var vi = VirtualInstrument.Create(new ElementCreateInfo(Host));
                using (var transaction = sourceFile.TransactionManager.BeginTransaction("Add VI definition to SourceFile", TransactionPurpose.TransientInternalReplace))
                {
                    sourceFile.AddDefinition(vi);
                    transaction.Commit();
                }
                // The front panel is returned as the merge target, and its VI supplies the scope
                // of triggering definitions.
                return vi.FrontPanel;
            }
        }

        /// <summary>
        /// Lists the clipboard formats that GetFilteredMergeScriptsAsync handles itself rather than
        /// passing to the base class.
        /// </summary>
        private static IEnumerable<string> DiagramTypeStrings
        {
            get
            {
                yield return TypeDefinitionMergeScriptUniqueIds.Constant;
                yield return TypeDefinitionMergeScriptUniqueIds.Terminal;
            }
        }
    }
}
