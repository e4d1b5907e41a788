namespace NationalInstruments.ExecutionFramework
{
    /// <summary>
    /// The base of a target's deployer: it puts the packages a target compiler built onto the target (each target's
    /// deployer derives from it and does the deploying).
    /// </summary>
    public abstract class TargetDeployer
    {
    }
}
