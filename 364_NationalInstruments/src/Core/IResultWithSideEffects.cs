/*
 * Pairs an immediate result with a task for the side-effect work that goes with it; the second
 * form lets that task carry its own typed result.
 */
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    public interface IResultWithSideEffects<TResult>
    {
        TResult Result { get; }

        Task SideEffectWork { get; }
    }

    public interface IResultWithSideEffects<TResult, TSideEffectResult>
    {
        TResult Result { get; }

        Task<TSideEffectResult> SideEffectWork { get; }
    }
}
