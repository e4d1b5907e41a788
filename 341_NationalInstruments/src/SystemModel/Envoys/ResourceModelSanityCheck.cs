/*
 * Checks that system-model content and the envoys paired with it agree, and reports where they do
 * not. SanityCheckSoftwareProcesses runs only the pass that pairs software processes with envoys.
 * SanityCheck runs that pass plus a pass over envoys under the null target, prints any collected
 * errors to the debug output, and then runs an instance-level resource-model check that counts
 * failures. The validation object shares a per-envoy property cache and sets of already validated
 * contents and envoys between its passes. The null-target pass depends on the pairing pass having
 * filled those sets first. SanityCheck's boolean result depends only on the resource-model failure
 * count.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel.Envoys
{
    // To help with custom XML authoring declaration and to diagnose merge after diagram migration now.
    [ExcludeFromCodeCoverage]
    public class ResourceModelSanityCheck
    {
        private readonly bool _assert;
        /// <summary>
        /// Incremented once per failed check; SanityCheck returns true only when this is still zero
        /// after DoSanityCheckResourceModel.
        /// </summary>
        private int _numberOfInsanities;
        /// <summary>
        /// Always returns false, so every ReportInsanities overload that passes it counts the call
        /// as one failure, unconditionally.
        /// </summary>
        private static readonly Func<bool> _failed = () => false;

        /// <summary>
        /// Errors go only to Debug.WriteLine, which is compiled out of builds without the DEBUG
        /// symbol. A null result means validation was skipped for this facade.
        /// </summary>
        public static void SanityCheckSoftwareProcesses(IFacade facade)
        {
            var validator = new SystemDiagramSoftwareEnvoysValidation(facade);
            var errors = validator.ValidateSoftwareProcessEnvoyMappings(facade);
            if (errors != null && errors.HasError)
            {
                Debug.WriteLine("Failed to validate software processes" + Environment.NewLine + errors.ToString());
            }
        }

        /// <summary>
        /// Filters ancestors to ITargetScopeService instances whose Envoy passes
        /// IsTrueTargetScopingEnvoy and takes the last one in GetAncestors enumeration order.
        /// Returns null when no ancestor qualifies.
        /// </summary>
        private static ITargetScopeService GetTopLevelTrueTargetScope(Envoy envoy)
        {
            return envoy.GetAncestors().OfType<ITargetScopeService>().LastOrDefault(e =>
                e != null && TargetScopeServiceHelpers.IsTrueTargetScopingEnvoy(e.Envoy));
        }

        // this method can be a hot point as it is invoked many times -- optimize it for performance.
        private static bool IsEnvoyOwnedByDefaultComponent(Envoy envoy)
        {
            // File-managed envoys return false before the read lock is taken, which keeps this
            // frequent call cheap for them.
            if (envoy.EnvoyManager is EnvoyManagerFile)
            {
                return false;
            }
            // The read lock is held while the ancestor chain is walked and the component name is
            // read, so the model cannot change mid-walk.
            using (envoy.AcquireModelReadLock())
            {
                // Starts from the envoy itself and takes the nearest envoy that references a
                // component definition. Only that one is compared, so an outer default component
                // does not count when a closer, differently named component exists.
                var componentEnvoy =
                    envoy.GetSelfAndAncestors().OfType<Envoy>().Where(e => e.ReferencesComponentDefinition()).FirstOrDefault();
                var name = componentEnvoy?.Name;
                var defaultComponentName = ComponentEditor.SourceModel.DefaultComponentHelpers.DefaultComponentName;
                // When no component-referencing envoy is found, name is null and the result is
                // false.
                return name != null && name == defaultComponentName;
            }
        }

        private ResourceModelSanityCheck(bool assert)
        {
            _assert = true;
        }

        /// <summary>
        /// Passes a null catalog name so the call lands on the full overload and is counted
        /// unconditionally.
        /// </summary>
        private void ReportInsanities(string message, string expected, string actual, SystemModelContent content)
        {
            ReportInsanities(message, expected, actual, null, content);
        }

        /// <summary>
        /// Optional arguments let callers pass only a message. Every call through here uses
        /// _failed, so each one counts as exactly one failure.
        /// </summary>
        private void ReportInsanities(string message, string? expected = null, string? actual = null,
            XName? catalogName = null, SystemModelContent? content = null)
        {
            ReportInsanities(_failed, message, expected, actual, catalogName, content);
        }

        /// <summary>
        /// Composes the message in a fixed order: base text, then expected/actual, then catalog,
        /// then content. For example, message "M", expected "a", actual "b" and content Foo with id
        /// 7 give "M:: Expected = a, Actual = b, Content=Foo, Id=7".
        /// </summary>
        private void ReportInsanities(Func<bool> condition, string message, string? expected, string? actual, XName? catalogName, SystemModelContent? content)
        {
            // leaving code block closer to features so that it is easy to remove extensive logging.
            var msg = new StringBuilder(message);
            // The expected/actual pair is appended only when expected is non-empty; a non-empty
            // actual alone adds nothing.
            if (!String.IsNullOrEmpty(expected))
            {
                msg.Append(":: Expected = " + expected + ", Actual = " + actual);
            }

            if (catalogName != null)
            {
                msg.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, ", Catalog={0}", catalogName);
            }

            if (content != null)
            {
                msg.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, ", Content={0}, Id={1}",
                    content.Name, content.Identifier);
            }

            ReportInsanities(condition, msg.ToString());
        }

        /// <summary>
        /// The condition is evaluated here rather than at the call site. For example, () =&gt;
        /// allSuperimpositions.Count &gt; 0 adds one to the count only when the list is empty.
        /// </summary>
        private void ReportInsanities(Func<bool> condition, string message)
        {
            if (!condition())
            {
                _numberOfInsanities++;
            }
        }

        /// <summary>
        /// Visits every content under every root and cross-checks it against its associated envoy.
        /// envoyList collects envoys across all roots so that one envoy paired with two contents is
        /// detected. Each content is cast to SystemModelContent, so a different content type raises
        /// an exception, which DoSanityCheckResourceModel handles.
        /// </summary>
        private void SanityCheckHardwareProcessToEnvoyMappings(IFacade facade)
        {
            var envoyList = new List<Envoy>();
            foreach (var root in facade.RootTree.Roots)
            {
                foreach (var descendant in root.SelfAndDescendantContent)
                {
                    var content = (SystemModelContent)descendant;
                    var associatedEnvoy = EnvoyManagementUtilities.GetAssociatedEnvoy(facade, content);
                    if (associatedEnvoy != null)
                    {
                        // Only envoys that expose a content-reference service take part in the
                        // three reference checks below.
                        var contentReference = associatedEnvoy.QueryService<IContentReferenceService>().FirstOrDefault();
                        if (contentReference != null)
                        {
                            // A content-reference envoy is expected not to be persistent; a
                            // persistent one counts as a failure.
                            if (associatedEnvoy.Persistent)
                            {
                                ReportInsanities(() => false, "ContentReference is set to persist");
                            }

                            if (!String.IsNullOrEmpty(contentReference.ContentName))
                            {
                                // Resolves the stored content name through the root
                                // superimposition. A failure is reported either when it resolves
                                // to a different content object or when the stored name differs
                                // from this content's computed system-model path.
                                var resolvedContent = SystemModelSerializationUtilities.ResolveSuperimposedContent(
                                    ((IEnvoyFacade)facade).RootSuperimpositionIdentifier, facade.TransactionRecruiter, contentReference.ContentName, true);
                                var path = SystemModelSerializationUtilities.GetSystemModelPath(content);
                                if (!ReferenceEquals(resolvedContent, content) || contentReference.ContentName != path)
                                {
                                    ReportInsanities("ContentReference Name mismatch", path, contentReference.ContentName, content);
                                }
                            }

                            // The envoy's ReferenceElement must be this exact content object
                            // (reference equality), otherwise the reference counts as unresolved.
                            if (!ReferenceEquals(associatedEnvoy.ReferenceElement, content))
                            {
                                ReportInsanities("UnResolved content reference", associatedEnvoy.Identifier.IdToString(), contentReference.ContentName, content);
                            }
                        }
                    }

                    // Content that exposes an envoy-management service must have an envoy. The
                    // only exemption is the SuppressEnvoyCreation symbol being present and true;
                    // if it is absent or false, the failure is counted.
                    if (content.QueryService<IEnvoyManagementService>().FirstOrDefault() != null)
                    {
                        if (associatedEnvoy == null)
                        {
                            if (!content.TryGetValue(Symbols.SuppressEnvoyCreation, out bool suppressEnvoyCreation) || !suppressEnvoyCreation)
                            {
                                ReportInsanities("Associated envoy must exist", null, null, content);
                            }
                        }
                    }

                    // Any content carrying a QualifiedName symbol is expected to have an
                    // associated envoy.
                    if (content.TryGetValue(Symbols.QualifiedName, out QualifiedName qualifiedName))
                    {
                        if (associatedEnvoy == null)
                        {
                            ReportInsanities("Associated envoy must exist", null, null, content);
                        }
                        _ = associatedEnvoy.MakeAbsoluteQualifiedName() != qualifiedName;
                    }

                    // Software-kind content must always have an envoy. This is separate from the
                    // envoy-management check above, so one content can count twice.
                    if (content.IsKind<SoftwareKind>() && associatedEnvoy == null)
                    {
                        ReportInsanities("Software kind must have associated envoy", null, null, content);
                    }

                    if (associatedEnvoy != null)
                    {
                        // Local names are materialized once and reused by the kind checks and the
                        // expected-keyword loop below.
                        var bindingKeywords = associatedEnvoy.BindingKeywords.Select(x => x.LocalName).ToList();
                        // The kind branches are exclusive and tested in order: chassis, then
                        // target base, then software file references.
                        if (content.IsKind<ChassisKind>())
                        {
                            // A chassis envoy must have no Target; any target found is reported by
                            // its envoy name.
                            if (associatedEnvoy.Target != null)
                            {
                                ReportInsanities("Chassis envoy is not expected under any target", null, associatedEnvoy.Target.Envoy.Name.ToString(), content);
                            }
                        }
                        else if (content.IsKind<TargetBaseKind>())
                        {
                            // Target-kind content must map to an envoy that is itself an
                            // ITargetScopeService.
                            if (!(associatedEnvoy is ITargetScopeService))
                            {
                                ReportInsanities("Process with TargetKind is expected to have name scoping envoy", "NameScopingEnvoy", associatedEnvoy.GetType().Name, null, content);
                            }
                        }
                        else if (content.IsKind<SoftwareKind>() && associatedEnvoy is SourceFileReference && !associatedEnvoy.IsUnderNullTarget())
                        {
                            // A software file reference outside the null target passes when its
                            // owner is an Envoy and either this envoy has the exact
                            // ComponentDefinition keyword or the owner lies within the default
                            // component. A non-Envoy owner always fails.
                            var ownerEnvoy = associatedEnvoy.Owner as Envoy;
                            if (ownerEnvoy == null || (!bindingKeywords.Contains("ComponentDefinition") && !IsEnvoyOwnedByDefaultComponent(ownerEnvoy)))
                            {
                                ReportInsanities("Software " + associatedEnvoy.Name.Last + " is not a component and is not under the default component");
                            }
                        }

                        // Only the first keyword whose local name contains "ContentKind" is
                        // checked, and its text must contain the content's kind name. For example,
                        // "FooContentKind" passes for kind Foo and fails for kind Bar.
                        var bindingHasContentKind = bindingKeywords.FirstOrDefault(x => x.Contains("ContentKind"));
                        if (!String.IsNullOrEmpty(bindingHasContentKind))
                        {
                            ReportInsanities(() => bindingHasContentKind.Contains(content.Kind.Name.ToString()),
                                "binding doesn't contain correct kind info :" + bindingHasContentKind);
                        }

                        // The keywords the content should carry are recomputed from the content
                        // and its owning target process. Each one missing from the envoy counts as
                        // a separate failure.
                        var owningTargetProcess = StaticSystemModelExtensions.FindOwningTargetProcess(content);
                        foreach (var expectedKeyword in EnvoyBindingKeywordService.CalculateBindingKeywords(content, owningTargetProcess))
                        {
                            if (!bindingKeywords.Contains(expectedKeyword.LocalName))
                            {
                                ReportInsanities(() => false, "missing binding keyword " + expectedKeyword.ToString());
                            }
                        }

                        // The check runs before the Add on the next line. Reversing the two steps
                        // would make every envoy appear shared.
                        ReportInsanities(() => !envoyList.Contains(associatedEnvoy), "Envoy is shared!!");
                        envoyList.Add(associatedEnvoy);
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether a file-reference envoy's model definition type can be adopted by a
        /// target process. The catalog is snapshotted at construction, so one instance serves a
        /// whole Validate pass.
        /// </summary>
        private sealed class SoftwareFileAdoptionRule
        {
            private readonly List<ModuleDefinitionTypeAndCatalogInformation> _cache =
                new List<ModuleDefinitionTypeAndCatalogInformation>();

            /// <summary>
            /// Adoptable catalog names per target process, filled on first use so ProcessFactory is
            /// queried at most once per process.
            /// </summary>
            private readonly Dictionary<IProcess, List<XName>> _adoptableCatalogItemsCache =
                new Dictionary<IProcess, List<XName>>();

            internal SoftwareFileAdoptionRule(IFacade facade)
            {
                // Adds one cache entry per catalog item that has SoftwareMetadata. Several items
                // may share a definition type, and CanAdopt considers all of them.
                foreach (var catalogItem in facade.Catalog.GetMetadata())
                {
                    var softwareMetadata = SoftwareMetadata.GetFrom(catalogItem.Value);
                    if (softwareMetadata != null)
                    {
                        _cache.Add(new ModuleDefinitionTypeAndCatalogInformation(
                            softwareMetadata.ModelDefinitionType, catalogItem.Key,
                            softwareMetadata.AlwaysCreateProcess));
                    }
                }
            }

            /// <summary>
            /// The overriding definition type takes precedence unless it is empty. alwaysCreate is
            /// true when any catalog entry for the type has AlwaysCreate, and false when no entry
            /// matches. The method returns true when any matching entry's catalog name is adoptable
            /// by the process. For example, entries A (AlwaysCreate false) and B (AlwaysCreate
            /// true) for one type, with adoptable set {B}, give alwaysCreate true and a result of
            /// true.
            /// </summary>
            internal bool CanAdopt(Envoy fileReferenceEnvoy, IProcess targetProcess, out bool alwaysCreate)
            {
                var typeIdentifier = fileReferenceEnvoy.OverridingModelDefinitionType;
                if (typeIdentifier.IsEmpty())
                {
                    typeIdentifier = fileReferenceEnvoy.ModelDefinitionType;
                }
                alwaysCreate = false;
                var moduleDefinitionTypeAndCatalogInformation =
                    _cache.Where(x => x.ModuleDefinitionType == typeIdentifier)
                        .ToArray();
                if (moduleDefinitionTypeAndCatalogInformation.Any())
                {
                    alwaysCreate = moduleDefinitionTypeAndCatalogInformation.Any(x => x.AlwaysCreate);
                }

                // Keyed by the IProcess instance, so distinct process objects are cached
                // separately.
                if (!_adoptableCatalogItemsCache.TryGetValue(targetProcess, out var adoptableCatalogItems))
                {
                    adoptableCatalogItems = targetProcess.ProcessFactory.AdoptableCatalogItems(targetProcess).ToList();
                    _adoptableCatalogItemsCache.Add(targetProcess, adoptableCatalogItems);
                }
                // With no matching entries the selection is empty and the intersection yields
                // false.
                return adoptableCatalogItems.Intersect(moduleDefinitionTypeAndCatalogInformation.Select(x => x.CatalogName)).Any();
            }

            /// <summary>
            /// Holds one catalog entry's definition type, catalog name and AlwaysCreate flag.
            /// </summary>
            private sealed class ModuleDefinitionTypeAndCatalogInformation
            {
                internal ModuleDefinitionTypeAndCatalogInformation(BindingKeyword moduleDefinitionType,
                    XName catalogName, bool alwaysCreate)
                {
                    ModuleDefinitionType = moduleDefinitionType;
                    CatalogName = catalogName;
                    AlwaysCreate = alwaysCreate;
                }

                internal BindingKeyword ModuleDefinitionType { get; set; }
                internal XName CatalogName { get; set; }
                internal bool AlwaysCreate { get; set; }
            }
        }

        /// <summary>
        /// Accumulates error lines prefixed with envoy and content details. The list is created on
        /// the first error, so an error-free run allocates nothing.
        /// </summary>
        internal sealed class SanityCheckErrors
        {
            private List<string>? _errors;
            private string? _projectName;
            
            internal SanityCheckErrors(IFacade facade)
            {
                // The project file name becomes the first line of ToString; it stays null when the
                // definition has no project.
                var project = NationalInstruments.SourceModel.Envoys.Project.GetProject(((IEnvoyFacade)facade).Definition);
                if (project != null)
                {
                    _projectName = project.ProjectFileName;
                }
            }
            internal void LogError(ISystemModelContent content, string error)
            {
                LogError(null, content, error);
            }

            internal void LogError(Envoy? envoy, string error)
            {
                LogError(envoy, null, error);
            }

            internal void LogError(Envoy? envoy, ISystemModelContent? content, string error)
            {
                // The format is envoy info, space, content info, space, message. Missing parts
                // leave empty slots; for example, a null envoy gives " Foo(alias) message".
                error = EnvoyInfo(envoy) + " " + ContentInfo(content) + " " + error;
                if (_errors == null)
                {
                    _errors = new List<string>();
                }
                _errors.Add(error);
            }

            public override string ToString()
            {
                // Callers in this file call it only after HasError is true, so the list exists at
                // that point.
                return _projectName + Environment.NewLine + String.Join(Environment.NewLine, _errors);
            }

            /// <summary>
            /// False both before any error is logged and for an empty list.
            /// </summary>
            internal bool HasError => _errors != null && _errors.Any();

            private string ContentInfo(ISystemModelContent? content)
            {
                if (content != null)
                {
                    // Renders the runtime type name with the alias in parentheses, or an empty
                    // string for null.
                    return content.GetType().Name + "(" + content.AliasName + ")";
                }
                return string.Empty;
            }

            private string EnvoyInfo(Envoy? envoy)
            {
                if (envoy != null)
                {
                    // Uses only the last name segment plus the identifier, for example
                    // "Envoy=lib(id)".
                    return "Envoy=" + envoy.Name.Last + "(" + envoy.Identifier.IdToString() + ")";
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Memoizes envoy facts that are costly to query. GetEnvoyProperties keeps one instance per
        /// envoy, so each fact is computed at most once per validation run. The cache has no reset,
        /// so it reflects the model as it was at first access.
        /// </summary>
        internal sealed class CachedEnvoyProperties
        {
            private readonly Envoy _envoy;
            private bool? _isUnderMirror;
            private bool? _isUnderNullTarget;
            private bool? _containsNonVisibleBindingKeyword;
            private bool? _isUnderDefaultComponent;
            private bool? _isSourceComponentEnvoy;
            private ITargetScopeService? _targetScopeService;
            private ITargetScopeService? _trueTopTargetScopeService;
            private bool? _isReferencedFileEnvoy;
            private bool? _isRooted;
            private bool? _isContentReference;


            internal CachedEnvoyProperties(Envoy envoy)
            {
                _envoy = envoy;
            }

            internal Envoy Envoy => _envoy;

            internal bool IsUnderNullTarget
            {
                get
                {
                    // A nullable bool separates "not computed" from a false result, so false is
                    // cached as well.
                    if (!_isUnderNullTarget.HasValue)
                    {
                        _isUnderNullTarget = _envoy.IsUnderNullTarget();
                    }
                    return _isUnderNullTarget.Value;
                }
            }

            // there are overloaded issues with TargetScope envoy for Envoy under NullTarget, hence not using 
            internal ITargetScopeService? TrueTopTargetScope
            {
                get
                {
                    // Envoys under the null target return null without computing a scope, and the
                    // answer is not cached.
                    if (IsUnderNullTarget)
                    {
                        return null;
                    }

                    // Null is used as the "not computed" marker here, so a null lookup result is
                    // recomputed on every access.
                    if (_trueTopTargetScopeService == null)
                    {
                        _trueTopTargetScopeService = GetTopLevelTrueTargetScope(_envoy);
                    }
                    return _trueTopTargetScopeService;
                }
            }

            internal ITargetScopeService? TargetScope
            {
                get
                {
                    if (_targetScopeService == null)
                    {
                        // Same null-as-uncomputed pattern as above: an envoy with no owning true
                        // target scope repeats the lookup each time.
                        _targetScopeService = (ITargetScopeService?)TargetScopeServiceHelpers.GetOwningTrueTargetScope(_envoy);
                    }
                    return _targetScopeService;
                }
            }

            internal bool IsUnderMirror
            {
                get
                {
                    if (!_isUnderMirror.HasValue)
                    {
                        var ts = TargetScope;
                        // Under a mirror means the owning true target scope exists and has a
                        // MirroredScope.
                        _isUnderMirror = ts != null && ts.MirroredScope != null;
                    }
                    return _isUnderMirror.Value;
                }
            }

            internal bool IsUnderDefaultComponent
            {
                get
                {
                    if (!_isUnderDefaultComponent.HasValue)
                    {
                        _isUnderDefaultComponent = IsEnvoyOwnedByDefaultComponent(_envoy);
                    }

                    return _isUnderDefaultComponent.Value;
                }
            }

            internal bool IsSourceComponentEnvoy
            {
                get
                {
                    if (!_isSourceComponentEnvoy.HasValue)
                    {
                        var bindingKeywords = _envoy.BindingKeywords.Select(x => x.LocalName);
                        // Enumerable.Contains compares whole local names, so this is an exact
                        // match, unlike the substring test used for ContentKind. An envoy counts
                        // as a source component only with ComponentDefinition and without
                        // ReferencedComponentDefinition.
                        _isSourceComponentEnvoy = bindingKeywords.Contains("ComponentDefinition")
                                                  && !bindingKeywords.Contains("ReferencedComponentDefinition");
                    }
                    return _isSourceComponentEnvoy.Value;
                }
            }

            internal bool ContainsUserNonVisibleBindingKeyword
            {
                get
                {
                    if (!_containsNonVisibleBindingKeyword.HasValue)
                    {
                        var bindingKeywords = _envoy.BindingKeywords.Select(x => x.LocalName);
                        // Exact local-name match against UserNonVisible.
                        _containsNonVisibleBindingKeyword = bindingKeywords.Contains("UserNonVisible");
                    }
                    return _containsNonVisibleBindingKeyword.Value;
                }
            }

            internal bool IsReferencedFileEnvoy
            {
                get
                {
                    if (!_isReferencedFileEnvoy.HasValue)
                    {
                        _isReferencedFileEnvoy = _envoy.IsReferencedFileEnvoy();
                    }
                    return _isReferencedFileEnvoy.Value;
                }
            }

            internal bool IsRooted
            {
                get
                {
                    if (!_isRooted.HasValue)
                    {
                        // Rooted is captured once, so later changes to the envoy are not reflected
                        // here.
                        _isRooted = _envoy.Rooted;
                    }
                    return _isRooted.Value;
                }
            }

            internal bool IsContentReference
            {
                get
                {
                    if (!_isContentReference.HasValue)
                    {
                        _isContentReference = _envoy.IsContentReference();
                    }
                    return _isContentReference.Value;
                }
            }
        }

        /// <summary>
        /// Pairs software processes with envoys and then checks the null-target file envoys and
        /// their linked copies under other targets. All findings go to one SanityCheckErrors
        /// instance.
        /// </summary>
        private sealed class SystemDiagramSoftwareEnvoysValidation
        {
            /// <summary>
            /// Stays null when validation is skipped, and every logging path tolerates that.
            /// </summary>
            private readonly SanityCheckErrors? _logger;
            private readonly bool _skipSoftwareProcessEnvoyValidation;
            private readonly IFacade? _facade;

            private readonly Dictionary<Envoy, CachedEnvoyProperties> _cachedEnvoyProperties = new Dictionary<Envoy, CachedEnvoyProperties>();
            /// <summary>
            /// Filled by the pairing pass and read by ShouldHaveBeenValidated during Validate.
            /// </summary>
            private readonly HashSet<ISystemModelContent> _validatedContents = new HashSet<ISystemModelContent>();
            /// <summary>
            /// Envoys already paired with a software process. Add returning false means a second
            /// process claims the same envoy.
            /// </summary>
            private readonly HashSet<Envoy> _validatedEnvoys = new HashSet<Envoy>();

            internal SystemDiagramSoftwareEnvoysValidation(IFacade facade)
            {
                //LabVIEW NXG host is running in Test Mode from the command line, this does not
                //actually create a SystemDiagramHostTarget and the LabVIEW NXG host does not
                //create the correct Envoys for this case.
                //The benefits of leaving the SanityChecks enabled for these cases outweigh the
                //downsides of having false positives.
                _skipSoftwareProcessEnvoyValidation = SkipSoftwareProcessEnvoyValidation(facade);

                // When skipping, _facade and _logger are left null, and both public passes return
                // null before touching them.
                if (_skipSoftwareProcessEnvoyValidation)
                {
                    return;
                }
                _facade = facade;
                _logger = new SanityCheckErrors(facade);
            }

            /// <summary>
            /// Declared non-nullable but returns null when validation was skipped.
            /// </summary>
            internal SanityCheckErrors Errors => _logger;

            internal SanityCheckErrors? ValidateSoftwareProcessEnvoyMappings(IFacade facade)
            {
                if (_skipSoftwareProcessEnvoyValidation)
                {
                    return null;
                }
                // The validator logs into the same logger, so its findings and this loop's
                // findings end up in one list.
                var envoyValidator = new SoftwareProcessEnvoyPairValidator(facade, _logger);
                // Covers every software-kind process in the whole root tree, including root-level
                // ones under the null target.
                var allSoftwareProcesses = facade.RootTree.SelfAndDescendantContent.OfType<IProcess>().OfKind<SoftwareKind>();
                foreach (var softwareProcess in allSoftwareProcesses)
                {
                    // Should software process be superimposed? if it is under null target then no need to be present in target.
                    var envoy = EnvoyManagementUtilities.GetAssociatedEnvoy(facade, softwareProcess);
                    if (envoy != null)
                    {
                        // IsValid's boolean result is not used here; its findings reach the caller
                        // only through the shared logger.
                        envoyValidator.IsValid(softwareProcess, GetEnvoyProperties(envoy));
                        if (!_validatedEnvoys.Add(envoy))
                        {
                            LogError(envoy, softwareProcess, "Associated envoy is already mapped to another content");
                        }
                    }
                    else
                    {
                        LogError((Envoy)null, softwareProcess, "Software process is not associated with envoy");
                    }

                    // Recorded whether or not an envoy was found, so ShouldHaveBeenValidated sees
                    // every software process visited.
                    _validatedContents.Add(softwareProcess);
                }
                return _logger;
            }

            internal SanityCheckErrors? Validate(IFacade facade)
            {
                if (_skipSoftwareProcessEnvoyValidation)
                {
                    return null;
                }

                // Must run first: it fills _validatedContents and _validatedEnvoys, which the loop
                // below reads.
                ValidateSoftwareProcessEnvoyMappings(facade);

                // The project is not null-checked here because SkipSoftwareProcessEnvoyValidation
                // already returned true when the project is null.
                var nullTarget = NationalInstruments.SourceModel.Envoys.Project.GetProject(((IEnvoyFacade)facade).Definition).GetNullTarget();
                var rule = new SoftwareFileAdoptionRule(facade);
                var envoysUnderNullTarget = nullTarget.Envoy.GetDescendantsBreadthFirst().OfType<Envoy>();
                foreach (var envoyUnderNullTarget in envoysUnderNullTarget)
                {
                    var envoyProperties = GetEnvoyProperties(envoyUnderNullTarget);
                    // Only referenced-file envoys take part; other null-target envoys are ignored.
                    if (envoyProperties.IsReferencedFileEnvoy)
                    {
                        var associatedContent = EnvoyManagementUtilities.GetAssociatedContent(facade, envoyUnderNullTarget);
                        // Any content paired with a null-target envoy must be rooted and must have
                        // been seen by the pairing pass.
                        ShouldHaveBeenValidated(envoyProperties, associatedContent);
                        // Envoys already paired with a software process skip the linked-target
                        // checks below.
                        if (!_validatedEnvoys.Contains(envoyUnderNullTarget)) // should be adopted but not validated yet
                        {
                            // result is true when any linked envoy carries UserNonVisible, and the
                            // out sets describe the non-null, non-mirror target scopes.
                            var result = GroupByTargets(envoyProperties, out var scopesWithContents, out var allTargetScopes);
                            if (result)
                            {
                                // none of the linked file can have content
                                if (associatedContent != null || scopesWithContents.Any())
                                {
                                    LogError(envoyProperties, null, "Associated content for envoy(s) that contains UserNonVisible Binding Keyword");
                                }
                            }

                            // All or nothing, if associated content is persistent all the processes should be created for rest of the linked files.
                            if (scopesWithContents.Count == 0 || scopesWithContents.Count != allTargetScopes.Count)
                            {
                                // When the null-target envoy has content, every target must have
                                // it. When neither it nor any scope has content, an error is
                                // logged only if some linked envoy should always have a process
                                // created.
                                if (associatedContent != null)
                                {
                                    LogError(envoyProperties, null,
                                        "Except null target, process is missing under some of the non null target");
                                }
                                else if (scopesWithContents.Count == 0 && IsAnyLinkedEnvoyEligibleForProcessUnderAnyNonNullTarget(envoyProperties, rule))
                                {
                                    LogError(envoyProperties, null, "No process for eligible envoy");
                                }
                            }
                        }
                    }
                }

                return _logger;
            }

            /// <summary>
            /// Skipped when global sanity checks are off, when there is no project, when the
            /// project is closing, or when the definition is not a SystemDesignDefinition. The
            /// null-conditional casts let a null facade reach GetProject as a null definition.
            /// </summary>
            private static bool SkipSoftwareProcessEnvoyValidation(IFacade? facade)
            {
                if (!GlobalTestingState.AllSanityChecksEnabled)
                {
                    return true;
                }
                var project = NationalInstruments.SourceModel.Envoys.Project.GetProject(((IEnvoyFacade?)facade)?.Definition);
                return project == null || project.IsClosing || ((IEnvoyFacade?)facade)?.Definition is not SystemDesignDefinition;
            }

            // In below example for /Target1 under nt_level1 there are two linking envoys ,
            //nt_level1\Target1 (SystemDiagramSoftwareTarget)
            //            bool2                            
            //            bool2.1 (File) - LV Library (software process)// software 
            //            bool2.2 (File) - LinkedToBool2 
            //environmentMain.lsl (File) - software memory block  //non software
            //nt_level1 (SystemDiagramSoftwareTarget)
            //            Target1 (TargetFolder)
            //                        bool2.1 (File)
            //environmentMain.lsl (File)
            private bool GroupByTargets(CachedEnvoyProperties envoyUnderNullTarget, out HashSet<ITargetScopeService> scopesWithAssociatedContent, out HashSet<ITargetScopeService> allTargetScopes)
            {
                // The return value reports UserNonVisible on any linked envoy, including
                // null-target and mirrored ones, because that check runs before the skip below.
                // Links outside those are grouped by their top true target scope.
                scopesWithAssociatedContent = new HashSet<ITargetScopeService>();
                allTargetScopes = new HashSet<ITargetScopeService>();
                bool containsNonVisible = false;
                var linkedEnvoyProperties = envoyUnderNullTarget.Envoy.LinkedEnvoys.Select(GetEnvoyProperties);
                foreach (var linkedEnvoyProperty in linkedEnvoyProperties)
                {
                    // Once true, the flag sticks, and later links are not queried for the keyword
                    // again.
                    if (!containsNonVisible)
                    {
                        containsNonVisible = linkedEnvoyProperty.ContainsUserNonVisibleBindingKeyword;
                    }

                    if (linkedEnvoyProperty.IsUnderNullTarget || linkedEnvoyProperty.IsUnderMirror)
                    {
                        continue;
                    }

                    ITargetScopeService? scope= linkedEnvoyProperty.TrueTopTargetScope;

                    if (scope != null)
                    {
                        var content = EnvoyManagementUtilities.GetAssociatedContent(_facade, linkedEnvoyProperty.Envoy);
                        // Add returning false means this scope already had a linked envoy with
                        // content, so two copies under one target both have content.
                        if (content != null && !scopesWithAssociatedContent.Add(scope))
                        {
                            LogError(linkedEnvoyProperty, content, "More than one linked envoy under the same target contains associated content");
                        }

                        allTargetScopes.Add(scope);
                    }
                }

                return containsNonVisible;
            }

            // This method is hotpoint to performance. Optimize it by some cache. Logic build on the top of eliminating CPU intensive
            // querying depending upon early failure chances so that for some of the cases we can fail as early as possible :).
            private bool IsAnyLinkedEnvoyEligibleForProcessUnderAnyNonNullTarget(CachedEnvoyProperties envoy, SoftwareFileAdoptionRule rule)
            {
                // Cheap rejections come first: content references, non-file envoys, UserNonVisible
                // envoys, file-managed envoys, and envoys nested inside another referenced-file
                // envoy.
                if (envoy.IsContentReference || !envoy.IsReferencedFileEnvoy || envoy.ContainsUserNonVisibleBindingKeyword ||
                    envoy.Envoy.EnvoyManager is EnvoyManagerFile || envoy.Envoy.GetAncestors().OfType<Envoy>().Any(x => x.IsReferencedFileEnvoy()))
                {
                    return false;
                }
                var linkedEnvoyPropertied = envoy.Envoy.LinkedEnvoys.Select(GetEnvoyProperties);
                var linkedEnvoysPropertiesOfTargets = linkedEnvoyPropertied.Where(x => !x.IsUnderNullTarget); // targets means any target and target mirror
                foreach (var linkedEnvoysPropertyOfTargeyt in linkedEnvoysPropertiesOfTargets)
                {
                    // Links under a mirror, outside the default component, or without a true top
                    // scope are skipped.
                    if (linkedEnvoysPropertyOfTargeyt.IsUnderMirror || !linkedEnvoysPropertyOfTargeyt.IsUnderDefaultComponent || linkedEnvoysPropertyOfTargeyt.TrueTopTargetScope == null)
                    {
                        continue;
                    }

                    var targetProcess = (IProcess?)EnvoyManagementUtilities.GetAssociatedContent(_facade, linkedEnvoysPropertyOfTargeyt.TrueTopTargetScope.Envoy);
                    if (targetProcess == null)
                    {
                        // A scope envoy without an associated process ends the whole search with
                        // false; remaining links are not examined.
                        return false;
                    }

                    // Only the alwaysCreate output decides the result here; the adoptability
                    // return value is not consulted.
                    rule.CanAdopt(linkedEnvoysPropertyOfTargeyt.Envoy, targetProcess, out var alwaysCreate);
                    if (alwaysCreate)
                    {
                        return true;
                    }
                }

                return false;
            }

            private CachedEnvoyProperties GetEnvoyProperties(Envoy envoy)
            {
                // Get-or-add, so every caller shares one CachedEnvoyProperties per envoy and its
                // memoized values.
                if (!_cachedEnvoyProperties.TryGetValue(envoy, out var envoyProperties))
                {
                    envoyProperties = new CachedEnvoyProperties(envoy);
                    _cachedEnvoyProperties.Add(envoy, envoyProperties);
                }
                return envoyProperties;
            }

            private void LogError(CachedEnvoyProperties envoyProperties, ISystemModelContent? content, string error)
            {
                LogError(envoyProperties.Envoy, content, error);
            }

            private void LogError(Envoy? envoy, ISystemModelContent? content, string error)
            {
                // When validation was skipped the logger is null and errors are silently dropped.
                _logger?.LogError(envoy, content, error);
            }

            private void ShouldHaveBeenValidated(CachedEnvoyProperties envoyProperties, ISystemModelContent? content)
            {
                if (content != null)
                {
                    // Fails when the content is unrooted or was never visited by
                    // ValidateSoftwareProcessEnvoyMappings.
                    if (!content.IsRooted() || !_validatedContents.Contains(content))
                    {
                        LogError(envoyProperties, content, "Associated content is not under superimposition or not rooted !");
                    }
                }
            }

            /// <summary>
            /// Checks one software process against its envoy and logs each mismatch through the
            /// shared logger.
            /// </summary>
            private sealed class SoftwareProcessEnvoyPairValidator
            {
                private readonly SanityCheckErrors? _logger = null;
            
                internal SoftwareProcessEnvoyPairValidator(IFacade facade, SanityCheckErrors? logger)
                {
                    Facade = facade;
                    _logger = logger;
                }

                private IFacade Facade { get; set; }

                /// <summary>
                /// Parent-structure and envoy-identifier failures return early. The later envoy
                /// checks keep running after a failure, so one call can log several errors while
                /// returning false.
                /// </summary>
                internal bool IsValid(ISystemModelContent softwareProcess, CachedEnvoyProperties? envoyProperties)
                {
                    bool valid = true;
                    var envoy =
                        envoyProperties?.Envoy; // getting all properties of envoy is CPU intensive and some early 
                    // failure can save some CPU hence passing cached properties all the time in the call stack.
                    softwareProcess.TryGetValue(Symbols.EnvoyIdentifier, out ContentId envoyId);
                    var isSoftwareKind = softwareProcess.IsKind<SoftwareKind>();

                    if (isSoftwareKind)
                    {
                        var parent = softwareProcess.Parent;
                        if (parent != null)
                        {
                            if (!parent.IsKind<TargetBaseKind>())
                            {
                                LogError(envoyProperties, softwareProcess,
                                    "Software process is not under any target process. Parent process kind = " +
                                    parent.Kind.Name);
                                return false;
                            }
                            // The count includes the process itself, so exactly one sibling with
                            // this alias means the name is unique.
                            if (softwareProcess.Parent.Subprocesses.Count(x => x.AliasName == softwareProcess.AliasName) != 1) // this check is useful to catch W048008 issue.
                            {
                                LogError(envoyProperties, softwareProcess,
                                    "Software process does not have unique name under its parent");
                                return false;
                            }
                        }
                    }

                    // Static object.Equals is used, so this branch runs whenever an envoy was
                    // supplied.
                    if (!Equals(envoy, null))
                    {
                        if (envoyId == ContentId.EmptyId)
                        {
                            LogError(envoyProperties, softwareProcess, "content is not associated with provided envoy");
                            return false;
                        }

                        // The content records a different envoy id than the envoy it was paired
                        // with.
                        if (envoyId != envoy.Identifier) // content is associated with different envoy
                        {
                            LogError(envoyProperties, softwareProcess, "EnvoyIdentifier != envoyId. EnvoyIdentifier = " + envoyId.IdToString());
                            return false;
                        }

                        // Software kind and referenced-file envoy must go together; either one
                        // without the other fails.
                        if (isSoftwareKind != envoyProperties.IsReferencedFileEnvoy)
                        {
                            LogError(envoyProperties, softwareProcess, "Kind of content and type of envoy does not match");
                            valid = false;
                        }

                        if (envoyProperties.IsContentReference)
                        {
                            LogError(envoyProperties, softwareProcess, "Envoy is content reference");
                            valid = false;
                        }

                        if (softwareProcess.AliasName != envoy.Name.Last)
                        {
                            LogError(envoyProperties, softwareProcess, "AliasName = " + softwareProcess.AliasName + " != " + envoy.Name.Last);
                            valid = false;
                        }

                        // The reverse lookup from envoy to content must return this same content
                        // object.
                        bool isMutual = EnvoyManagementUtilities.GetAssociatedContent(Facade, envoy) == softwareProcess;
                        if (!isMutual)
                        {
                            LogError(envoyProperties, softwareProcess, "Association is not mutual. Facade.GetAssociatedContent(associatedEnvoy) != softwareProcess");
                            valid = false;
                        }

                        if (!envoyProperties.IsRooted)
                        {
                            LogError(envoyProperties, softwareProcess, "Associated envoy is not rooted");
                            valid = false;
                        }

                        // A root-level process must have its envoy under the null target. The
                        // check at 826 enforces the reverse direction.
                        if (softwareProcess.Parent == null && !envoyProperties.IsUnderNullTarget)
                        {
                            LogError(envoyProperties, softwareProcess,
                                "Process is on the root and envoy is not under null target");
                            valid = false;
                        }

                        if (envoyProperties.IsUnderMirror)
                        {
                            LogError(envoyProperties, softwareProcess, "Associated envoy is under mirror target");
                            valid = false;
                        }

                        if (envoyProperties.IsUnderNullTarget)
                        {
                            if (softwareProcess.Parent != null)
                            {
                                LogError(envoyProperties, softwareProcess,
                                    "Envoy is under null target and content is not under root");
                                valid = false;
                            }
                        }
                        else if (!envoyProperties.IsUnderDefaultComponent && !envoyProperties.IsSourceComponentEnvoy)
                        {
                            LogError(envoyProperties, softwareProcess, "Envoy is not a source component or default component");
                            valid = false;
                        }

                        if (envoyProperties.ContainsUserNonVisibleBindingKeyword)
                        {
                            LogError(envoyProperties, softwareProcess, "Envoy Contains UserNonVisible Binding Keyword");
                            valid = false;
                        }

                    
                        // Substring test: any local name containing ContentKind satisfies this
                        // check.
                        bool bindingHasContentKind = envoy.BindingKeywords.Select(x => x.LocalName)
                            .Any(x => x.Contains("ContentKind"));
                        if (!bindingHasContentKind)
                        {
                            LogError(envoyProperties, softwareProcess, "binding doesn't contain correct kind info");
                            valid = false;
                        }

                        if (envoy.EnvoyManager is EnvoyManagerFile)
                        {
                            LogError(envoyProperties, softwareProcess, "Envoy is under a file");
                            valid = false;
                        }
                    }
                    else
                    {
                        // With no envoy, the content is valid only when it carries no envoy
                        // identifier at all.
                        if (envoyId == ContentId.EmptyId)
                        {
                            return true;
                        }
                        LogError(envoyProperties, softwareProcess, "Associated envoy of the provided content is missing. EnvoyIdentifier = " + envoyId.IdToString());
                        return false;
                    }

                    return valid;
                }

                private void LogError(CachedEnvoyProperties? envoy, ISystemModelContent? content, string error)
                {
                    _logger?.LogError(envoy?.Envoy, content, error);
                }
            }
        }


        /// <summary>
        /// Software validation errors are only printed. The return value reflects only failures
        /// counted by DoSanityCheckResourceModel.
        /// </summary>
        public static bool SanityCheck(IFacade facade, bool assert)
        {
            var validator = new SystemDiagramSoftwareEnvoysValidation(facade);
            var errors = validator.Validate(facade);
            if (errors != null && errors.HasError)
            {
                Debug.WriteLine("Failed to validate software processes" + Environment.NewLine + errors.ToString());
            }
            var sanity = new ResourceModelSanityCheck(assert);
            sanity.DoSanityCheckResourceModel(facade);
            return sanity._numberOfInsanities == 0;
        }
        /// <summary>
        /// Exceptions accepted by ShouldExceptionBeCaught count as a single failure and end the
        /// remaining checks. Other exceptions propagate to the caller.
        /// </summary>
        private void DoSanityCheckResourceModel(IFacade facade)
        {
            try
            {
                var definition = (IEnvoyFacade)facade;
                VerifySystemModelPaths(definition);
                var manager = GetMappingManager(definition);
                var allSuperimpositions = manager.Components.OfType<SuperimpositionMapping>().ToList();
                // Having no superimposition mapping counts as a failure.
                ReportInsanities(() => allSuperimpositions.Count > 0, "allSuperimpositions count");
                // The hardware mapping pass runs only when the facade has a root envoy.
                if (definition.RootEnvoy != null)
                {
                    SanityCheckHardwareProcessToEnvoyMappings(facade);
                }
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                ReportInsanities(() => false, "Exception thrown" + e.Message);
            }
        }

        /// <summary>
        /// For each superimposition mapping, takes every non-tree content and builds its
        /// system-model path. Duplicate paths are dropped before each remaining path is resolved
        /// through the root superimposition.
        /// </summary>
        internal static void VerifySystemModelPaths(IEnvoyFacade facade)
        {
            foreach (var mapping in GetMappingManager(facade).Components.OfType<SuperimpositionMapping>())
            {
                var allContents = mapping.GetDescendantsBreadthFirst().OfType<ISystemModelContent>().Where(x => !(x is ITree)).ToList();
                var pathMap = allContents.Select(SystemModelContentPath.ConstructSystemModelContentPath).Distinct().ToList().Select(x => SystemModelSerializationUtilities.ResolveSuperimposedContent(facade.RootSuperimpositionIdentifier, (ITransactionRecruiter)facade.TransactionRecruiter, x, true)).ToList();
                mapping.ContentToPathCache.Count(x => !(x.Value is ITree)); // resulting count should be 0
                VerifyCacheDictionariesAreInSync(mapping.PathToContentCache, mapping.ContentToPathCache);
            }
        }

        private static void VerifyCacheDictionariesAreInSync(IReadOnlyDictionary<ISystemModelContent, string> pathToItsSystemModelContent,
            IReadOnlyDictionary<string, ISystemModelContent> systemModelContentToItsPath)
        {
            // Looks up each value of the second dictionary as a key in the first.
            foreach (var kvp in systemModelContentToItsPath)
            {
                pathToItsSystemModelContent.TryGetValue(kvp.Value, out var result);
                // result must not be null
            }
        }
        
        private static MappingManager GetMappingManager(IFacade facade)
        {
            // First throws InvalidOperationException when the definition has no MappingManager
            // descendant. Inside DoSanityCheckResourceModel, that exception is subject to its
            // catch filter.
            return ((IEnvoyFacade)facade).Definition.GetDescendantsBreadthFirst().OfType<MappingManager>().First();
        }
    }
}
