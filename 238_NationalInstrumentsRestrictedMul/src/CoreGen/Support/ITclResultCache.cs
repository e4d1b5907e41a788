/*
 * Declares a cache that returns a reference-type result for a Tcl task helper, given a compile
 * cancellation token.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support
{
    public interface ITclResultCache
    {
        TResult GetResult<TResult>(ITclTaskHelper<TResult> taskHelper, CompileCancellationToken cancellationToken) where TResult : class;
    }
}
