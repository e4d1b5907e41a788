/*
 * Builds the generator's assembly and module in memory, in the current AppDomain, after the base
 * constructor has set up the namespace model.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.ILBackEndCompiler;

namespace NationalInstruments.LabVIEW.Compiler
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class MemoryAssemblyGenerator : AssemblyGenerator
    {
        public MemoryAssemblyGenerator(AssemblyName assemblyName, IXamlGenerator xamlGenerator) : base(assemblyName, xamlGenerator)
        {
            // Run access allows the assembly to execute but not to be saved to disk.
            AssemblyBuilder = System.AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);
            ModuleBuilder = AssemblyBuilder.DefineDynamicModule(assemblyName.Name, true);
        }
    }
}
