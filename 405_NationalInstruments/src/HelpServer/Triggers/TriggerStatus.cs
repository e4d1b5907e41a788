namespace NationalInstruments.HelpServer.Triggers
{
    /// <summary>
    /// How a help trigger ended (written new from the trigger controllers and their callers).
    /// </summary>
    public enum TriggerStatus
    {
        /// <summary>The trigger did what it names.</summary>
        Success,

        /// <summary>What the trigger names was not found.</summary>
        NotFound,

        /// <summary>The trigger failed otherwise (an unsupported trigger, a missing source file or object).</summary>
        UnknownException
    }
}
