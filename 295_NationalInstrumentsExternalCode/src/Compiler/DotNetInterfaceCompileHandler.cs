/*
 * Compiles DFIR roots of the .NET interface runtime type for a native target without generating
 * code. The compile step collects the graph's external library entry points, the compiler's target
 * name and version, and the graph's compile metadata into a DotNetInterfaceBuiltPackage, adds it
 * to the compiler's built-package cache, and returns a complete standard cache entry that refers
 * to that package by its token. The compile signature is built from the definition name alone by
 * one shared helper, so the predicted and the compiled signature are formed the same way. The
 * property node checker accepts no node.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// Encapslutes the logic needed to compile a .Net interface in a native compiler environment
    /// </summary>
    public sealed class DotNetInterfaceCompileHandler : NativeTargetCompileHandler
    {
        /// <inheritdoc />
        public DotNetInterfaceCompileHandler(NativeTargetCompiler compiler, IScheduledActivityManager scheduledActivityManager)
           : base(compiler, scheduledActivityManager)
        {
        }
        
        /// <see cref="TargetCodeGenHandler.CanHandleThis"/>
        public override bool CanHandleThis(DfirRootRuntimeType runtimeType)
        {
            // The runtime type matched here is the one DotNetInterfaceMocPlugin.GetRuntimeType
            // reports, so this handler takes exactly the graphs that plugin produces.
            return runtimeType == DotNetInterfaceMocIdentifiers.DotNetInterfaceRuntimeType;
        }

        /// <inheritdoc />
        public override bool IsDefaultBuildSpecEager()
        {
            return true;
        }
        
        /// <inheritdoc />
        public override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature)
        {
            // The previous signature is ignored: the prediction depends only on the DFIR name, so
            // it never changes while the name stays the same.
            return CreateCompileSignature(targetDfir.Name);
        }

        /// <inheritdoc />
        public async override Task<Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(CompileSpecification compileSpecification,
            DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken,
            CompileThreadState compileThreadState)
        {
            var dotNetInterfaceName = compileSpecification.Name;
            var entryPoints = targetDfir.GetExternalLibraryEntryPoints();
            var builtPackage = new DotNetInterfaceBuiltPackage(compileSpecification,  this.Compiler.TargetName, Compiler.GetVersion(), entryPoints, CompileMetadataAttributeHelper.GetCompileMetadata(targetDfir));
            // The package goes into the compiler's cache before the cache entry is created,
            // because that entry refers to the package only through builtPackage.Token.
            this.Compiler.AddToBuiltPackagesCache(builtPackage);
            // The signature uses the same parameterless helper as the prediction, here fed with
            // the compile specification's name.
            var dotNetInterfaceCompileSignature = CreateCompileSignature(dotNetInterfaceName);
            return Tuple.Create(await this.Compiler.CreateStandardCompileCacheEntryFromDfirRootAsync(CompileState.Complete, targetDfir, builtPackage.Token, compileThreadState), dotNetInterfaceCompileSignature); 
        }

        
        #region PropertyNodeChecking

        /// <summary>
        /// Returns a new instance of the PropertyNodeInstanceTypeChecker for the DotNetInterface CompileHandler
        /// </summary>
        public override PropertyNodeInstanceTypeChecker PropertyNodeChecker
        {
            get
            {
                // The predicate returns false for every node, so no property node instance type is
                // accepted; a new checker is built on each read.
                return new PropertyNodeInstanceTypeChecker(node => false);
            }
        }
        #endregion

        private static CompileSignature CreateCompileSignature(CompilableDefinitionName dotNetInterfaceName)
        {
            var parameters = Enumerable.Empty<CompileSignatureParameter>();
            // The signature has no parameters, no reentrancy, thread affinity Either, normal
            // priority and the StdCall calling convention, and all of its boolean flags are false.
            return new CompileSignature(dotNetInterfaceName, parameters, Reentrancy.None, false, false, ThreadAffinity.Either, false, false, ExecutionPriority.Normal, System.Runtime.InteropServices.CallingConvention.StdCall);
        }
    }
}
