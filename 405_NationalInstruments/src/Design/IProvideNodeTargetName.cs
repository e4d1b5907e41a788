namespace NationalInstruments.UsageDataLogging
{
    // Written new (declared in no part): what a node that calls a target tells the usage log about its target; 405's
    // method call view model implements it.

    /// <summary>The target of a node as the usage log names it.</summary>
    public interface IProvideNodeTargetName
    {
        /// <summary>Gets the target's name made unreadable for the log (its readable extension kept), or empty.</summary>
        string TargetNameForLogging { get; }

        /// <summary>Gets whether the user made the target (it is not one the program ships).</summary>
        bool IsUserDefinedTarget { get; }
    }
}
