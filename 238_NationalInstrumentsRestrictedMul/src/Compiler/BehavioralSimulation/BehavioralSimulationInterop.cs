namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation
{
    // Written from their callers: the run-time errors the simulation diagram reports (their code is the error
    // cluster's code) and the element types the simulation support library is told. Their numbers are not in the
    // tree; each member takes the next free value.

    /// <summary>
    /// The errors a behavioral simulation reports at run time.
    /// </summary>
    public enum BehavioralSimulationRuntimeError
    {
        InsufficientInputDataError,
        EmptyDiagramError,
        InternalError,
        InvalidParameterValueError
    }

    /// <summary>
    /// The element types the simulation support library takes.
    /// </summary>
    public enum BehavioralSimulationInteropType
    {
        Unknown,
        Boolean,
        Int8,
        UInt8,
        Int16,
        UInt16,
        Int32,
        UInt32,
        Int64,
        UInt64,
        Single,
        Double,
        ComplexSingle,
        ComplexDouble,
        Fxp,
        ComplexFxp
    }
}
