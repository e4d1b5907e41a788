namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration
{
    /// <summary>
    /// How a multirate diagram is compiled (written from its callers).
    /// </summary>
    public enum CompileMode
    {
        CycleAccurate,
        AutomaticFpga,
        BehavioralFpga,
        Behavioral,
        BehavioralSimulation
    }
}
