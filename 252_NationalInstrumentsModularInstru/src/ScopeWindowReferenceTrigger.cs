namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Represents the window Reference trigger of a session; the window itself is set with
    /// <see cref="ScopeTrigger.ConfigureTriggerWindow"/>.
    /// </summary>
    public sealed class ScopeWindowReferenceTrigger : ScopeSubObject
    {
        internal ScopeWindowReferenceTrigger(TelveRex session)
            : base(session)
        {
        }
    }
}
