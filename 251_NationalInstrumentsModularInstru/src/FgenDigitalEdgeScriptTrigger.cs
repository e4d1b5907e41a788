using NationalInstruments.ModularInstruments.DrateMex.Internal;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    /// <summary>Provides access to digital edge script trigger attributes.</summary>
    public sealed class FgenDigitalEdgeScriptTrigger : FgenSubObject
    {
        internal FgenDigitalEdgeScriptTrigger(DrateMex session)
            : base(session)
        {
        }

        /// <summary>
        /// Configures the Digital edge script trigger.
        /// </summary>
        /// <param name="triggerId">Specifies a user-defined identifier for the digital edge script trigger.</param>
        /// <param name="source">Specifies the source terminal for the digital edge script trigger.</param>
        /// <param name="edge">Specifies the active edge for the digital edge script trigger.</param>
        public void Configure(string triggerId, string source, DigitalEdge edge)
        {
            // Source and edge go to the driver in one call under one lock, instead of through
            // SetSource and SetEdge as two separate locked calls.
            using (Session.Utility.Lock())
                Session.Impl.ConfigureDigitalEdgeScriptTrigger(triggerId, source, edge);
        }

        #region DigitalEdgeScriptTriggerEdge

        /// <summary>Gets the active edge for the digital edge script trigger.</summary>
        /// <param name="triggerId">Specifies a user-defined identifier for the digital edge script trigger.</param>
        /// <returns>Returns the active edge for the digital edge script trigger.</returns>
        public DigitalEdge GetEdge(string triggerId)
        {
            // The driver integer is cast straight to DigitalEdge; C# enum casts do not validate,
            // so an undefined value comes back as an unnamed member rather than an error.
            using (Session.Utility.Lock())
                return (DigitalEdge)Session.Impl.GetAttributeInt32(triggerId, FgenPropertyId.DigitalEdgeScriptTriggerEdge);
        }

        /// <summary>Sets the active edge for the digital edge script trigger.</summary>
        /// <param name="triggerId">Specifies a user-defined identifier for the digital edge script trigger.</param>
        /// <param name="edge">Specifies the active edge for the digital edge script trigger.</param>
        public void SetEdge(string triggerId, DigitalEdge edge)
        {
            // The edge is sent as its integer value with no Enum.IsDefined check, so any integer
            // cast to DigitalEdge reaches the driver.
            using (Session.Utility.Lock())
                Session.Impl.SetAttributeInt32(triggerId, FgenPropertyId.DigitalEdgeScriptTriggerEdge, (int)edge);
        }

        #endregion

        #region DigitalEdgeScriptTriggerSource

        /// <summary>Gets the source terminal for the digital edge script trigger.</summary>
        /// <param name="triggerId">Specifies a user-defined identifier for the digital edge script trigger.</param>
        /// <returns>Returns the source terminal for the digital edge script trigger.</returns>
        public string GetSource(string triggerId)
        {
            // triggerId selects which script trigger's attribute is read; the string is returned
            // as the driver gives it.
            using (Session.Utility.Lock())
                return Session.Impl.GetAttributeString(triggerId, FgenPropertyId.DigitalEdgeScriptTriggerSource);
        }

        /// <summary>Sets the source terminal for the digital edge script trigger.</summary>
        /// <param name="triggerId">Specifies a user-defined identifier for the digital edge script trigger.</param>
        /// <param name="source">Specifies the source terminal for the digital edge script trigger.</param>
        public void SetSource(string triggerId, string source)
        {
            using (Session.Utility.Lock())
                Session.Impl.SetAttributeString(triggerId, FgenPropertyId.DigitalEdgeScriptTriggerSource, source);
        }

        #endregion
    }
}
