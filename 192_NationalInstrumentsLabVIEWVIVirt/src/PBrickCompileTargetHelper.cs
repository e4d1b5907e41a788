using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using NationalInstruments.LabVIEW.Compiler.Interfaces;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Vivm;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.PBrick;
using NationalInstruments.LabVIEW.DFIR.Transforms;
using NationalInstruments.LabVIEW.DFIR.Transforms.Compiler;
using NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition;
using NationalInstruments.LabVIEW.DFIR.Transforms.Optimization;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target
{
    /// <summary>
    /// Compile target helper methods specific to PBricks.
    /// </summary>
    [SuppressMessage(@"NationalInstruments.MeasurementStudio.Libraries", @"LRT007:InternalTypesAreInInternalNamespace", Justification = @"TODO")]
    internal class PBrickCompileTargetHelper : IVivmCompileTargetHelper
    {
        #region IVivmCompileTargetHelper Members

        /// <summary>
        /// Returns the icV compile desintation tree path for a given project and target combination.
        /// </summary>
        /// <param name="projectName">The name of the <see cref="VirtualMachineProject"/>.</param>
        /// <returns>Path to the output destination of a compiled icV.</returns>
        public string RootPath(string projectName)
        {
            // The result ends in a slash, so callers can append a file name directly; an empty
            // project name gives "Projects//".
            return ("Projects/" + projectName + "/");
        }

        /// <summary>
        /// Gets the platform specific <see cref="IDFIRTransform"/>s.
        /// </summary>
        /// <param name="compileCache">The cache used during compilation.</param>
        /// <returns>An enumerable of the transforms that are platform specific.</returns>
        public IEnumerable<IDFIRTransform> GetDFIRTransformSchedule(ICompileCache compileCache)
        {
            // Transforms run in the order they are yielded; decompositions come first so later
            // passes see only primitive nodes.
            yield return new PluginNodeDecomposition();
            yield return new PolymorphicDecomposition();
            // The wire-N transform precedes the zero-N handling, which in turn precedes
            // loop-invariant motion, so hoisted code is placed relative to the final loop shape.
            yield return new ForLoopWireNTransform();
            yield return new ForLoopHandleZeroNTransform();
            yield return new LoopInvariantCodeMotion();
            yield return new PBRTypeConversionTransform();
            // Inlining comes after type conversion and before the X3 passes, so those passes also
            // see the bodies of inlined subVIs.
            yield return new Inlining(compileCache, X3CompileTargetHelperCommon.ShouldInline);
            yield return new X3ImplicitNumberToString();
            // Mailbox names are mapped to indexes here; BuildPackage passes the same MailboxNames
            // list to the stream builder, so both must agree.
            yield return new X3MapMailboxNameToIndex(X3CompileTargetHelperCommon.HandleMailboxName);
            yield return new X3InterruptibleLoopTransform(X3CompileTargetHelperCommon.HandleLoopInterruptName);
            // The end node is created only for VIs that the shared top-level check accepts;
            // failures go through the shared error reporter rather than throwing.
            yield return new X3CreateAndWireEndNode(X3CompileTargetHelperCommon.IsTopLevelVI, X3CompileTargetHelperCommon.ReportTransformError);
            yield return new X3RemoveCommentedCode();
            yield return new X3UnwiredCaseTunnels();
            
            // Clumping must stay last because it partitions the final node graph into clumps for
            // code generation.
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
            // The image layout comes from the PBrick stream builder, which also receives the
            // mailbox names collected during the transform schedule.
            byte[] binaryImage = new PBrickStreamBuilder(builder, X3CompileTargetHelperCommon.MailboxNames).GenerateBytes();
            // The artifact takes the top VI name with its extension replaced by ".rbf", for
            // example "Main.vi" becomes "Main.rbf".
            string artifactFileName = Path.ChangeExtension(topViName, ".rbf");
            // Debug symbols are derived from the same allocator dictionary that produced the
            // image, so offsets match the emitted bytes.
            var debugSymbols = X3CompileTargetHelperCommon.AllocatorDictionaryToSymbolOffsetDictionary(builder.AllocatorDictionary);
            return new BuiltPackage(binaryImage, artifactFileName, topViName, debugSymbols);
        }
        #endregion
    }
}
