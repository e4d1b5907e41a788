using System.Collections.Generic;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.Compiler.Interfaces;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Vivm;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.PBrick;
using NationalInstruments.LabVIEW.DFIR.Transforms.Compiler;
using NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition;
using NationalInstruments.LabVIEW.DFIR.Transforms.Optimization;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target
{
    /// <summary>
    /// Compile target helper methods specific to abstract devices.
    /// </summary>
    [SuppressMessage(@"NationalInstruments.MeasurementStudio.Libraries", @"LRT007:InternalTypesAreInInternalNamespace", Justification = @"TODO")]
    internal class AbstractDeviceCompileTargetHelper : IVivmCompileTargetHelper
    {
        #region IVivmCompileTargetHelper Members

        /// <summary>
        /// Returns the icV compile desintation tree path for a given project and target combination.
        /// </summary>
        /// <param name="projectName">The name of the <see cref="VirtualMachineProject"/>.</param>
        /// <returns>Path to the output destination of a compiled icV.</returns>
        public string RootPath(string projectName)
        {
            // No project subfolder is used for this target; callers receive an empty root.
            return (string.Empty);
        }

        /// <summary>
        /// Gets the platform specific <see cref="IDFIRTransform"/>s.
        /// </summary>
        /// <param name="compileCache">The cache used during compilation.</param>
        /// <returns>An enumerable of the transforms that are platform specific.</returns>
        public IEnumerable<IDFIRTransform> GetDFIRTransformSchedule(ICompileCache compileCache)
        {
            // Same order as the PBrick schedule up to type conversion, but without inlining or any
            // X3 pass, so mailbox names, interruptible loops and end nodes are not processed.
            yield return new PluginNodeDecomposition();
            yield return new PolymorphicDecomposition();
            yield return new ForLoopWireNTransform();
            yield return new ForLoopHandleZeroNTransform();
            yield return new LoopInvariantCodeMotion();
            yield return new PBRTypeConversionTransform();
            // Clumping stays last so it sees the fully transformed graph.
            yield return new ClumperTransform(new SetNodeClumpStartVisitor());
        }

        /// <summary>
        /// Gets a <see cref="CodeGenVisitor"/> specific to this platform.
        /// </summary>
        /// <param name="builder">The module builder being used during code generation.</param>
        /// <returns><see cref="CodeGenVisitor"/> that can be used by the <see cref="VisitorDispatcher"/>.</returns>
        public CodeGenVisitor GetCodeGenVisitor(ModuleBuilder builder)
        {
            return new PBRCodeGenVisitor(builder);
        }

        /// <summary>
        /// Builds an executable package for this platform.
        /// </summary>
        /// <param name="builder">Module builder for building the vixe.</param>
        /// <param name="topViName">The name of the top-level VI.</param>
        /// <returns>The legacy vixe file.</returns>
        public BuiltPackage BuildPackage(ModuleBuilder builder, string topViName)
        {
            // This target emits an LVM stream image instead of a PBrick image, and no mailbox
            // names are passed.
            byte[] binaryImage = new LvmStreamBuilder(builder).GenerateBytes();
            // "Main.vi" becomes "Main.vixe".
            string artifactFileName = Path.ChangeExtension(topViName, ".vixe");
            var debugSymbols = X3CompileTargetHelperCommon.AllocatorDictionaryToSymbolOffsetDictionary(builder.AllocatorDictionary);
            return new BuiltPackage(binaryImage, artifactFileName, topViName, debugSymbols);
        }
        #endregion
    }
}
