/*
 * A moc plugin that keeps all base behaviour except one: it reports every DfirRoot as a function
 * runtime type, whatever symbol table it is given.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Compiler
{
    public class MyMocPlugin : MocPlugin
    {
        public MyMocPlugin(ICompositionHost host, CompilerService compilerService) : base(host, compilerService)
        {
        }

        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            return DfirRootRuntimeType.FunctionType;
        }
    }
}
