using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Allows related trigger configuration operations.
    /// </summary>
    public sealed class DCPowerMeasureTrigger : DCPowerSubObject
    {
        private DCPowerDigitalEdgeMeasureTrigger _digitalEdge;

        internal DCPowerMeasureTrigger(ZalvaRen session) : base(session)
        {
            // Created once and shared, so DigitalEdge always returns the same instance for this
            // session.
            _digitalEdge = new DCPowerDigitalEdgeMeasureTrigger(session);
        }

        /// <summary>
        /// Gets the type of the measure trigger.
        /// </summary>
        /// <value>The default value is DCPowerMeasureTriggerType.None. To enable triggering, the default trigger type is changed to DCPowerMeasureTriggerType.Immediate by NI-DCPower, but the <plu>zalvaren</plu> APIs that configure it have overloads that allow you to specify trigger type.</value>
        public DCPowerMeasureTriggerType Type
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (DCPowerMeasureTriggerType)Session.Properties.GetEnum(DCPowerPropertyId.MeasureTriggerType, string.Empty);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // Writes the enum's integer value straight to the driver.
                    Session.Properties.SetEnum(DCPowerPropertyId.MeasureTriggerType, (int)value);
                }
            }
        }

        /// <summary>
        /// Specifies the output terminal to which you export a trigger.
        /// </summary>
        /// <value>The default value is DCPowerMeasureEventTriggerExportedOutputTerminal.DoNotExport.</value>
        /// <remarks>
        /// The property can also be accessed with the implicit string cast. For instance: <c>session.Measurement.Trigger.ExportedOutputTerminal = "PXI_Trig0";</c>
        /// </remarks>
        /// <exclude />
        public DCPowerMeasureTriggerExportedOutputTerminal ExportedOutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Builds a new instance from the driver's string, so compare the result with
                    // ==, not by reference.
                    return DCPowerMeasureTriggerExportedOutputTerminal.FromString(Session.Properties.GetString(DCPowerPropertyId.ExportedMeasureTriggerOutputTerminal, string.Empty));
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // Checked inside the lock before anything is written, so a null value leaves
                    // the driver setting unchanged.
                    DCPowerParameterCheck.ValidateNotNull(value, "ExportedOutputTerminal");
                    
                    // ToString gives the raw terminal name, and an empty string turns export off.
                    Session.Properties.SetString(DCPowerPropertyId.ExportedMeasureTriggerOutputTerminal, value.ToString());
                }
            }
        }

        /// <summary>
        /// Gets an object for performing digital edge start trigger operations.
        /// </summary>
        /// <value>Object for performing digital edge start trigger operations.</value>
        public DCPowerDigitalEdgeMeasureTrigger DigitalEdge
        {
            get
            {
                return _digitalEdge;
            }
        }

        /// <summary>
        /// Sends a software edge start trigger to the output.
        /// </summary>
        public void SendSoftwareEdgeTrigger()
        {
            using (Session.Utility.Lock())
            {
                // The integer selects which trigger the driver fires; the value is the driver's
                // and is passed through unchanged.
                Session.Impl.SendSoftwareEdgeTrigger(1036);
            }
        }

        /// <summary>
        /// Configures a source for the measure complete event and exports it. This method sets all of the
        /// configurations that are required to trigger the start of a measurement by software.
        /// </summary>
        public void ConfigureSoftwareEdgeTrigger()
        {
            using (Session.Utility.Lock())
            {
                // The driver call sets every value that a software-edge measure trigger needs,
                // replacing the current trigger type.
                Session.Impl.ConfigureSoftwareEdgeMeasureTrigger();
            }
        }
    }
}
