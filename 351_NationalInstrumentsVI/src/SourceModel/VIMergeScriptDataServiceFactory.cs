using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using JetBrains.Annotations;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Compiler;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Exports a service factory for merge script data services for VIs
    /// </summary>
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [ExportEnvoyServiceFactory(
        typeof(IProvideMergeScriptData))]
    internal class VIMergeScriptDataServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            return new VIMergeScriptDataService();
        }

        /// <summary>
        /// The definitive implementation of our service
        /// </summary>
        private class VIMergeScriptDataService : VIMergeScriptDataServiceCore
        {
            /// <inheritdoc/>
            protected override string GetMergeText([NotNull] Envoy preferredEnvoy)
            {
                // The script is one method call targeting the VI, then its terminal names as data,
                // then an icon table if the cache holds an icon model.
                var builder = new MergeScriptBuilder(Host);
                var methodSignatureCache = preferredEnvoy.GetFunctionDefinitionSignatureCache();

                // The method call has to exist first, because the terminal names and the icon
                // table are both keyed to it.
                var methodCall = AddMethodCallToBuilder(builder, methodSignatureCache);
                AddMethodCallTerminalNamesToBuilder(builder, methodCall, methodSignatureCache);

                AddIconToBuilder(builder, methodCall, methodSignatureCache);

                return builder.ToString();
            }

            /// <inheritdoc/>
            public override Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter)
            {
                // When inline diagram contents are in use and the filter asks for the source
                // contents, this service returns nothing and the inline contents service answers
                // instead.
                if (FeatureToggles.PlatformFrameworkFeatureToggles.IsPaletteItemPlaceDiagramContentsEnabled)
                {
                    if (GetFilterOptions(filter)?.PlaceMergeSourceContents ?? false)
                    {
                        return Task.FromResult(Enumerable.Empty<MergeScriptData>());
                    }
                }
                return base.GetFilteredMergeScriptsAsync(filter);
            }

            /// <summary>
            /// Adds the method call to the builder.  Also return it so other items can use it.
            /// </summary>
            private NationalInstruments.SourceModel.MethodCall AddMethodCallToBuilder(
                MergeScriptBuilder builder,
                FunctionDefinitionSignatureCache signatureCache)
            {
                var methodCall = CreateMethodCall(signatureCache);
                builder.AddElement(new MergeElementInfo(methodCall));
                return methodCall;
            }

            private NationalInstruments.SourceModel.MethodCall CreateMethodCall(FunctionSignatureCache signatureCache)
            {
                // The element is created with only the host in its creation info; its target and
                // size are filled in afterwards.
                var methodCall = MocCommonMethodCall.Create(new ElementCreateInfo(Host));

                // The target is a dependency name relative to the owning envoy, which is what the
                // icon table is keyed on later.
                methodCall.Target = AssociatedEnvoy.MakeRelativeDependencyName();

                // If we have cached signature data, resize the method call to visually match that cached data, and create
                // NodeTerminals to mirror the cached parameter info.
                if (signatureCache != null)
                {
                    // Only the size is taken from the cache; the current Left and Top are kept.
                    methodCall.Bounds = new SMRect(methodCall.Left, methodCall.Top, signatureCache.Width, signatureCache.Height);
                }
                // With no cache, or no cached parameters, the method call ends up with no
                // terminals.
                CreateTerminals(methodCall, signatureCache);

                return methodCall;
            }

            /// <summary>
            /// Creates the terminals on the method call, using the parameter cache info for name and layout data
            /// </summary>
            private void CreateTerminals(NationalInstruments.SourceModel.MethodCall methodCall, FunctionSignatureCache signatureCache)
            {
                var parameterCache = signatureCache?.CachedParameters;

                if (parameterCache == null)
                {
                    return;
                }
                foreach (var parameter in parameterCache)
                {
                    var direction = parameter.CallDirection.ParameterCallDirectionToDirection();
                    var dataType = parameter.DataType;
                    // Terminals are named by side index rather than by parameter name, so
                    // GetMergeDataKey can map back to them with the same index string.
                    var name = parameter.SideIndex.SideIndexIdentifier;
                    var hotspot = parameter.Hotspot;
                    var terminal = new NodeTerminal(direction, dataType, name, hotspot);
                    methodCall.AddTerminal(terminal);
                }
            }

            /// <summary>
            /// Adds all the terminals of the method call to the merge script
            /// </summary>
            private void AddMethodCallTerminalNamesToBuilder(
                MergeScriptBuilder builder,
                NationalInstruments.SourceModel.MethodCall methodCall,
                FunctionSignatureCache signatureCache)
            {
                var parameterCache = signatureCache?.CachedParameters;

                if (parameterCache == null)
                {
                    return;
                }
                foreach (var parameter in parameterCache)
                {
                    // The key comes from the side index, matching the terminal name set in
                    // CreateTerminals, so the localizable name attaches to that terminal.
                    var terminalKey = GetMergeDataKey(parameter);
                    var terminalName = parameter.Name;
                    builder.AddData(terminalKey, terminalName);
                }
            }

            /// <summary>
            /// Builds the merge data key based on the DataTypes from the signature cache
            /// </summary>
            private string GetMergeDataKey(FunctionParameterCacheInfo parameter)
            {
                return ProvideMergeScriptDataHelpers.GetLocalizableTerminalNameMergeDataKey(parameter.SideIndex.SideIndexIdentifier);
            }

            /// <summary>
            /// Adds the icon to the builder.  If we try to add an icon when the cache's icon model is null, that means there's an icon model
            /// defined by the bitmap file, so we shouldn't save an icon model.
            /// </summary>
            private void AddIconToBuilder(
                MergeScriptBuilder builder,
                NationalInstruments.SourceModel.MethodCall methodCall,
                FunctionSignatureCache signatureCache)
            {
                // A null icon model means the icon comes from a bitmap file, so no icon table
                // entry is written.
                if (signatureCache?.IconModel != null)
                {
                    ElementGenerationOptions generationOptions = new ElementGenerationOptions(GenerationReason.OverloadResolution);
                    var iconTable = IconTable.GetIconTableToGenerate(methodCall, generationOptions);

                    // No icon table may be produced for this method call, in which case the icon
                    // is left out.
                    if (iconTable != null)
                    {
                        iconTable.AddIcon(methodCall.Target, signatureCache.IconModel);

                        // add the icon table itself
                        builder.AddElement(new MergeElementInfo(iconTable));
                    }
                }
            }
        }
    }
}
