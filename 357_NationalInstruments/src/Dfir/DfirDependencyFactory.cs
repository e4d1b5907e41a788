/*
 * Builds, once at construction, a map from dependency type strings to factory delegates exported
 * through the composition host under the attribute's contract. Create looks up args.DependencyType
 * in that map, invokes the matching delegate and wraps the result with args.Status; an unknown
 * type throws ArgumentException.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Creates <see cref="DfirDependency"/>s based on their type name.
    /// </summary>
    internal sealed class DfirDependencyFactory
    {
        /// <summary>
        /// The constructor replaces this initial dictionary with the one BuildFactoryMethodMap
        /// returns.
        /// </summary>
        private readonly Dictionary<string, DfirDependencyFactoryMethod> _factoryMethodMap = new Dictionary<string, DfirDependencyFactoryMethod>();

        internal DfirDependencyFactory(ICompositionHost host)
        {
            _factoryMethodMap = BuildFactoryMethodMap(host);
        }

        internal Compiler.DfirDependencyEntry Create(Compiler.DfirDependencyCreationArguments args)
        {
            // The lookup runs first, so an unknown type throws before PersistedInformation is
            // read.
            var dependency = CreateDependencyUsingFactoryMethod(GetDependencyFactoryMethodForDependencyType(args.DependencyType), args);
            return new Compiler.DfirDependencyEntry(dependency, args.Status);
        }

        private DfirDependencyFactoryMethod GetDependencyFactoryMethodForDependencyType(string dependencyType)
        {
            DfirDependencyFactoryMethod factoryMethod = null;
            if (!_factoryMethodMap.TryGetValue(dependencyType, out factoryMethod))
            {
                throw new ArgumentException("Unable to load dependency " + dependencyType);
            }

            return factoryMethod;
        }

        private static Dictionary<string, DfirDependencyFactoryMethod> BuildFactoryMethodMap(ICompositionHost host)
        {
            var factoryMap = new Dictionary<string, DfirDependencyFactoryMethod>();
            foreach (var factoryMethod in host.GetExportedFunctions<DfirDependencyFactoryMethod, IDfirDependencyFactoryMetadata>(DfirDependencyFactoryMethodAttribute.Contract))
            {
                var dependencyType = factoryMethod.Metadata.DependencyType;
                // Indexer assignment rather than Add means a duplicate DependencyType keeps the
                // last export enumerated instead of throwing.
                factoryMap[dependencyType] = factoryMethod.Function;
            }

            return factoryMap;
        }

        private static DfirDependency CreateDependencyUsingFactoryMethod(DfirDependencyFactoryMethod factoryMethod, Compiler.DfirDependencyCreationArguments args)
        {
            try
            {
                // A failure in the PersistedInformation getter is logged with the dependee name
                // and rethrown, so the factory method is not invoked; exceptions rejected by
                // ShouldExceptionBeCaught propagate unlogged.
                var signatureInflater = args.PersistedInformation;
            }
            catch(Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                Compiler.CompileHelper.LogException(e, "Exception inflating signature for dependency " + args.DependeeName);
                throw;
            }
            return factoryMethod.Invoke(args);
        }
    }
}
