namespace NationalInstruments.MocCommon.SourceModel
{
    // Written new (no part declares it): marks the literal behavior of an opaque refnum literal (OpaqueRefnumLiteralBehavior), which the literal view models
    // find among a literal's services and tell apart from the other behaviors.

    /// <summary>
    /// The behavior of an opaque refnum literal.
    /// </summary>
    public interface IOpaqueRefnumLiteralBehavior
    {
    }
}
