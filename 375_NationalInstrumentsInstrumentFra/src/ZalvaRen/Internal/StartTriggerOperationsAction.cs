/*
 * Wraps the trigger operations of a ZalvaRen session behind one object whose behaviour depends on
 * the operating mode. StartTriggerOperationsAction holds four delegates for query, configure,
 * disable and software trigger, plus two terminal names, and forwards each public call to its
 * delegate. StartTriggerOperationsActionFactory chooses the delegate set for a mode. DC and LCR
 * modes drive the source trigger, list mode the start trigger, and pulsing mode the pulse trigger.
 * Every delegate targets the session-wide trigger when the channel name equals
 * Constants.AllChannels, and otherwise the trigger of that one output.
 */
using NationalInstruments.ModularInstruments.ZalvaRen;
using NationalInstruments.InstrumentFramework.Vps;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    /// <summary>
    /// Holds no state beyond its constructor arguments, and the session and channel are passed on
    /// each call, so one instance can serve any session and channel of the mode it was built for.
    /// </summary>
    internal sealed class StartTriggerOperationsAction
    {
        private readonly QueryStartTrigger _queryStartTriggerAction;
        private readonly ConfigureStartTrigger _configureStartTriggerAction;
        private readonly DisableStartTrigger _disableStartTriggerAction;
        private readonly SendSoftwareStartTrigger _sendSoftwareStartTrigger;

        /// <summary>
        /// The factory passes its lambdas positionally in this parameter order, which is configure,
        /// query, disable, send, and not the order the fields are assigned in.
        /// </summary>
        internal StartTriggerOperationsAction(
            string startTriggerTerminalName,
            string defaultMeasureTriggerTerminalName,
            ConfigureStartTrigger configureStartTrigger,
            QueryStartTrigger queryStartTrigger,
            DisableStartTrigger disableStartTrigger,
            SendSoftwareStartTrigger sendSoftwareStartTrigger)
        {
            StartTriggerTerminalName = startTriggerTerminalName;
            _queryStartTriggerAction = queryStartTrigger;
            _configureStartTriggerAction = configureStartTrigger;
            _disableStartTriggerAction = disableStartTrigger;
            _sendSoftwareStartTrigger = sendSoftwareStartTrigger;
            DefaultMeasureTriggerTerminalName = defaultMeasureTriggerTerminalName;
        }

        /// <summary>
        /// The factory sets both names to the same string for each mode: "SourceTrigger" for DC and
        /// LCR, "StartTrigger" for list and "PulseTrigger" for pulsing.
        /// </summary>
        public string StartTriggerTerminalName { get; }

        public string DefaultMeasureTriggerTerminalName { get; }

        /// <summary>
        /// Pure forwarding. The mode's delegate converts the driver trigger type to TriggerType,
        /// passing TriggerType.Immediate as the converter's second argument, and returns the input
        /// terminal cast to string.
        /// </summary>
        public void Query(ZalvaRen session, string channelName, out TriggerType triggerType, out string triggerSource)
        {
            _queryStartTriggerAction(session, channelName, out triggerType, out triggerSource);
        }

        /// <summary>
        /// Only DigitalEdge arms the trigger with triggerSource. Any other TriggerType value
        /// ignores triggerSource and disables the trigger, which clears the input terminal and sets
        /// the driver type to None.
        /// </summary>
        public void Configure(ZalvaRen session, string channelName, TriggerType triggerType, string triggerSource)
        {
            if (triggerType == TriggerType.DigitalEdge)
            {
                // The source string is cast to the mode's terminal type, and the edge is always
                // Rising.
                _configureStartTriggerAction(session, channelName, triggerSource);
            }
            else
            {
                _disableStartTriggerAction(session, channelName);
            }
        }

        /// <summary>
        /// Has the same effect as Configure with any type other than DigitalEdge.
        /// </summary>
        public void Disable(ZalvaRen session, string channelName)
        {
            _disableStartTriggerAction(session, channelName);
        }

        /// <summary>
        /// Fires a software edge on whichever trigger object the mode's factory method chose.
        /// </summary>
        public void SendSoftwareTrigger(ZalvaRen session, string channelName)
        {
            _sendSoftwareStartTrigger(session, channelName);
        }

        /// <summary>
        /// The delegates take the session and channel per call, so a factory-built set is not tied
        /// to one session.
        /// </summary>
        public delegate void ConfigureStartTrigger(
            ZalvaRen session,
            string channelName,
            string triggerSource);

        public delegate void DisableStartTrigger(
            ZalvaRen session,
            string channelName);

        /// <summary>
        /// Both values come back through out parameters, so the type and the terminal are read
        /// along the same session-wide or per-output path.
        /// </summary>
        public delegate void QueryStartTrigger(
            ZalvaRen session,
            string channelName,
            out TriggerType triggerType,
            out string triggerSource);

        public delegate void SendSoftwareStartTrigger(
            ZalvaRen session,
            string channelName);
    }

    internal static class StartTriggerOperationsActionFactory
    {
        /// <summary>
        /// Modes are tested in the order DC, list, pulsing, LCR, and the first match wins. A mode
        /// that matches none of the four checks returns null, so callers must check the result
        /// before use.
        /// </summary>
        public static StartTriggerOperationsAction CreateStartTriggerOperationsAction(
            OperatingMode operatingMode)
        {
            if (operatingMode.IsDcMode())
            {
                return CreateDcOperatingModeTriggerOperationsAction();
            }

            if (operatingMode.IsListMode())
            {
                return CreateListOperatingModeTriggerOperationsAction();
            }

            if (operatingMode.IsPulsingMode())
            {
                return CreatePulseOperatingModeTriggerOperationsAction();
            }

            // LCR mode reuses the DC set, so it drives the source trigger and reports
            // "SourceTrigger" as both terminal names.
            if (operatingMode.IsLcrMode())
            {
                return CreateDcOperatingModeTriggerOperationsAction();
            }

            return null;
        }

        /// <summary>
        /// The source-trigger set. Its four lambdas follow the constructor order configure, query,
        /// disable, send.
        /// </summary>
        private static StartTriggerOperationsAction CreateDcOperatingModeTriggerOperationsAction()
        {
            return new StartTriggerOperationsAction(
                "SourceTrigger",
                "SourceTrigger",
                (session, channelName, triggerSource) =>
                {
                    // Equals is called on channelName, so a null channel name throws here. An
                    // exact match selects the session-wide trigger, and any other name indexes
                    // session.Outputs.
                    if (channelName.Equals(Constants.AllChannels))
                    {
                        // The string-to-terminal cast relies on an explicit conversion on the
                        // driver terminal type, so an unrecognised source string is handled by
                        // that conversion and not here.
                        session.Triggers.SourceTrigger.DigitalEdge.Configure((DCPowerDigitalEdgeSourceTriggerInputTerminal)triggerSource, DCPowerTriggerEdge.Rising);
                        return;
                    }

                    session.Outputs[channelName].Triggers.SourceTrigger.DigitalEdge.Configure((DCPowerDigitalEdgeSourceTriggerInputTerminal)triggerSource, DCPowerTriggerEdge.Rising);
                },
                (ZalvaRen session, string channelName, out TriggerType triggerType, out string triggerSource) =>
                {
                    DCPowerSourceTriggerType driverType;
                    DCPowerDigitalEdgeSourceTriggerInputTerminal driverTriggerSource;

                    if (channelName.Equals(Constants.AllChannels))
                    {
                        driverType = session.Triggers.SourceTrigger.Type;
                        driverTriggerSource = session.Triggers.SourceTrigger.DigitalEdge.InputTerminal;
                    }
                    else
                    {
                        driverType = session.Outputs[channelName].Triggers.SourceTrigger.Type;
                        driverTriggerSource = session.Outputs[channelName].Triggers.SourceTrigger.DigitalEdge.InputTerminal;
                    }

                    // The source trigger has its own converter because its driver type enum,
                    // DCPowerSourceTriggerType, differs from the start and pulse enums.
                    triggerType = DriverOperations.SourceTriggerTypeConverter.ConvertValueFromDriver(driverType, TriggerType.Immediate);
                    // The terminal goes back through the explicit string conversion, so a disabled
                    // trigger reports whatever string the None terminal converts to.
                    triggerSource = (string)driverTriggerSource;
                },
                (session, channelName) =>
                {
                    if (channelName.Equals(Constants.AllChannels))
                    {
                        // Disabling resets both the terminal and the type, so a later Query sees
                        // None for each and not a leftover terminal.
                        session.Triggers.SourceTrigger.DigitalEdge.InputTerminal = DCPowerDigitalEdgeSourceTriggerInputTerminal.None;
                        session.Triggers.SourceTrigger.Type = DCPowerSourceTriggerType.None;
                        return;
                    }

                    session.Outputs[channelName].Triggers.SourceTrigger.DigitalEdge.InputTerminal = DCPowerDigitalEdgeSourceTriggerInputTerminal.None;
                    session.Outputs[channelName].Triggers.SourceTrigger.Type = DCPowerSourceTriggerType.None;
                },
                (session, channelName) =>
                {
                    if (channelName.Equals(Constants.AllChannels))
                    {
                        // The software edge is sent on the source trigger, matching the trigger
                        // that the configure lambda armed.
                        session.Triggers.SourceTrigger.SendSoftwareEdgeTrigger();
                        return;
                    }

                    session.Outputs[channelName].Triggers.SourceTrigger.SendSoftwareEdgeTrigger();
                });
        }

        /// <summary>
        /// Same shape as the DC set but on the start trigger. Each trigger object has its own
        /// terminal and type enums, so the three sets repeat the code instead of sharing lambdas.
        /// </summary>
        private static StartTriggerOperationsAction CreateListOperatingModeTriggerOperationsAction()
        {
            return new StartTriggerOperationsAction(
                "StartTrigger",
                "StartTrigger",
                (session, channelName, triggerSource) =>
                {
                    if (channelName.Equals(Constants.AllChannels))
                    {
                        session.Triggers.StartTrigger.DigitalEdge.Configure((DCPowerDigitalEdgeStartTriggerInputTerminal)triggerSource, DCPowerTriggerEdge.Rising);
                        return;
                    }

                    // Per-output form. An unknown channel name fails in the Outputs indexer, not
                    // in this class.
                    session.Outputs[channelName].Triggers.StartTrigger.DigitalEdge.Configure((DCPowerDigitalEdgeStartTriggerInputTerminal)triggerSource, DCPowerTriggerEdge.Rising);
                },
                (ZalvaRen session, string channelName, out TriggerType triggerType, out string triggerSource) =>
                {
                    DCPowerStartTriggerType driverType;
                    DCPowerDigitalEdgeStartTriggerInputTerminal driverTriggerSource;

                    if (channelName.Equals(Constants.AllChannels))
                    {
                        driverType = session.Triggers.StartTrigger.Type;
                        driverTriggerSource = session.Triggers.StartTrigger.DigitalEdge.InputTerminal;
                    }
                    else
                    {
                        driverType = session.Outputs[channelName].Triggers.StartTrigger.Type;
                        driverTriggerSource = session.Outputs[channelName].Triggers.StartTrigger.DigitalEdge.InputTerminal;
                    }

                    // StartTriggerTypeConverter maps DCPowerStartTriggerType, again passing
                    // TriggerType.Immediate as the second argument.
                    triggerType = DriverOperations.StartTriggerTypeConverter.ConvertValueFromDriver(driverType, TriggerType.Immediate);
                    triggerSource = (string)driverTriggerSource;
                },
                (session, channelName) =>
                {
                    if (channelName.Equals(Constants.AllChannels))
                    {
                        // As in the DC set, the terminal is set to None and then the type, on the
                        // same target the other lambdas use for this channel.
                        session.Triggers.StartTrigger.DigitalEdge.InputTerminal = DCPowerDigitalEdgeStartTriggerInputTerminal.None;
                        session.Triggers.StartTrigger.Type = DCPowerStartTriggerType.None;
                        return;
                    }

                    session.Outputs[channelName].Triggers.StartTrigger.DigitalEdge.InputTerminal = DCPowerDigitalEdgeStartTriggerInputTerminal.None;
                    session.Outputs[channelName].Triggers.StartTrigger.Type = DCPowerStartTriggerType.None;
                },
                (session, channelName) =>
                {
                    if (channelName.Equals(Constants.AllChannels))
                    {
                        session.Triggers.StartTrigger.SendSoftwareEdgeTrigger();
                        return;
                    }

                    // Per-output software edge on the start trigger, used when the channel is not
                    // Constants.AllChannels.
                    session.Outputs[channelName].Triggers.StartTrigger.SendSoftwareEdgeTrigger(); 
                });
        }

        /// <summary>
        /// Pulse-trigger set for pulsing modes. It repeats the DC structure with the pulse
        /// trigger's own terminal, type enum and converter.
        /// </summary>
        private static StartTriggerOperationsAction CreatePulseOperatingModeTriggerOperationsAction()
        {
            return new StartTriggerOperationsAction(
                "PulseTrigger",
                "PulseTrigger",
                (session, channelName, triggerSource) =>
                {
                    if (channelName.Equals(Constants.AllChannels))
                    {
                        // As in the other sets, the pulse trigger is always armed on the rising
                        // edge of the given terminal.
                        session.Triggers.PulseTrigger.DigitalEdge.Configure((DCPowerDigitalEdgePulseTriggerInputTerminal)triggerSource, DCPowerTriggerEdge.Rising);
                        return;
                    }

                    session.Outputs[channelName].Triggers.PulseTrigger.DigitalEdge.Configure((DCPowerDigitalEdgePulseTriggerInputTerminal)triggerSource, DCPowerTriggerEdge.Rising);
                },
                (ZalvaRen session, string channelName, out TriggerType triggerType, out string triggerSource) =>
                {
                    DCPowerPulseTriggerType driverType;
                    DCPowerDigitalEdgePulseTriggerInputTerminal driverTriggerSource;

                    if (channelName.Equals(Constants.AllChannels))
                    {
                        driverType = session.Triggers.PulseTrigger.Type;
                        driverTriggerSource = session.Triggers.PulseTrigger.DigitalEdge.InputTerminal;
                    }
                    else
                    {
                        driverType = session.Outputs[channelName].Triggers.PulseTrigger.Type;
                        driverTriggerSource = session.Outputs[channelName].Triggers.PulseTrigger.DigitalEdge.InputTerminal;
                    }

                    // PulseTriggerTypeConverter handles DCPowerPulseTriggerType, so a converter
                    // change for one mode leaves the other two untouched.
                    triggerType = DriverOperations.PulseTriggerTypeConverter.ConvertValueFromDriver(driverType, TriggerType.Immediate);
                    triggerSource = (string)driverTriggerSource;
                },
                (session, channelName) =>
                {
                    if (channelName.Equals(Constants.AllChannels))
                    {
                        // Clearing both values keeps a later Query of the pulse trigger consistent
                        // with a disabled state.
                        session.Triggers.PulseTrigger.DigitalEdge.InputTerminal = DCPowerDigitalEdgePulseTriggerInputTerminal.None;
                        session.Triggers.PulseTrigger.Type = DCPowerPulseTriggerType.None;
                        return;
                    }

                    session.Outputs[channelName].Triggers.PulseTrigger.DigitalEdge.InputTerminal = DCPowerDigitalEdgePulseTriggerInputTerminal.None;
                    session.Outputs[channelName].Triggers.PulseTrigger.Type = DCPowerPulseTriggerType.None;
                },
                (session, channelName) =>
                {
                    if (channelName.Equals(Constants.AllChannels))
                    {
                        session.Triggers.PulseTrigger.SendSoftwareEdgeTrigger();
                        return;
                    }

                    // Per-output software pulse trigger. Like the other per-output calls, it
                    // depends on channelName naming an entry in session.Outputs.
                    session.Outputs[channelName].Triggers.PulseTrigger.SendSoftwareEdgeTrigger();
                });
        }
    }
}
