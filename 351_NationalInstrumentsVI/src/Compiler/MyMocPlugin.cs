/*
 * A compiler plugin that reports every DFIR root as a function type, whatever the symbol table
 * passed to GetRuntimeType contains.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Compiler
{
   public class MyMocPlugin : MocPlugin
   {
      public MyMocPlugin(ICompositionHost host, CompilerService compilerService) :
         base(host, compilerService) { }

      public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
      {
         return DfirRootRuntimeType.FunctionType;
      }
   }
}
