/*
 * Compiles a web application component into deployable output: first a set of file builders, then
 * a built package that records where each top-level VI's page lives. CreateFileBuilders yields the
 * static resource copies first. It then yields an HTML page and a VIA text file for each top-level
 * VI, placed in that VI's folder, followed by version.json and an optional favicon. After the
 * per-VI loop it flags every web VI member that was neither a top-level VI nor a dependency of
 * one. CreateExecutionBuiltPackage later reads the HTML builders back to map each top-level VI
 * name to an escaped relative URL. The nested member builder behavior compiles members as
 * top-level items and supplies no debug source or metadata.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.VI.WebServer;
using NationalInstruments.VireoTarget;
using NationalInstruments.SourceModel;
using NationalInstruments.HtmlVI.Server;
using NationalInstruments.FeatureToggles;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.VireoTarget.Compiler;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using NationalInstruments.WebServer;
using NationalInstruments.PanelCommon.SourceModel;
using HtmlGenerationHelpers = NationalInstruments.HtmlVI.SourceModel.HtmlGenerationHelpers;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// Web application compilation handler.
    /// </summary>
    public class WebApplicationCompileHandler : ComponentCompileHandler
    {
        /// <summary>
        /// Category attached to the error messages that CheckForUnbuiltWebVIs sets on web VI
        /// members that were not built.
        /// </summary>
        private const string TransformCategory = "WebApplicationCompileHandler";

        /// <summary>
        /// <see cref="WebApplicationCompileHandler"/> constructor.
        /// </summary>
        /// <param name="parent">The parent compiler.</param>
        /// <param name="scheduledActivityManager">Scheduled activity manager.</param>
        /// <param name="host">IHost</param>
        /// <param name="owningComponentInformationRetriever">Component information retriever.</param>
        public WebApplicationCompileHandler(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager, ICompositionHost host, OwningComponentInformationRetriever owningComponentInformationRetriever)
            : base(parent, scheduledActivityManager, host, owningComponentInformationRetriever)
        {
        }

        /// <inheritdoc />
        public override bool CanHandleThis(DfirRootRuntimeType runtimeType)
        {
            // This handler takes only roots of the web application runtime type and declines every
            // other runtime type.
            return runtimeType == WebApplicationComponentMocPluginPlugin.WebApplicationRuntimeType;
        }

        #region Static Resources

        /// <summary>
        /// Builds copy operations for the deployed-run resource list. A relative path such as
        /// lib/a.js is read from the static resource directory and written as
        /// ni-webvi-resource-v0/lib/a.js, so the output mirrors the source layout under one folder.
        /// </summary>
        private IEnumerable<FileBuilder> CreateStaticResourceFileBuilders()
        {
            var fileBuilders = new List<FileBuilder>();

            // add all the static resources for webvis which we codify in HtmlVIHtmlResources
            // in reality, this only finds js resources as we do not emit the extra cs, css, or svg resources which are needed for hybrid development
            foreach (string sourceRelativePath in HtmlVIHtmlResources.Instance.ForConfiguration(NationalInstruments.VI.SourceModel.HtmlFrontPanelLocation.DeployedRun))
            {
                string sourceFilePath = LongPath.Combine(VIWebServerUrlHelpers.StaticResourceDirectory, sourceRelativePath);
                string outputRelativePath = LongPath.Combine("ni-webvi-resource-v0", sourceRelativePath);

                // Listed resources that do not exist on disk are skipped without any message.
                if (LongPathFile.Exists(sourceFilePath))
                {
                    fileBuilders.Add(new FileCopyFileBuilder(sourceFilePath, outputRelativePath));
                }
            }

            return fileBuilders;
        }
        #endregion

        /// <inheritdoc/>
        protected override IEnumerable<FileBuilder> CreateFileBuilders(DfirRoot targetDfir, ComponentBuildResult componentBuildResult)
        {
            // Because this method is an iterator, none of its work runs until the caller
            // enumerates that far, and that includes the unbuilt-VI check further down.
            foreach (var fileBuilder in CreateStaticResourceFileBuilders())
            {
                yield return fileBuilder;
            }

            // We keep track of built vi names so that WebVIs which were not built can be reported.
            var builtVINames = new HashSet<CompilableDefinitionName>();

            // Both casts throw if the build spec's compiler or the component root is of another
            // type.
            var targetCompiler = (TargetCompiler)targetDfir.BuildSpec.TargetCompiler;
            var appRoot = (WebApplicationRoot)targetDfir.GetComponentRoot();
            foreach (var topLevelVINode in appRoot.EnumerateTopLevelMembers())
            {
                // VIA file goes in the same directory as the html file, which is the directory corresponding to the VI path
                var topLevelVIName = topLevelVINode.Name;
                QualifiedName viQualifiedName = VIWebServerUrlHelpers.GetVIRelativeQualifiedName(topLevelVIName, targetDfir);
                // The HTML page and the VIA file both go into this folder, so the two files for
                // one VI sit side by side.
                string viFileRelativeFolder = VIWebServerUrlHelpers.RelativePathFromQualifiedName(viQualifiedName, true);

                // The compile information must already hold an entry for every top-level VI, and
                // that entry's package must be a VireoBuiltPackage or the cast throws.
                var viBuiltPackage = (VireoBuiltPackage)componentBuildResult.CompileInformation[topLevelVIName].BuiltPackage;

                var htmlFileName = WebApplicationIRBuilder.GetTopLevelHtmlFileName(topLevelVINode);

                var frontPanel = viBuiltPackage.DeployedFrontPanel;
                // With the toggle off, the deployed front panel is emitted unchanged. With it on,
                // the dependency script text is merged in, either live or commented out depending
                // on the VI's own injection setting.
                if (HtmlVIFeatureToggles.IsAutoInjectDependenciesEnabled)
                {
                    var appName = targetDfir.Name;
                    var runContext = new HtmlVIRunContext(topLevelVIName.SourceName, appName.SourceName, appRoot.RootNamespaceName, true);
                    string scriptToInject = viBuiltPackage.GenerateScriptDependenciesText(runContext);

                    if (WebApplicationIRBuilder.IsInjectJSLibraryDependenciesEnabled(topLevelVINode))
                    {
                        frontPanel = HtmlGenerationHelpers.CombineScriptsIntoHtml(viBuiltPackage.DeployedFrontPanel, scriptToInject);
                    }
                    else
                    {
                        frontPanel = HtmlGenerationHelpers.CombineCommentedOutScriptsIntoHtml(viBuiltPackage.DeployedFrontPanel, scriptToInject);
                    }
                }

                // The definition name passed here is what
                // GetHtmlFileRelativePathsByTopLevelQualifiedName later reads back as the key for
                // this page's URL.
                yield return new HtmlFileBuilder(frontPanel, LongPath.Combine(viFileRelativeFolder, htmlFileName), ExtendedQualifiedName.CreateDefinitionName(topLevelVIName.SourceName, topLevelVIName.OwningComponentRuntimeName));

                // The VIA text holds the top VI's code stitched together with the code of its
                // whole hierarchy below it, so each page gets a single VIA file.
                var viaFileContents = GetViaCodeOfHierarchy((VireoBuiltPackage)viBuiltPackage, componentBuildResult);
                var viaFileName = ViaFileNameGenerator.GetViaFileName(topLevelVIName.SourceName.Last);
                yield return new TextFileBuilder(viaFileContents, LongPath.Combine(viFileRelativeFolder, viaFileName));

                builtVINames.Add(topLevelVIName);
                // Dependencies are gathered transitively. Names that repeat across VIs or paths
                // collapse in the hash set.
                builtVINames.AddRange(GetDependencyNames(viBuiltPackage, targetCompiler));
            }

            // This check must run after the loop, once every top-level VI and all of its
            // dependencies have been recorded.
            CheckForUnbuiltWebVIs(appRoot, builtVINames);
            
            var jsonVersion = WebApplicationFileVersionInformation.GetAsJson(appRoot.FileVersionInformation);
            yield return new TextFileBuilder(jsonVersion, LongPath.Combine(string.Empty, "version.json"));

            // add favicon if we have one
            string iconFileFullPath = LongPath.Combine(appRoot.ComponentSourceDirectory, appRoot.IconFileRelativePath);
            // The favicon is optional; when the icon path does not exist, nothing is emitted for
            // it.
            if (LongPathFile.Exists(iconFileFullPath))
            {
                string iconTargetRelativeDirectory = LongPath.Combine("ni-webvi-resource-v0", "favicon.ico");
                yield return new FileCopyFileBuilder(iconFileFullPath, iconTargetRelativeDirectory);
            }
        }

        /// <summary>
        /// Collects the bottom-up hierarchy of packages beneath the top VI and resolves each
        /// identity through its compile specification name in componentBuildResult.
        /// </summary>
        private string GetViaCodeOfHierarchy(VireoBuiltPackage topBuiltPackage, ComponentBuildResult componentBuildResult)
        {
            var getBuiltPackage = new GetBuiltPackage((builtPackageIdentity) =>
            {
                // This cast throws if an identity in the hierarchy is not a CompileSpecification.
                var name = ((CompileSpecification)builtPackageIdentity).Name;
                return componentBuildResult.CompileInformation[name].BuiltPackage;
            });

            var hierarchyBuild = ComputeHierarchyHelper.CalculateHierarchyBottomUp(topBuiltPackage, getBuiltPackage);
            // The top package is removed from the list because the stitcher receives it separately
            // as its first argument.
            hierarchyBuild.Remove(topBuiltPackage);

            return ViaCodeHierarchyStitcher.StitchViaCode(topBuiltPackage, hierarchyBuild);
        }

        private void CheckForUnbuiltWebVIs(WebApplicationRoot appRoot, HashSet<CompilableDefinitionName> builtVINames)
        {
            // Web VIs are recognized by this exact model definition type string, matched on
            // component members anywhere under the app root.
            var webVIComponentMembers = appRoot.EnumerateDescendants().OfType<ComponentMember>().Where(obj => obj.OverridingModelDefinitionType == "NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument");
            foreach (var member in webVIComponentMembers)
            {
                // A web VI reached neither as a top-level VI nor as a dependency gets an
                // error-level message. Members that were built are left untouched.
                if (!builtVINames.Contains(member.Name))
                {
                    member.SetDfirMessage(new DfirMessage(MessageSeverity.Error, TransformCategory, VireoTargetErrorMessage.WebVIIsNotTopLevelOrSubVI));
                }
            }
        }

        /// <summary>
        /// Walks dependencies depth first through the target compiler and returns a name once for
        /// every path that reaches it, so a shared subVI can appear several times.
        /// </summary>
        private IEnumerable<CompilableDefinitionName> GetDependencyNames(IBuiltPackage builtPackage, TargetCompiler targetCompiler)
        {
            var dependencies = new List<CompilableDefinitionName>();
            foreach (CompileSpecification dependency in builtPackage.GetDependencies())
            {
                dependencies.Add(dependency.Name);

                // Each dependency's own package is fetched and walked recursively, so its
                // dependencies are collected too.
                var dependencyBuiltPackage = targetCompiler.GetBuiltPackage(dependency);
                dependencies.AddRange(GetDependencyNames(dependencyBuiltPackage, targetCompiler));
            }

            return dependencies;
        }

        /// <inheritdoc />
        protected override IBuiltPackage CreateExecutionBuiltPackage(CompileSpecification specAndQName, string absoluteDirectoryForComponent, IEnumerable<FileBuilder> builders, ComponentBuildResult componentBuildResult, CompileMetadata metadata)
        {
            // Receives the builders produced by CreateFileBuilders; only the HTML builders matter
            // here.
            var htmlPathByTopLevelVIName = GetHtmlFileRelativePathsByTopLevelQualifiedName(builders);
            
            // The package records the target name, every dependency of the component build and the
            // page URL of each top-level VI.
            return new WebApplicationComponentBuiltPackage(specAndQName, Compiler.TargetName, componentBuildResult.AllDependencies, htmlPathByTopLevelVIName);
        }

        private Dictionary<QualifiedName, string> GetHtmlFileRelativePathsByTopLevelQualifiedName(IEnumerable<FileBuilder> builders)
        {
            var pathsByName = new Dictionary<QualifiedName, string>();

            // Builders of other types are ignored. If two HTML builders share a top-level name,
            // the URL from the later one wins.
            foreach (var htmlBuilder in builders.OfType<HtmlFileBuilder>())
            {
                pathsByName[htmlBuilder.TopLevelVIName.Name] = ConvertOutputRelativeFilePathToRelativeUrl(htmlBuilder.OutputRelativeFilePath);
            }

            return pathsByName;
        }

        /// <summary>
        /// Turns a relative file path into a URL path by splitting it on the directory separator,
        /// percent-escaping each segment and joining the parts with slashes. For example, Folder A,
        /// separator, Main Page.html becomes Folder%20A/Main%20Page.html.
        /// </summary>
        private string ConvertOutputRelativeFilePathToRelativeUrl(string outputRelativeFilePath)
        {
            return string.Join("/", outputRelativeFilePath
                                        .Split(LongPath.DirectorySeparatorChar)
                                        .Select(segment => Uri.EscapeDataString(segment))
                                        .ToArray());
        }

        /// <inheritdoc/>
        protected override IMemberBuilderBehavior CreateMemberBuilderBehavior()
        {
            return new WebApplicationMemberBuilderBehavior(Compiler);
        }

        internal class WebApplicationMemberBuilderBehavior : IMemberBuilderBehavior
        {
            public WebApplicationMemberBuilderBehavior(DelegatingTargetCompiler compiler)
            {
                Compiler = compiler;
            }

            private DelegatingTargetCompiler Compiler { get; }

            public Task<CompileInformation> GetCompileInformationAsync(CompileSpecification itemSpecAndQName, CompileCancellationToken cancellationToken, ProgressToken progressToken)
            {
                // Every member goes through the same top-level compile path that produced the
                // packages read in CreateFileBuilders.
                return Compiler.CompileAsTopLevelAsync(itemSpecAndQName, cancellationToken, progressToken);
            }

            // A web application runs in the browser, where no debugger attaches: its members have no debug source.
            public Task<DebugSource> GetDebugSourceAsync(CompileSpecification itemCompileSpecification, CompileCancellationToken cancellationToken)
            {
                return Task.FromResult<DebugSource>(null);
            }

            // A web application exports no functions, so its members carry no context help metadata.
            public Task<CompileMetadata> GetMemberMetadataAsync(CompileSpecification itemCompileSpecification, bool isMemberExported, CompileCancellationToken cancellationToken)
            {
                return Task.FromResult<CompileMetadata>(null);
            }
        }
    }

    /// <summary>
    /// Creates a new handler on each call, wiring in the envoy's composition host and a component
    /// information retriever scoped to the envoy's parent scope.
    /// </summary>
    internal sealed class WebApplicationCompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
    {
        /// <inheritdoc/>
        public TargetCompileHandler Create(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
        {
            return new WebApplicationCompileHandler(parent, scheduledActivityManager, this.Host, new OwningComponentInformationRetriever(AssociatedEnvoy.ParentScope));
        }
    }
}
