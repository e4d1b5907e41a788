using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Rxe;
using NationalInstruments.LabVIEW.Compiler;
using NationalInstruments.LabVIEW.Compiler.Interfaces;
using NationalInstruments.LabVIEW.DFIR.Transforms;
using NationalInstruments.LabVIEW.DFIR.Transforms.Compiler;
using NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition;
using NationalInstruments.LabVIEW.DFIR.Transforms.Optimization;
using HandleLoopInterruptName = NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition.HandleLoopInterruptName;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries","LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class NxtCompileTargetHelper : IVivmCompileTargetHelper
    {
        /// <summary>
        /// Gets the root path for the virtual file system
        /// </summary>
        /// <param name="projectName">The name of the project.</param>
        /// <returns>The root path; always empty for this target.</returns>
        public string RootPath(string projectName)
        {
            // This target has no virtual file system root, so the project name is ignored.
            return string.Empty;
        }

        /// <summary>
        /// The build uses this function to determine which DFIR transform it wants to run during the compile process.
        /// </summary>
        /// <param name="compileCache">The compile cache information.</param>
        public IEnumerable<IDFIRTransform> GetDFIRTransformSchedule(ICompileCache compileCache)
        {
            // The order matters: decomposition runs before the loop transforms and inlining, and
            // clumping runs last, after all graph rewrites.
            yield return new PluginNodeDecomposition();
            yield return new PolymorphicDecomposition();
            yield return new ForLoopWireNTransform();
            yield return new ForLoopHandleZeroNTransform();
            yield return new LoopInvariantCodeMotion();
            // Only VIs named in InlineNameList are inlined.
            yield return new Inlining(compileCache, X3CompileTargetHelperCommon.ShouldInline);
            yield return new X3ImplicitNumberToString();
            // Loop interrupt names are collected as a bit mask through the shared static list,
            // which Compile resets for each build.
            yield return new X3InterruptibleLoopTransform(X3CompileTargetHelperCommon.HandleLoopInterruptName);
            yield return new X3RemoveCommentedCode();
            yield return new X3UnwiredCaseTunnels();
            var clumperTransform = new ClumperTransform(new SetNodeClumpStartVisitor());
            yield return clumperTransform;
        }

        /// <summary>
        /// Create and initialize the Code Gen visitor
        /// </summary>
        /// <param name="builder">The builder for the visitor to use.</param>
        /// <returns>The Code Gen Visitor</returns>
        public CodeGenVisitor GetCodeGenVisitor(ModuleBuilder builder)
        {
            return new RXECodeGenVisitor(builder);
        }

        /// <summary>
        /// Generate a built package.
        /// </summary>
        /// <param name="builder">The builder to use.</param>
        /// <param name="topViName">The name of the top-level VI.</param>
        /// <returns>The built package.</returns>
        public BuiltPackage BuildPackage(ModuleBuilder builder, string topViName)
        {
            byte[] packageImage = new RxeStreamBuilder(builder).GenerateBytes();
            // The executable takes the top-level VI name with its extension replaced by ".rxe",
            // for example "Main.vix" becomes "Main.rxe".
            string exeName = Path.ChangeExtension(topViName, "rxe");
            var symbolOffsets = X3CompileTargetHelperCommon.AllocatorDictionaryToSymbolOffsetDictionary(builder.AllocatorDictionary);
            var package = new BuiltPackage(packageImage, exeName, topViName, symbolOffsets);
            return package;
        }
    }
}
