using NationalInstruments.ModularInstruments.DrateMex.Internal;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    /// <summary>Provides access to data marker event attributes.</summary>
    public sealed class FgenDataMarkerEvent : FgenSubObject
    {
        internal FgenDataMarkerEvent(DrateMex session)
            : base(session)
        {
        }

        #region DataMarkerEventDataBitNumber

        /// <summary>Gets the data bit that the waveform engine routes to the data marker output terminal.</summary>
        /// <param name="dataMarkerName">Specifies the name of the data marker event.</param>
        /// <returns>Returns the data bit that the waveform engine routes to the data marker output terminal.</returns>
        public int GetDataBitNumber(string dataMarkerName)
        {
            // Every attribute here is keyed by dataMarkerName, so a setting applies to that one
            // marker only.
            using (Session.Utility.Lock())
                return Session.Impl.GetAttributeInt32(dataMarkerName, FgenPropertyId.DataMarkerEventDataBitNumber);
        }

        /// <summary>Sets the data bit that the waveform engine routes to the data marker output terminal.</summary>
        /// <param name="dataMarkerName">Specifies the name of the data marker event.</param>
        /// <param name="dataBitNumber">Specifies the data bit that the waveform engine routes to the data marker output terminal.</param>
        public void SetDataBitNumber(string dataMarkerName, int dataBitNumber)
        {
            // The bit number is forwarded without a range check; which bits are valid is decided
            // by the driver.
            using (Session.Utility.Lock())
                Session.Impl.SetAttributeInt32(dataMarkerName, FgenPropertyId.DataMarkerEventDataBitNumber, dataBitNumber);
        }

        #endregion

        #region DataMarkerEventLevelPolarity

        /// <summary>Gets the active level of the data bit.</summary>
        /// <param name="dataMarkerName">Specifies the name of the data marker event.</param>
        /// <returns>Returns the active level of the data bit.</returns>
        public LogicLevel GetActiveLevel(string dataMarkerName)
        {
            // The stored integer is cast to LogicLevel without validation, so an undefined value
            // is returned as an unnamed member.
            using (Session.Utility.Lock())
                return (LogicLevel)Session.Impl.GetAttributeInt32(dataMarkerName, FgenPropertyId.DataMarkerEventLevelPolarity);
        }

        /// <summary>Sets the active level of the data bit.</summary>
        /// <param name="dataMarkerName">Specifies the name of the data marker event.</param>
        /// <param name="levelPolarity">Specifies the active level of the data bit.</param>
        public void SetActiveLevel(string dataMarkerName, LogicLevel levelPolarity)
        {
            // LogicLevel is written as its integer value; an out-of-range cast is not caught here.
            using (Session.Utility.Lock())
                Session.Impl.SetAttributeInt32(dataMarkerName, FgenPropertyId.DataMarkerEventLevelPolarity, (int)levelPolarity);
        }

        #endregion

        #region DataMarkerEventOutputTerminal

        /// <summary>Gets the destination for the specified event.</summary>
        /// <param name="dataMarkerName">Specifies the name of the data marker event.</param>
        /// <returns>Returns the destination for the specified event.</returns>
        public string GetOutputTerminal(string dataMarkerName)
        {
            // The terminal name is returned exactly as the driver stores it, with no parsing here.
            using (Session.Utility.Lock())
                return Session.Impl.GetAttributeString(dataMarkerName, FgenPropertyId.DataMarkerEventOutputTerminal);
        }

        /// <summary>Sets the destination for the specified event.</summary>
        /// <param name="dataMarkerName">Specifies the name of the data marker event.</param>
        /// <param name="outputTerminal">Specifies the destination for the specified event.</param>
        public void SetOutputTerminal(string dataMarkerName, string outputTerminal)
        {
            // The terminal string is forwarded unchanged, null included; accepting or rejecting it
            // is left to the driver.
            using (Session.Utility.Lock())
                Session.Impl.SetAttributeString(dataMarkerName, FgenPropertyId.DataMarkerEventOutputTerminal, outputTerminal);
        }

        #endregion
    }
}
