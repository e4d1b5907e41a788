/*
 * Four outcomes of compiling dependencies: keep compiling, compile once, or exit.
 */
namespace NationalInstruments.Compiler
{
    internal enum CompileDependenciesResult
    {
        CompileUntilSettled,
        CompileOnceThenExitToResolveDeadlocks,
        ExitCompileSuccessfully,
        ExitCompileLoopToResolveDeadlocks
    }
}
