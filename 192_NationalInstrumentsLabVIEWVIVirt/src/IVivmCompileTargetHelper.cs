using System.Collections.Generic;
using NationalInstruments.LabVIEW.Compiler.Interfaces;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target
{
    /// <summary>
    /// Defines required methods for any compile target implementations.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal interface IVivmCompileTargetHelper
    {
        /// <summary>
        /// Gets the transform schedule to exercised the DFIR Transform Engine on a diagram.
        /// </summary>
        /// <returns>An enumeration of DFIR transforms.</returns>
        IEnumerable<IDFIRTransform> GetDFIRTransformSchedule(ICompileCache compileCache);

        /// <summary>
        /// Gets the code generation visitor for the module builder.
        /// </summary>
        /// <param name="builder">Defines the module builder.</param>
        /// <returns>Returns the CodeGenVisitor.</returns>
        CodeGenVisitor GetCodeGenVisitor(ModuleBuilder builder);

		/// <summary>
        /// Builds the LVVM package.
        /// </summary>
        /// <param name="builder">Defines the builder.</param>
        /// <param name="name">Defines the name of the package.</param>
        /// <returns>Returns the built package.</returns>
        BuiltPackage BuildPackage(ModuleBuilder builder, string name);

        /// <summary>
        /// Gets the path of the root of the code for the target.
        /// </summary>
        /// <param name="projectName">The name of the project.</param>
        /// <returns>Path of the project as a string.</returns>
        string RootPath(string projectName);
    }
}
