/*
 * Decides, for each method call, whether that call should be inlined.
 */
namespace NationalInstruments.Dfir.Transforms
{
    public interface IDefineInlining
    {
        bool ShouldInline(MethodCall caller);
    }
}
