/*
 * Whether overloaded plugin nodes are decomposed; the zero default leaves them whole.
 */
namespace NationalInstruments.Dfir.Transforms
{
    public enum OverloadedPluginNodesBehavior
    {
        DoNotDecompose = 0,
        Decompose = 1,
    }
}
