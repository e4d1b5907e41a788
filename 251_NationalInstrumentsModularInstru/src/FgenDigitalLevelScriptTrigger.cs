using NationalInstruments.ModularInstruments.DrateMex.Internal;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    /// <summary>Provides access to digital level script trigger attributes.</summary>
    public sealed class FgenDigitalLevelScriptTrigger : FgenSubObject
    {
        internal FgenDigitalLevelScriptTrigger(DrateMex session)
            : base(session)
        {
        }

        /// <summary>
        /// Configures the Digital level script trigger.
        /// </summary>
        /// <param name="triggerId">Specifies a user-defined identifier for the digital level script trigger.</param>
        /// <param name="source">Specifies the source terminal for the digital level script trigger.</param>
        /// <param name="level">Specifies the active level for the digital level script trigger.</param>
        public void Configure(string triggerId, string source, LogicLevel level)
        {
            // Source and level are set in one driver call under one lock rather than as two
            // separate locked writes.
            using (Session.Utility.Lock())
                Session.Impl.ConfigureDigitalLevelScriptTrigger(triggerId, source, level);
        }

        #region DigitalLevelScriptTriggerSource

        /// <summary>Gets the source terminal for the digital level script trigger.</summary>
        /// <param name="triggerId">Specifies a user-defined identifier for the digital level script trigger.</param>
        /// <returns>Returns the source terminal of the digital level script trigger.</returns>
        public string GetSource(string triggerId)
        {
            // Reads are keyed by triggerId, the same key Configure and the setters take.
            using (Session.Utility.Lock())
                return Session.Impl.GetAttributeString(triggerId, FgenPropertyId.DigitalLevelScriptTriggerSource);
        }

        /// <summary>Sets the source terminal for the digital level script trigger.</summary>
        /// <param name="triggerId">Specifies a user-defined identifier for the digital level script trigger.</param>
        /// <param name="source">Specifies the source terminal for the digital level script trigger.</param>
        public void SetSource(string triggerId, string source)
        {
            // The source string is forwarded unchanged.
            using (Session.Utility.Lock())
                Session.Impl.SetAttributeString(triggerId, FgenPropertyId.DigitalLevelScriptTriggerSource, source);
        }

        #endregion

        #region DigitalLevelScriptTriggerActiveLevel

        /// <summary>Gets the active level for the digital level script trigger.</summary>
        /// <param name="triggerId">Specifies a user-defined identifier for the digital level script trigger.</param>
        /// <returns>Returns the active level for the digital level script trigger.</returns>
        public LogicLevel GetActiveLevel(string triggerId)
        {
            // The integer is cast to LogicLevel unchecked; an undefined value becomes an unnamed
            // member, not an error.
            using (Session.Utility.Lock())
                return (LogicLevel)Session.Impl.GetAttributeInt32(triggerId, FgenPropertyId.DigitalLevelScriptTriggerActiveLevel);
        }

        /// <summary>Sets the active level for the digital level script trigger.</summary>
        /// <param name="triggerId">Specifies a user-defined identifier for the digital level script trigger.</param>
        /// <param name="level">Specifies the active level for the digital level script trigger.</param>
        public void SetActiveLevel(string triggerId, LogicLevel level)
        {
            // The level is written as its integer value; nothing checks that it is a defined
            // LogicLevel member.
            using (Session.Utility.Lock())
                Session.Impl.SetAttributeInt32(triggerId, FgenPropertyId.DigitalLevelScriptTriggerActiveLevel, (int)level);
        }

        #endregion
    }
}
