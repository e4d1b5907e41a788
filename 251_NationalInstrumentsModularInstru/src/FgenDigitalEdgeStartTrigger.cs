using System;
using NationalInstruments.ModularInstruments.DrateMex.Internal;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    /// <summary>Provides access to digital edge start trigger attributes.</summary>
    public sealed class FgenDigitalEdgeStartTrigger : FgenSubObject
    {
        internal FgenDigitalEdgeStartTrigger(DrateMex session)
            : base(session)
        {
        }

        #region DigitalEdgeStartTriggerEdge

        /// <summary>Gets the active edge for the digital edge start trigger.</summary>
        /// <returns>Returns the active edge for the digital edge start trigger.</returns>
        public DigitalEdge Edge
        {
            get
            {
                // The start trigger takes no identifier. Each accessor locks on its own, so
                // reading Edge and then Source is two lock scopes and the state may change between
                // them.
                using (Session.Utility.Lock())
                    return (DigitalEdge)Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.DigitalEdgeStartTriggerEdge);
            }
            set
            {
                // The enum goes to the driver as its integer value with no validation here.
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.DigitalEdgeStartTriggerEdge, (int)value);
            }
        }

        #endregion

        #region DigitalEdgeStartTriggerSource

        /// <summary>Gets the source terminal for the digital edge start trigger.</summary>
        /// <returns>Returns the source terminal of the digital edge start trigger.</returns>
        public string Source
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeString(String.Empty, FgenPropertyId.DigitalEdgeStartTriggerSource);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeString(String.Empty, FgenPropertyId.DigitalEdgeStartTriggerSource, value);
            }
        }

        #endregion

        /// <summary>Configures the digital edge Start trigger.</summary>
        /// <param name="source">Specifies the source terminal for the digital edge Start trigger.</param>
        /// <param name="edge">Specifies the active edge for the digital edge Start trigger.</param>
        public void Configure(string source, DigitalEdge edge)
        {
            // Sets source and edge together in one driver call under a single lock, unlike
            // assigning Source and Edge one after the other.
            using (Session.Utility.Lock())
                Session.Impl.ConfigureDigitalEdgeStartTrigger(source, edge);
        }
    }
}
