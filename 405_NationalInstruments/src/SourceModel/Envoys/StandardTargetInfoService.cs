namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (declared in no part): 259's, 313's, 381's and 212's target info factories create it for their targets.

    /// <summary>
    /// The target information of an ordinary target: the scope is a target, and the user manages the envoys at its top
    /// (as a scope with no target information service counts).
    /// </summary>
    public class StandardTargetInfoService : EnvoyService, ITargetInfoService
    {
        /// <inheritdoc />
        public bool IsTarget => true;

        /// <inheritdoc />
        public bool AreTopLevelEnvoysUserManaged => true;
    }
}
