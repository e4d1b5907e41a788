/*
 * Compiles DFIR roots of the license definition runtime type. Both the normal compile path and the
 * error path create a LicenseBuiltPackage from the DFIR's licensing feature info and its
 * invalid-license error state. They add the package to the compiler's built-package cache and
 * create a Complete cache entry that references the package token. The compile signature, both
 * produced and predicted, is a LicenseDefinitionCompileSignature built only from the DFIR name, so
 * it changes only when that name changes.
 */
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Handles compiling LicenseDefinition DFIRs
    /// </summary>
    public class LicenseDefinitionCompileHandler : TargetCompileHandler
    {
        public LicenseDefinitionCompileHandler(DelegatingTargetCompiler compiler, IScheduledActivityManager scheduledActivityManager)
            : base(compiler, scheduledActivityManager)
        {
        }

        public override async Task<System.Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(
            CompileSpecification compileSpecification,
            DfirRoot targetDfir,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState)
        {
            // Asserts that the delegating compiler routed only license definition DFIRs here.
            Log.Assert(2331948158, CanHandleThis(targetDfir.RuntimeType), "Should not have been called for this build spec");

            // The package is created and cached first because the cache entry is built from its
            // token.
            var builtPackage = CreateLicensePackageAndAddToCache(compileSpecification, targetDfir);
            var cacheEntry = await Compiler.CreateStandardCompileCacheEntryFromDfirRootAsync(CompileState.Complete, targetDfir, builtPackage.Token, compileThreadState);
            var signature = new LicenseDefinitionCompileSignature(targetDfir.Name);
            return new System.Tuple<CompileCacheEntry, CompileSignature>(cacheEntry, signature);
        }

        private LicenseBuiltPackage CreateLicensePackageAndAddToCache(CompileSpecification compileSpecification, DfirRoot targetDfir)
        {
            var featureInfo = LicensingHelpers.GetLicensingFeatureInfo(targetDfir);
            // The feature counts as activated unless the DFIR carries an invalid-license error.
            var featureIsActivated = !LicensingHelpers.HasInvalidLicenseError(targetDfir);
            var metadata = CompileMetadataAttributeHelper.GetCompileMetadata(targetDfir);
            // The package is created with no dependencies.
            var builtPackage = new LicenseBuiltPackage(compileSpecification, Compiler.TargetName, Enumerable.Empty<CompileSpecification>(), featureInfo, featureIsActivated, metadata);
            Compiler.AddToBuiltPackagesCache(builtPackage);
            return builtPackage;
        }

        public override bool CanHandleThis(DfirRootRuntimeType runtimeType)
        {
            return runtimeType == DfirRootRuntimeType.LicenseDefinitionType;
        }

        /// <summary>
        /// Always true for license definitions.
        /// </summary>
        public override bool IsDefaultBuildSpecEager()
        {
            return true;
        }

        /// <summary>
        /// Ignores previousSignature and returns the same name-only signature as CompileCoreAsync.
        /// </summary>
        public override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature)
        {
            return new LicenseDefinitionCompileSignature(targetDfir.Name);
        }

        public override async Task<CompileCacheEntry> CreateErrorCacheEntryAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState, bool throwIfObsoleteSignaturesFound)
        {
            // The error path still yields a license package and a Complete cache entry, using the
            // root's own compile specification.
            var builtPackage = CreateLicensePackageAndAddToCache(dfirRoot.CompileSpecification, dfirRoot);
            return await Compiler.CreateStandardCompileCacheEntryFromDfirRootAsync(CompileState.Complete, dfirRoot, builtPackage.Token, compileThreadState);
        }
    }
}
