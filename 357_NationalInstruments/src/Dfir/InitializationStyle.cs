namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Numeric values are explicit, so reordering members does not change them.
    /// </summary>
    public enum InitializationStyle
    {
        InitializeOnFirstCall = 0,
        InitializeOnCompileLoad = 1,
        InitializerOnLoop = 2,
        // Named by 351's feedback node and multiply-accumulate node: the default value on the first call, and a value
        // fixed when the code is compiled and loaded.
        ClusterOrDefault = InitializeOnFirstCall,
        CompileTimeConstant = InitializeOnCompileLoad,
        Constant = InitializeOnCompileLoad,
        // Named by 238's multirate nodes (a delay's feedback node whose initial values travel separately, a template's
        // feedback node that is never initialized): in-process values, no number in the tree.
        None = 3,
        Never = 4,
    }
}
