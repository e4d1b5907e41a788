namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// IDeployedPackage represents an IBuiltPackage once an IDeployTarget has deployed it.  An IExecutionTarget
    /// or IDebugTarget takes it back to find the VI to run or debug; each target casts it to its own package type.
    /// </summary>
    public interface IDeployedPackage
    {
    }
}
