using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NationalInstruments.LabVIEW.ILBackEndCompiler;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model;
using SourceVirtualInstrument = NationalInstruments.LabVIEW.VI.SourceModel.VirtualInstrument;

// Written new: the piece of AssemblyGenerator that the compile target calls (Compile(dfirVIs, viPanels)) and that no
// file held. It turns the transformed DFIR VIs into the back end's model with CLRModelBuilder, one VI each in the
// class the built package names ("MyClass", see CLRCompileTarget.Compile), and emits them into this generator's
// assembly with the CLRBackEnd.
namespace NationalInstruments.LabVIEW.Compiler
{
    internal partial class AssemblyGenerator
    {
        /// <summary>
        /// Compiles the DFIR VIs, each with the panel XAML at the same index, into the assembly. The first VI is the
        /// startup VI.
        /// </summary>
        internal void Compile(IList<NationalInstruments.LabVIEW.DFIR.VirtualInstrument> dfirVIs, IList<string> xamlCache)
        {
            ThrowIfDisposed();
            var classModel = new Class(NamespaceModel, "MyClass", Visibility.Public);
            var builders = new List<CLRModelBuilder>(dfirVIs.Count);
            for (int index = 0; index < dfirVIs.Count; ++index)
            {
                var builder = new CLRModelBuilder(NamespaceModel, classModel, xamlCache[index]);
                builder.BuildModel(dfirVIs[index]);
                builders.Add(builder);
            }

            CLRBackEnd = new CLRBackEnd(AssemblyBuilder, ModuleBuilder);
            // The signatures of all VIs are defined first, so a call of one VI by another can name its method.
            CLRBackEnd.CompileTypes(NamespaceModel);
            foreach (CompiledMethodInfo method in builders.SelectMany(builder => builder.MethodsNeedingCompile))
            {
                string calleeName = ((SourceVirtualInstrument)method.OriginalMethodInfo).Name.ToString();
                VirtualInstrument callee = builders.Select(builder => builder.CurrentVI).First(vi => vi.VIName == calleeName);
                method.UpdateCompiledMethodInfo((MethodInfo)callee.MainMethod.CompiledMethod);
            }

            CLRBackEnd.CompileModel(NamespaceModel);
            SetupStartupViInfo(builders[0].CurrentVI);
        }
    }
}
