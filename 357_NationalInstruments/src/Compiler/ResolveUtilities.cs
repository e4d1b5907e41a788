using System;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.DataTypes;
using BorderNode = NationalInstruments.Dfir.BorderNode;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Structure = NationalInstruments.Dfir.Structure;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Utilities for resolving Envoys within a Diagram context.
    /// </summary>
    public static class ResolveUtilities
    {
        /// <summary>
        /// The same attribute name is used both to store and to look up the resolver, so the token
        /// obtained from the DfirRoot matches on either side.
        /// </summary>
        private static readonly AttributeDescriptor _attributeName = new AttributeDescriptor("SourceResolver", false);
        /// <summary>
        /// A shared empty result, returned whenever no resolver or no matching envoy is found.
        /// </summary>
        private static readonly IEnumerable<EnvoyInfo> _unableToResolveResult = Enumerable.Empty<EnvoyInfo>();

        /// <summary>
        /// Creates a compile resolver for an envoy
        /// </summary>
        /// <param name="envoy">Source envoy</param>
        /// <returns>The resolver for the envoy</returns>
        public static ICompileResolver GetCompileResolver(this Envoy envoy)
        {
            return new CompileResolver(TargetScopeServiceHelpers.GetTargetScopeService(envoy));
        }

        /// <summary>
        /// Adds a resolver to a node's attributes dictionary in the DFIR.
        /// You can use this to add header includes to CType nodes that are backed by VIs or
        /// other C++ generating nodes and have them emitted as well.
        /// </summary>
        /// <param name="structure">The structure to add to.</param>
        /// <param name="resolver">The ITargetScopeService to use to resolve.</param>
        public static void AddResolver(this Structure structure, ITargetScopeService resolver)
        {
            AddResolverToNode(structure, new CompileResolver(resolver));
        }

        /// <summary>
        /// Adds a resolver to a node's attributes dictionary in the DFIR.
        /// You can use this to add header includes to CType nodes that are backed by VIs or
        /// other C++ generating nodes and have them emitted as well.
        /// </summary>
        /// <param name="structure">The structure to add to.</param>
        /// <param name="resolver">The ICompileResolver to attach to the node.</param>
        public static void AddResolver(this Structure structure, ICompileResolver resolver)
        {
            AddResolverToNode(structure, resolver);
        }

        /// <summary>
        /// Wrapping the resolver in a struct lets it be stored under a typed sparse attribute
        /// token; setting it again on the same node replaces the earlier resolver.
        /// </summary>
        private static void AddResolverToNode(this Node node, ICompileResolver resolver)
        {
            CompileResolverAttributeWrapper resolverWrapper = new CompileResolverAttributeWrapper()
            {
                Resolver = resolver
            };
            // The token is created on first use, so a node can be given a resolver before any
            // lookup has happened.
            SparseAttributeToken<CompileResolverAttributeWrapper> sparseAttributeToken = node.DfirRoot.GetOrCreateNamedSparseAttributeToken<CompileResolverAttributeWrapper>(_attributeName);
            node.SetAttribute(sparseAttributeToken, resolverWrapper);
        }

        /// <summary>
        /// Finds a compile resolver for a diagram if one exists
        /// </summary>
        /// <param name="diagram">Source diagram</param>
        /// <returns>The resolver for a diagram</returns>
        public static ICompileResolver FindResolver(this Diagram diagram)
        {
            // A fresh visitor per call, because the visitor keeps the found resolver and the token
            // as state.
            FindResolverVisitor visitor = new FindResolverVisitor();
            return visitor.FindResolver(diagram);
        }

        /// <summary>
        /// Copies the CompileResolver attribute from the source node to the target.
        /// </summary>
        public static void CopyResolver(this Diagram sourceDiagram, Diagram targetDiagram)
        {
            //Copy resolver from source
            AddResolverToNode(targetDiagram, FindResolver(sourceDiagram));
        }

        /// <summary>
        /// Returns the absolute fully qualified name (e.g. ni_oaty_InteropPlatformRuntime::ni_oaty_System::ni_oaty_String::ni_oaty_How_many_characters)
        /// for a given envoy name (e.g. System::String::How_many_characters)
        /// </summary>
        /// <param name="diagram">Source diagram</param>
        /// <param name="dependencyName">Envoy's resource signature</param>
        public static IEnumerable<CompilableEnvoyName> ResolveAbsoluteDependencyName(this Diagram diagram, QualifiedName dependencyName)
        {
            // Returns null when neither this diagram nor any enclosing structure or diagram
            // carries a resolver.
            ICompileResolver resolver = diagram.FindResolver();
            if (resolver == null)
            {
                return Enumerable.Empty<CompilableEnvoyName>();
            }

            return resolver.ResolveAbsoluteDependencyName(dependencyName);
        }

        /// <summary>
        /// Returns the absolute fully qualified name (e.g. ni_oaty_InteropPlatformRuntime::ni_oaty_System::ni_oaty_String::ni_oaty_How_many_characters)
        /// for a given envoy name (e.g. System::String::How_many_characters)
        /// </summary>
        /// <param name="diagram">Source diagram</param>
        /// <param name="dependencyName">Envoy's resource signature</param>
        public static Task<IEnumerable<CompilableEnvoyName>> ResolveAbsoluteDependencyNameAsync(this Diagram diagram, QualifiedName dependencyName)
        {
            ICompileResolver resolver = diagram.FindResolver();
            if (resolver == null)
            {
                // No resolver means an already completed empty result, so callers can await
                // without checking for null.
                return Task.FromResult(Enumerable.Empty<CompilableEnvoyName>());              
            }

            return resolver.ResolveAbsoluteDependencyNameAsync(dependencyName);
        }

        /// <summary>
        /// Resolves for a given envoy name (e.g. System::String::How_many_characters) its type and complete name (e.g. ni_oaty_InteropPlatformRuntime::ni_oaty_System::ni_oaty_String::ni_oaty_How_many_characters)
        /// </summary>
        /// <param name="diagram">Source diagram</param>
        /// <param name="dependencyName">Envoy's resource signature</param>
        public static Task<IEnumerable<EnvoyInfo>> ResolveDependencyAsync(this Diagram diagram, QualifiedName dependencyName)
        {
            ICompileResolver resolver = diagram.FindResolver();
            if (resolver == null)
            {
                // Callers get the shared empty sequence rather than null when resolution cannot
                // even start.
                return Task.FromResult(_unableToResolveResult);
            }

            return resolver.ResolveDependencyAsync(dependencyName);
        }

        private static async Task<IEnumerable<Envoy>> ResolveAsync(this Diagram diagram, QualifiedName qualifiedName)
        {
            // No resolver, or a resolver without a scope service, gives an empty result.
            var targetScopeService = diagram.FindResolver()?.TargetScopeService;
            if (targetScopeService != null)
            {
                return await targetScopeService.TargetScope.ResolveAsync(qualifiedName);
            }
            return Enumerable.Empty<Envoy>();
        }

        /// <summary>
        /// A resolver that resolves to resource envoys.
        /// </summary>
        private sealed class CompileResolver : ICompileResolver
        {
            private const string ErrorComponentName = "NI.G Core";
            private static readonly QualifiedName ErrorQualifiedName = SolvaNia.Error.GetTypeDefinitionQualifiedName();

            /// <summary>
            /// Throws InvalidCastException if the scope service does not also implement
            /// IQualifiedScopeService; null only when there is no service.
            /// </summary>
            private Envoy ScopingEnvoy => ((IQualifiedScopeService)TargetScopeService)?.Envoy;

            public ITargetScopeService TargetScopeService { get; }

            /// <summary>
            /// Creates a resolver that resolves within the given scope.
            /// </summary>
            /// <param name="scopingService">The target scope service used to resolve names.</param>
            public CompileResolver(ITargetScopeService scopingService)
            {
                TargetScopeService = scopingService;
            }

            public async Task<IEnumerable<EnvoyInfo>> ResolveDependencyAsync(QualifiedName dependencyName)
            {
                // Resolution runs in the scope of the scoping envoy's own target scope service,
                // not directly in TargetScopeService.
                var targetScopeService = ScopingEnvoy?.GetTargetScopeService();
                if (targetScopeService == null)
                {
                    return _unableToResolveResult;
                }
                // Only definition references and content references are kept; any other envoy
                // matching the name is ignored.
                IEnumerable<Envoy> resolvedNameCandidates = (await targetScopeService.TargetScope.ResolveAsync(dependencyName)).Where(e => e.IsDefinitionReferenceEnvoy() || e.IsContentReference());

                if (resolvedNameCandidates.Any())
                {
                    List<EnvoyInfo> dependencyInfo = new List<EnvoyInfo>();
                    foreach (Envoy dependency in resolvedNameCandidates)
                    {
                        // Signatures are fetched one at a time; a target that fails to initialize
                        // gives ValriTor.Unset for that entry and is still added.
                        ValriTor type = await GetSignatureFromMethodCallTargetAsync(dependency.GetMethodCallTarget());
                        dependencyInfo.Add(new EnvoyInfo(type, dependency.GetCompilableEnvoyName()));
                    }

                    return dependencyInfo;
                }
                else
                {
                    // Returning the shared empty sequence avoids handing back the lazy Where
                    // query, which would otherwise run the filter again on each enumeration.
                    return _unableToResolveResult; //Prevents enumeration
                }
            }

            public async Task<EnvoyInfo> FindEnvoyInfoAsync(CompilableEnvoyName envoyName)
            {
                var targetScopeService = ScopingEnvoy?.GetTargetScopeService();
                if (targetScopeService == null)
                {
                    // Not found is reported as an EnvoyInfo with an Unset type and a default name,
                    // not as null.
                    return new EnvoyInfo(ValriTor.Unset, default(CompilableEnvoyName));
                }
                var resolvedEnvoy = await targetScopeService.TargetScope.FindEnvoyAsync(envoyName);
                if (resolvedEnvoy == null)
                {
                    return new EnvoyInfo(ValriTor.Unset, default(CompilableEnvoyName));
                }

                ValriTor type = await GetSignatureFromMethodCallTargetAsync(resolvedEnvoy.GetMethodCallTarget());
                return new EnvoyInfo(type, resolvedEnvoy.GetCompilableEnvoyName());
            }

            public IEnumerable<CompilableEnvoyName> ResolveAbsoluteDependencyName(QualifiedName dependencyName)
            {
                ITargetScopeService resolver = ScopingEnvoy?.GetTargetScopeService();
                if (resolver == null)
                {
                    return Enumerable.Empty<CompilableEnvoyName>();
                }

                IEnumerable<Envoy> resolveResults = resolver.TargetScope.Resolve(dependencyName);
                // The envoy of the scope service that did the lookup is the parent used for a
                // predicted name.
                return GetResolvedNameFromResolveResults(resolveResults, dependencyName, resolver.Envoy);
            }

            public async Task<IEnumerable<CompilableEnvoyName>> ResolveAbsoluteDependencyNameAsync(QualifiedName dependencyName)
            {

                ITargetScopeService resolver = ScopingEnvoy?.GetTargetScopeService();

                if (resolver == null)
                {
                    return Enumerable.Empty<CompilableEnvoyName>();
                }

                IEnumerable<Envoy> resolveResults = await resolver.TargetScope.ResolveAsync(dependencyName);
                return GetResolvedNameFromResolveResults(resolveResults, dependencyName, resolver.Envoy);
            }

            private IEnumerable<CompilableEnvoyName> GetResolvedNameFromResolveResults(
                IEnumerable<Envoy> resolveResults, QualifiedName dependencyName, Envoy targetEnvoy)
            {
                // With no definition among the results, a single predicted name is returned, so
                // the result is never empty here.
                var candidateDefinitions = resolveResults.Where(e => e.IsDefinitionReferenceEnvoy());
                if (!candidateDefinitions.Any())
                {
                    return CreatePredictedCompilableEnvoyNameWithoutComponent(dependencyName, targetEnvoy)
                        .ToEnumerable();
                }

                return candidateDefinitions.Select(d => d.GetCompilableEnvoyName());
            }

            private static CompilableEnvoyName CreatePredictedCompilableEnvoyNameWithoutComponent(
                QualifiedName dependencyName, Envoy resolverEnvoy)
            {
                // For a relative name the parent is the resolver envoy's absolute name, e.g.
                // parent A::B joined with C::D gives A::B::C::D.
                var currentParentQualifiedName = resolverEnvoy.MakeAbsoluteQualifiedName();
                var componentName = CompilableEnvoyName.NoComponent;
                // The Error type definition is given a fixed component name; every other predicted
                // name has no component.
                if (dependencyName == ErrorQualifiedName)
                {
                    componentName = ErrorComponentName;
                }

                return new CompilableEnvoyName(
                    dependencyName.IsAbsolute
                        ? dependencyName
                        : QualifiedName.Join(currentParentQualifiedName, dependencyName),
                    componentName
                );
            }
        }

        private struct CompileResolverAttributeWrapper
        {
            public ICompileResolver Resolver { get; set; }
        }

        private sealed class FindResolverVisitor : NodeVisitor
        {
            private ICompileResolver _resolver;
            private SparseAttributeToken<CompileResolverAttributeWrapper> _token;

            public ICompileResolver FindResolver(Diagram diagram)
            {
                // The token must be in place before the visit, because every Visit override below
                // reads it.
                _token = diagram.DfirRoot.GetOrCreateNamedSparseAttributeToken<CompileResolverAttributeWrapper>(_attributeName);
                diagram.AcceptVisitor(this);
                return _resolver;
            }

            protected override void VisitNode(Node node)
            {
                // A node without a parent diagram ends the search with no resolver.
                if (node.ParentDiagram != null)
                {
                    VisitDiagram(node.ParentDiagram);
                }
            }

            protected override void VisitStructure(Structure structure)
            {
                // A resolver on the structure wins over any resolver higher up; the search only
                // climbs when none was found.
                if (structure != null && structure.HasAttributeStorage(_token))
                {
                    _resolver = structure.GetAttribute<CompileResolverAttributeWrapper>(_token).Resolver;
                }
                if (_resolver == null)
                {
                    base.VisitStructure(structure);
                }
            }

            protected override void VisitBorderNode(BorderNode borderNode)
            {
                // A border node takes its resolver from the structure it belongs to.
                VisitStructure(borderNode.ParentStructure);
            }

            protected override void VisitDiagram(Diagram diagram)
            {
                // The search climbs diagram to parent structure and back until a resolver is found
                // or a null parent ends it.
                if (diagram != null)
                {
                    if (diagram.HasAttributeStorage(_token))
                    {
                        _resolver = diagram.GetAttribute<CompileResolverAttributeWrapper>(_token).Resolver;
                    }
                    if (_resolver == null)
                    {
                        VisitStructure(diagram.ParentStructure);
                    }
                }
            }
        }

        internal static async Task<IEnumerable<ValriTor>> GetSemanticSignaturesAsync(this DfirRoot dfirRoot)
        {
            // The root is resolved by its own source name, in the scope found for its block
            // diagram.
            var resolvedEnvoys = await dfirRoot.BlockDiagram.ResolveAsync(dfirRoot.Name.SourceName);
            if (!resolvedEnvoys.Any())
            {
                return Enumerable.Empty<ValriTor>();
            }

            // Every method call target of every matching envoy contributes one signature, so
            // overloads appear as separate entries.
            var methodCallTargets = resolvedEnvoys.SelectMany(e => e.GetMethodCallTargets());

            List<ValriTor> signaturesToReturn = new List<ValriTor>();

            foreach (var target in methodCallTargets)
            {
                var type = await GetSignatureFromMethodCallTargetAsync(target);
                signaturesToReturn.Add(type);
            }

            return signaturesToReturn;
        }

        /// <summary>
        /// Returns array of NI Types that represent the different polymorphic overloads for a VI with the given name in the current diagram context.
        /// </summary>
        /// <param name="diagram">The diagram context.</param>
        /// <param name="signatureName">Reference to a resource.</param>
        public static async Task<IEnumerable<ValriTor>> GetSignatureAsync(this Diagram diagram, QualifiedName signatureName)
        {
            var resolvedEnvoys = await diagram.ResolveAsync(signatureName);

            if (!resolvedEnvoys.Any())
            {
                return Enumerable.Empty<ValriTor>();
            }


            // One type per resolved envoy, read from the signature cache rather than from the
            // method call target.
            return await resolvedEnvoys.SelectAsync(e => e.GetTypeFromSignatureCacheAsync());
        }

        private static async Task<ValriTor> GetSignatureFromMethodCallTargetAsync(IMethodCallTarget methodCallTarget)
        {
            var signature = ValriTor.Unset;
            //Copied logic on how to get signatures from CompileUnitResult
            if (methodCallTarget == null)
            {
                return signature;
            }
            // Initialization happens only when needed; the cast throws if the target does not also
            // implement IDependencyTargetExport.
            if (!((IDependencyTargetExport)methodCallTarget).Initialized)
            {
                try
                {
                    await ((IDependencyTargetExport)methodCallTarget).InitializeAsync();
                    signature = methodCallTarget.Signature;
                }
                catch (OperationCanceledException)
                {
                    // Cancellation is passed on to the caller rather than turned into an Unset
                    // signature.
                    throw;
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    // Do nothing
                }
            }
            else
            {
                signature = methodCallTarget.Signature;
            }

            return signature;
        }
    }
}
