namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal partial class DaqTask : NationalInstruments.DAQmx.Api.Internal.IDaqTask
    {
        #region ICounterInput Methods

        #region CITwoEdgeSepFirstTermCfg (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CITwoEdgeSepFirstTermCfg property.
        /// </summary>
        public GetCITwoEdgeSepFirstTermCfgDelegate GetCITwoEdgeSepFirstTermCfg { get; set; }

        /// <summary>
        /// Gets the value of the CITwoEdgeSepFirstTermCfg property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCITwoEdgeSepFirstTermCfg(string channel, out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data)
        {
            // The out parameter must be assigned on every path before the method returns, so this
            // default is stored first. With no handler set, callers read the enum member whose
            // underlying value is 0. The literal 0 converts to any enum type without a cast, even
            // when no member is declared with that value.
            data = 0;
            // A handler must assign data through its own out parameter, so the value it writes
            // always replaces the default. Because the interface method is implemented explicitly,
            // this name inside the class means the public delegate property, and the call does not
            // recurse.
            if (GetCITwoEdgeSepFirstTermCfg != null) GetCITwoEdgeSepFirstTermCfg(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CITwoEdgeSepFirstTermCfg property.
        /// </summary>
        public SetCITwoEdgeSepFirstTermCfgDelegate SetCITwoEdgeSepFirstTermCfg { get; set; }

        /// <summary>
        /// Without a handler this write is dropped and nothing is recorded, so a later Get still
        /// returns the default. A test that needs a round trip must set both the Get and the Set
        /// handler.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCITwoEdgeSepFirstTermCfg(string channel, NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data)
        {
            // The channel string and the value pass through unchanged. A null or empty channel is
            // not checked here and reaches the handler as given.
            if (SetCITwoEdgeSepFirstTermCfg != null) SetCITwoEdgeSepFirstTermCfg(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CITwoEdgeSepFirstTermCfg property.
        /// </summary>
        public ResetCITwoEdgeSepFirstTermCfgDelegate ResetCITwoEdgeSepFirstTermCfg { get; set; }

        /// <summary>
        /// Without a handler a reset has no effect, so it cannot be observed unless a test sets
        /// ResetCITwoEdgeSepFirstTermCfg.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCITwoEdgeSepFirstTermCfg(string channel)
        {
            // Only the channel is passed on. Any reset value is up to the handler, since this
            // class keeps no state of its own.
            if (ResetCITwoEdgeSepFirstTermCfg != null) ResetCITwoEdgeSepFirstTermCfg(channel);
        }

        #endregion CITwoEdgeSepFirstTermCfg (Task/Channel property)

        #region CITwoEdgeSepFirstLogicLvlBehavior (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CITwoEdgeSepFirstLogicLvlBehavior property.
        /// </summary>
        public GetCITwoEdgeSepFirstLogicLvlBehaviorDelegate GetCITwoEdgeSepFirstLogicLvlBehavior { get; set; }

        /// <summary>
        /// Gets the value of the CITwoEdgeSepFirstLogicLvlBehavior property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCITwoEdgeSepFirstLogicLvlBehavior(string channel, out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data)
        {
            // This is the default for an unset handler. It is the LogicLvlBehavior value 0, which
            // is not necessarily a named member.
            data = 0;
            // The handler's out assignment replaces the 0 stored above.
            if (GetCITwoEdgeSepFirstLogicLvlBehavior != null) GetCITwoEdgeSepFirstLogicLvlBehavior(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CITwoEdgeSepFirstLogicLvlBehavior property.
        /// </summary>
        public SetCITwoEdgeSepFirstLogicLvlBehaviorDelegate SetCITwoEdgeSepFirstLogicLvlBehavior { get; set; }

        /// <summary>
        /// With no SetCITwoEdgeSepFirstLogicLvlBehavior handler, the value is discarded.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCITwoEdgeSepFirstLogicLvlBehavior(string channel, NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data)
        {
            // The enum value is forwarded as it is, and any out-of-range integer cast to
            // LogicLvlBehavior reaches the handler unchecked.
            if (SetCITwoEdgeSepFirstLogicLvlBehavior != null) SetCITwoEdgeSepFirstLogicLvlBehavior(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CITwoEdgeSepFirstLogicLvlBehavior property.
        /// </summary>
        public ResetCITwoEdgeSepFirstLogicLvlBehaviorDelegate ResetCITwoEdgeSepFirstLogicLvlBehavior { get; set; }

        /// <summary>
        /// This does nothing unless a reset handler is set.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCITwoEdgeSepFirstLogicLvlBehavior(string channel)
        {
            // The reset is forwarded with the channel only.
            if (ResetCITwoEdgeSepFirstLogicLvlBehavior != null) ResetCITwoEdgeSepFirstLogicLvlBehavior(channel);
        }

        #endregion CITwoEdgeSepFirstLogicLvlBehavior (Task/Channel property)

        #region CITwoEdgeSepFirstDigFltrEnable (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CITwoEdgeSepFirstDigFltrEnable property.
        /// </summary>
        public GetCITwoEdgeSepFirstDigFltrEnableDelegate GetCITwoEdgeSepFirstDigFltrEnable { get; set; }

        /// <summary>
        /// Gets the value of the CITwoEdgeSepFirstDigFltrEnable property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCITwoEdgeSepFirstDigFltrEnable(string channel, out int data)
        {
            // The int flag defaults to 0 when no handler is set. Any nonzero value the handler
            // writes comes back unchanged, so values other than 0 and 1 are not normalised.
            data = 0;
            // The handler must assign data, which overwrites the 0 stored above.
            if (GetCITwoEdgeSepFirstDigFltrEnable != null) GetCITwoEdgeSepFirstDigFltrEnable(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CITwoEdgeSepFirstDigFltrEnable property.
        /// </summary>
        public SetCITwoEdgeSepFirstDigFltrEnableDelegate SetCITwoEdgeSepFirstDigFltrEnable { get; set; }

        /// <summary>
        /// The int is forwarded without any range check, so 2 or -1 reach the handler as given.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCITwoEdgeSepFirstDigFltrEnable(string channel, int data)
        {
            // Without a handler the write is lost.
            if (SetCITwoEdgeSepFirstDigFltrEnable != null) SetCITwoEdgeSepFirstDigFltrEnable(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CITwoEdgeSepFirstDigFltrEnable property.
        /// </summary>
        public ResetCITwoEdgeSepFirstDigFltrEnableDelegate ResetCITwoEdgeSepFirstDigFltrEnable { get; set; }

        /// <summary>
        /// A missing handler makes this reset a no-op.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCITwoEdgeSepFirstDigFltrEnable(string channel)
        {
            // Only the channel is passed to the handler.
            if (ResetCITwoEdgeSepFirstDigFltrEnable != null) ResetCITwoEdgeSepFirstDigFltrEnable(channel);
        }

        #endregion CITwoEdgeSepFirstDigFltrEnable (Task/Channel property)

        #region CITwoEdgeSepFirstDigFltrMinPulseWidth (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CITwoEdgeSepFirstDigFltrMinPulseWidth property.
        /// </summary>
        public GetCITwoEdgeSepFirstDigFltrMinPulseWidthDelegate GetCITwoEdgeSepFirstDigFltrMinPulseWidth { get; set; }

        /// <summary>
        /// Gets the value of the CITwoEdgeSepFirstDigFltrMinPulseWidth property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCITwoEdgeSepFirstDigFltrMinPulseWidth(string channel, out double data)
        {
            // The double defaults to 0.0 with no handler. The literal int 0 widens implicitly to
            // double.
            data = 0;
            // The handler's value replaces 0.0, including NaN or negative widths, which are not
            // filtered here.
            if (GetCITwoEdgeSepFirstDigFltrMinPulseWidth != null) GetCITwoEdgeSepFirstDigFltrMinPulseWidth(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CITwoEdgeSepFirstDigFltrMinPulseWidth property.
        /// </summary>
        public SetCITwoEdgeSepFirstDigFltrMinPulseWidthDelegate SetCITwoEdgeSepFirstDigFltrMinPulseWidth { get; set; }

        /// <summary>
        /// Any double, including NaN, infinities and negative values, is forwarded unchanged.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCITwoEdgeSepFirstDigFltrMinPulseWidth(string channel, double data)
        {
            // Without a handler the width is discarded.
            if (SetCITwoEdgeSepFirstDigFltrMinPulseWidth != null) SetCITwoEdgeSepFirstDigFltrMinPulseWidth(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CITwoEdgeSepFirstDigFltrMinPulseWidth property.
        /// </summary>
        public ResetCITwoEdgeSepFirstDigFltrMinPulseWidthDelegate ResetCITwoEdgeSepFirstDigFltrMinPulseWidth { get; set; }

        /// <summary>
        /// This reset is a no-op unless its handler is set.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCITwoEdgeSepFirstDigFltrMinPulseWidth(string channel)
        {
            // The reset is forwarded with the channel only.
            if (ResetCITwoEdgeSepFirstDigFltrMinPulseWidth != null) ResetCITwoEdgeSepFirstDigFltrMinPulseWidth(channel);
        }

        #endregion CITwoEdgeSepFirstDigFltrMinPulseWidth (Task/Channel property)

        #region CITwoEdgeSepFirstDigFltrTimebaseSrc (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CITwoEdgeSepFirstDigFltrTimebaseSrc property.
        /// </summary>
        public GetCITwoEdgeSepFirstDigFltrTimebaseSrcDelegate GetCITwoEdgeSepFirstDigFltrTimebaseSrc { get; set; }

        /// <summary>
        /// Gets the value of the CITwoEdgeSepFirstDigFltrTimebaseSrc property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCITwoEdgeSepFirstDigFltrTimebaseSrc(string channel, out string data)
        {
            // String reads default to null, not an empty string, so callers reading with no
            // handler must cope with null.
            data = null;
            // A handler may also write null or an empty string, and either is returned unchanged.
            if (GetCITwoEdgeSepFirstDigFltrTimebaseSrc != null) GetCITwoEdgeSepFirstDigFltrTimebaseSrc(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CITwoEdgeSepFirstDigFltrTimebaseSrc property.
        /// </summary>
        public SetCITwoEdgeSepFirstDigFltrTimebaseSrcDelegate SetCITwoEdgeSepFirstDigFltrTimebaseSrc { get; set; }

        /// <summary>
        /// A null or empty source string is forwarded without checks.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCITwoEdgeSepFirstDigFltrTimebaseSrc(string channel, string data)
        {
            // Without a handler the source is not stored anywhere.
            if (SetCITwoEdgeSepFirstDigFltrTimebaseSrc != null) SetCITwoEdgeSepFirstDigFltrTimebaseSrc(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CITwoEdgeSepFirstDigFltrTimebaseSrc property.
        /// </summary>
        public ResetCITwoEdgeSepFirstDigFltrTimebaseSrcDelegate ResetCITwoEdgeSepFirstDigFltrTimebaseSrc { get; set; }

        /// <summary>
        /// Without a handler this reset does nothing.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCITwoEdgeSepFirstDigFltrTimebaseSrc(string channel)
        {
            // The reset is forwarded with the channel alone.
            if (ResetCITwoEdgeSepFirstDigFltrTimebaseSrc != null) ResetCITwoEdgeSepFirstDigFltrTimebaseSrc(channel);
        }

        #endregion CITwoEdgeSepFirstDigFltrTimebaseSrc (Task/Channel property)

        #region CITwoEdgeSepFirstDigFltrTimebaseRate (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CITwoEdgeSepFirstDigFltrTimebaseRate property.
        /// </summary>
        public GetCITwoEdgeSepFirstDigFltrTimebaseRateDelegate GetCITwoEdgeSepFirstDigFltrTimebaseRate { get; set; }

        /// <summary>
        /// Gets the value of the CITwoEdgeSepFirstDigFltrTimebaseRate property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCITwoEdgeSepFirstDigFltrTimebaseRate(string channel, out double data)
        {
            // The rate defaults to 0.0 when no handler is set. A caller that divides by this rate
            // would get an infinity or NaN from the default.
            data = 0;
            // The handler's out value replaces the 0.0 default.
            if (GetCITwoEdgeSepFirstDigFltrTimebaseRate != null) GetCITwoEdgeSepFirstDigFltrTimebaseRate(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CITwoEdgeSepFirstDigFltrTimebaseRate property.
        /// </summary>
        public SetCITwoEdgeSepFirstDigFltrTimebaseRateDelegate SetCITwoEdgeSepFirstDigFltrTimebaseRate { get; set; }

        /// <summary>
        /// The rate is forwarded unchanged, and zero or negative rates are not rejected.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCITwoEdgeSepFirstDigFltrTimebaseRate(string channel, double data)
        {
            // Without a handler the rate is dropped.
            if (SetCITwoEdgeSepFirstDigFltrTimebaseRate != null) SetCITwoEdgeSepFirstDigFltrTimebaseRate(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CITwoEdgeSepFirstDigFltrTimebaseRate property.
        /// </summary>
        public ResetCITwoEdgeSepFirstDigFltrTimebaseRateDelegate ResetCITwoEdgeSepFirstDigFltrTimebaseRate { get; set; }

        /// <summary>
        /// This reset is a no-op without a handler.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCITwoEdgeSepFirstDigFltrTimebaseRate(string channel)
        {
            // The reset passes only the channel.
            if (ResetCITwoEdgeSepFirstDigFltrTimebaseRate != null) ResetCITwoEdgeSepFirstDigFltrTimebaseRate(channel);
        }

        #endregion CITwoEdgeSepFirstDigFltrTimebaseRate (Task/Channel property)

        #region CITwoEdgeSepFirstDigSyncEnable (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CITwoEdgeSepFirstDigSyncEnable property.
        /// </summary>
        public GetCITwoEdgeSepFirstDigSyncEnableDelegate GetCITwoEdgeSepFirstDigSyncEnable { get; set; }

        /// <summary>
        /// Gets the value of the CITwoEdgeSepFirstDigSyncEnable property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCITwoEdgeSepFirstDigSyncEnable(string channel, out int data)
        {
            // The int flag defaults to 0 with no handler.
            data = 0;
            // The handler overwrites the default, and nonzero values are returned as they are.
            if (GetCITwoEdgeSepFirstDigSyncEnable != null) GetCITwoEdgeSepFirstDigSyncEnable(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CITwoEdgeSepFirstDigSyncEnable property.
        /// </summary>
        public SetCITwoEdgeSepFirstDigSyncEnableDelegate SetCITwoEdgeSepFirstDigSyncEnable { get; set; }

        /// <summary>
        /// The flag is forwarded unchecked.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCITwoEdgeSepFirstDigSyncEnable(string channel, int data)
        {
            // Without a handler the flag is discarded.
            if (SetCITwoEdgeSepFirstDigSyncEnable != null) SetCITwoEdgeSepFirstDigSyncEnable(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CITwoEdgeSepFirstDigSyncEnable property.
        /// </summary>
        public ResetCITwoEdgeSepFirstDigSyncEnableDelegate ResetCITwoEdgeSepFirstDigSyncEnable { get; set; }

        /// <summary>
        /// Without a handler nothing happens on reset.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCITwoEdgeSepFirstDigSyncEnable(string channel)
        {
            // Only the channel is forwarded.
            if (ResetCITwoEdgeSepFirstDigSyncEnable != null) ResetCITwoEdgeSepFirstDigSyncEnable(channel);
        }

        #endregion CITwoEdgeSepFirstDigSyncEnable (Task/Channel property)

        #region CITwoEdgeSepFirstEdge (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CITwoEdgeSepFirstEdge property.
        /// </summary>
        public GetCITwoEdgeSepFirstEdgeDelegate GetCITwoEdgeSepFirstEdge { get; set; }

        /// <summary>
        /// Gets the value of the CITwoEdgeSepFirstEdge property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCITwoEdgeSepFirstEdge(string channel, out NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            // This defaults to Edge1 value 0. That value may not match any named member.
            data = 0;
            // The handler's assignment replaces the default.
            if (GetCITwoEdgeSepFirstEdge != null) GetCITwoEdgeSepFirstEdge(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CITwoEdgeSepFirstEdge property.
        /// </summary>
        public SetCITwoEdgeSepFirstEdgeDelegate SetCITwoEdgeSepFirstEdge { get; set; }

        /// <summary>
        /// Without a handler, the edge setting is ignored.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCITwoEdgeSepFirstEdge(string channel, NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            // The enum is forwarded without validation.
            if (SetCITwoEdgeSepFirstEdge != null) SetCITwoEdgeSepFirstEdge(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CITwoEdgeSepFirstEdge property.
        /// </summary>
        public ResetCITwoEdgeSepFirstEdgeDelegate ResetCITwoEdgeSepFirstEdge { get; set; }

        /// <summary>
        /// This reset has no effect without a handler.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCITwoEdgeSepFirstEdge(string channel)
        {
            // The reset is forwarded with the channel.
            if (ResetCITwoEdgeSepFirstEdge != null) ResetCITwoEdgeSepFirstEdge(channel);
        }

        #endregion CITwoEdgeSepFirstEdge (Task/Channel property)

        #region CITwoEdgeSepSecondTerm (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CITwoEdgeSepSecondTerm property.
        /// </summary>
        public GetCITwoEdgeSepSecondTermDelegate GetCITwoEdgeSepSecondTerm { get; set; }

        /// <summary>
        /// Gets the value of the CITwoEdgeSepSecondTerm property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCITwoEdgeSepSecondTerm(string channel, out string data)
        {
            // Terminal names read as null, not empty, when no handler is set.
            data = null;
            // Whatever string the handler writes, including null, is returned unchanged.
            if (GetCITwoEdgeSepSecondTerm != null) GetCITwoEdgeSepSecondTerm(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CITwoEdgeSepSecondTerm property.
        /// </summary>
        public SetCITwoEdgeSepSecondTermDelegate SetCITwoEdgeSepSecondTerm { get; set; }

        /// <summary>
        /// The terminal name is not validated, so null or empty values reach the handler.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCITwoEdgeSepSecondTerm(string channel, string data)
        {
            // Without a handler the terminal name is lost.
            if (SetCITwoEdgeSepSecondTerm != null) SetCITwoEdgeSepSecondTerm(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CITwoEdgeSepSecondTerm property.
        /// </summary>
        public ResetCITwoEdgeSepSecondTermDelegate ResetCITwoEdgeSepSecondTerm { get; set; }

        /// <summary>
        /// This reset is a no-op unless its handler is set.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCITwoEdgeSepSecondTerm(string channel)
        {
            // Only the channel is passed on.
            if (ResetCITwoEdgeSepSecondTerm != null) ResetCITwoEdgeSepSecondTerm(channel);
        }

        #endregion CITwoEdgeSepSecondTerm (Task/Channel property)

        #region CITwoEdgeSepSecondTermCfg (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CITwoEdgeSepSecondTermCfg property.
        /// </summary>
        public GetCITwoEdgeSepSecondTermCfgDelegate GetCITwoEdgeSepSecondTermCfg { get; set; }

        /// <summary>
        /// Gets the value of the CITwoEdgeSepSecondTermCfg property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCITwoEdgeSepSecondTermCfg(string channel, out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data)
        {
            // The second terminal configuration defaults to InputTermCfg2 value 0, just as the
            // first one does.
            data = 0;
            // The handler's out value wins over the default.
            if (GetCITwoEdgeSepSecondTermCfg != null) GetCITwoEdgeSepSecondTermCfg(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CITwoEdgeSepSecondTermCfg property.
        /// </summary>
        public SetCITwoEdgeSepSecondTermCfgDelegate SetCITwoEdgeSepSecondTermCfg { get; set; }

        /// <summary>
        /// Without a handler the configuration is discarded.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCITwoEdgeSepSecondTermCfg(string channel, NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data)
        {
            // The enum value is forwarded as given.
            if (SetCITwoEdgeSepSecondTermCfg != null) SetCITwoEdgeSepSecondTermCfg(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CITwoEdgeSepSecondTermCfg property.
        /// </summary>
        public ResetCITwoEdgeSepSecondTermCfgDelegate ResetCITwoEdgeSepSecondTermCfg { get; set; }

        /// <summary>
        /// This reset does nothing without a handler.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCITwoEdgeSepSecondTermCfg(string channel)
        {
            // The reset is forwarded with the channel alone.
            if (ResetCITwoEdgeSepSecondTermCfg != null) ResetCITwoEdgeSepSecondTermCfg(channel);
        }

        #endregion CITwoEdgeSepSecondTermCfg (Task/Channel property)

        #region CITwoEdgeSepSecondLogicLvlBehavior (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CITwoEdgeSepSecondLogicLvlBehavior property.
        /// </summary>
        public GetCITwoEdgeSepSecondLogicLvlBehaviorDelegate GetCITwoEdgeSepSecondLogicLvlBehavior { get; set; }

        /// <summary>
        /// Gets the value of the CITwoEdgeSepSecondLogicLvlBehavior property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCITwoEdgeSepSecondLogicLvlBehavior(string channel, out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data)
        {
            // This defaults to LogicLvlBehavior value 0 when no handler is set.
            data = 0;
            // The handler overwrites the default through its out parameter.
            if (GetCITwoEdgeSepSecondLogicLvlBehavior != null) GetCITwoEdgeSepSecondLogicLvlBehavior(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CITwoEdgeSepSecondLogicLvlBehavior property.
        /// </summary>
        public SetCITwoEdgeSepSecondLogicLvlBehaviorDelegate SetCITwoEdgeSepSecondLogicLvlBehavior { get; set; }

        /// <summary>
        /// Without a handler this write has no effect.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCITwoEdgeSepSecondLogicLvlBehavior(string channel, NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data)
        {
            // The value is forwarded unchanged.
            if (SetCITwoEdgeSepSecondLogicLvlBehavior != null) SetCITwoEdgeSepSecondLogicLvlBehavior(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CITwoEdgeSepSecondLogicLvlBehavior property.
        /// </summary>
        public ResetCITwoEdgeSepSecondLogicLvlBehaviorDelegate ResetCITwoEdgeSepSecondLogicLvlBehavior { get; set; }

        /// <summary>
        /// This reset is a no-op without a handler.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCITwoEdgeSepSecondLogicLvlBehavior(string channel)
        {
            // Only the channel is forwarded.
            if (ResetCITwoEdgeSepSecondLogicLvlBehavior != null) ResetCITwoEdgeSepSecondLogicLvlBehavior(channel);
        }

        #endregion CITwoEdgeSepSecondLogicLvlBehavior (Task/Channel property)

        #region CITwoEdgeSepSecondDigFltrEnable (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CITwoEdgeSepSecondDigFltrEnable property.
        /// </summary>
        public GetCITwoEdgeSepSecondDigFltrEnableDelegate GetCITwoEdgeSepSecondDigFltrEnable { get; set; }

        /// <summary>
        /// Gets the value of the CITwoEdgeSepSecondDigFltrEnable property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCITwoEdgeSepSecondDigFltrEnable(string channel, out int data)
        {
            // The int flag reads 0 with no handler.
            data = 0;
            // The handler's value is returned unmodified.
            if (GetCITwoEdgeSepSecondDigFltrEnable != null) GetCITwoEdgeSepSecondDigFltrEnable(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CITwoEdgeSepSecondDigFltrEnable property.
        /// </summary>
        public SetCITwoEdgeSepSecondDigFltrEnableDelegate SetCITwoEdgeSepSecondDigFltrEnable { get; set; }

        /// <summary>
        /// No range check is done, so any int is forwarded.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCITwoEdgeSepSecondDigFltrEnable(string channel, int data)
        {
            // Without a handler the flag is dropped.
            if (SetCITwoEdgeSepSecondDigFltrEnable != null) SetCITwoEdgeSepSecondDigFltrEnable(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CITwoEdgeSepSecondDigFltrEnable property.
        /// </summary>
        public ResetCITwoEdgeSepSecondDigFltrEnableDelegate ResetCITwoEdgeSepSecondDigFltrEnable { get; set; }

        /// <summary>
        /// Nothing happens on reset unless a handler is set.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCITwoEdgeSepSecondDigFltrEnable(string channel)
        {
            // The reset passes the channel only.
            if (ResetCITwoEdgeSepSecondDigFltrEnable != null) ResetCITwoEdgeSepSecondDigFltrEnable(channel);
        }

        #endregion CITwoEdgeSepSecondDigFltrEnable (Task/Channel property)

        #region CITwoEdgeSepSecondDigFltrMinPulseWidth (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CITwoEdgeSepSecondDigFltrMinPulseWidth property.
        /// </summary>
        public GetCITwoEdgeSepSecondDigFltrMinPulseWidthDelegate GetCITwoEdgeSepSecondDigFltrMinPulseWidth { get; set; }

        /// <summary>
        /// Gets the value of the CITwoEdgeSepSecondDigFltrMinPulseWidth property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCITwoEdgeSepSecondDigFltrMinPulseWidth(string channel, out double data)
        {
            // The width defaults to 0.0 when no handler is set.
            data = 0;
            // The handler's width replaces the default, unfiltered.
            if (GetCITwoEdgeSepSecondDigFltrMinPulseWidth != null) GetCITwoEdgeSepSecondDigFltrMinPulseWidth(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CITwoEdgeSepSecondDigFltrMinPulseWidth property.
        /// </summary>
        public SetCITwoEdgeSepSecondDigFltrMinPulseWidthDelegate SetCITwoEdgeSepSecondDigFltrMinPulseWidth { get; set; }

        /// <summary>
        /// Any double is forwarded, including NaN or negative values.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCITwoEdgeSepSecondDigFltrMinPulseWidth(string channel, double data)
        {
            // Without a handler the width is lost.
            if (SetCITwoEdgeSepSecondDigFltrMinPulseWidth != null) SetCITwoEdgeSepSecondDigFltrMinPulseWidth(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CITwoEdgeSepSecondDigFltrMinPulseWidth property.
        /// </summary>
        public ResetCITwoEdgeSepSecondDigFltrMinPulseWidthDelegate ResetCITwoEdgeSepSecondDigFltrMinPulseWidth { get; set; }

        /// <summary>
        /// This reset is a no-op without its handler.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCITwoEdgeSepSecondDigFltrMinPulseWidth(string channel)
        {
            // Only the channel is forwarded.
            if (ResetCITwoEdgeSepSecondDigFltrMinPulseWidth != null) ResetCITwoEdgeSepSecondDigFltrMinPulseWidth(channel);
        }

        #endregion CITwoEdgeSepSecondDigFltrMinPulseWidth (Task/Channel property)

        #region CITwoEdgeSepSecondDigFltrTimebaseSrc (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CITwoEdgeSepSecondDigFltrTimebaseSrc property.
        /// </summary>
        public GetCITwoEdgeSepSecondDigFltrTimebaseSrcDelegate GetCITwoEdgeSepSecondDigFltrTimebaseSrc { get; set; }

        /// <summary>
        /// Gets the value of the CITwoEdgeSepSecondDigFltrTimebaseSrc property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCITwoEdgeSepSecondDigFltrTimebaseSrc(string channel, out string data)
        {
            // The source reads as null, not empty, with no handler.
            data = null;
            // A handler may return null or an empty string, and either passes through.
            if (GetCITwoEdgeSepSecondDigFltrTimebaseSrc != null) GetCITwoEdgeSepSecondDigFltrTimebaseSrc(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CITwoEdgeSepSecondDigFltrTimebaseSrc property.
        /// </summary>
        public SetCITwoEdgeSepSecondDigFltrTimebaseSrcDelegate SetCITwoEdgeSepSecondDigFltrTimebaseSrc { get; set; }

        /// <summary>
        /// A null source is forwarded without checks.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCITwoEdgeSepSecondDigFltrTimebaseSrc(string channel, string data)
        {
            // Without a handler nothing is stored.
            if (SetCITwoEdgeSepSecondDigFltrTimebaseSrc != null) SetCITwoEdgeSepSecondDigFltrTimebaseSrc(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CITwoEdgeSepSecondDigFltrTimebaseSrc property.
        /// </summary>
        public ResetCITwoEdgeSepSecondDigFltrTimebaseSrcDelegate ResetCITwoEdgeSepSecondDigFltrTimebaseSrc { get; set; }

        /// <summary>
        /// This reset does nothing unless a handler is set.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCITwoEdgeSepSecondDigFltrTimebaseSrc(string channel)
        {
            // The reset is forwarded with the channel.
            if (ResetCITwoEdgeSepSecondDigFltrTimebaseSrc != null) ResetCITwoEdgeSepSecondDigFltrTimebaseSrc(channel);
        }

        #endregion CITwoEdgeSepSecondDigFltrTimebaseSrc (Task/Channel property)

        #region CITwoEdgeSepSecondDigFltrTimebaseRate (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CITwoEdgeSepSecondDigFltrTimebaseRate property.
        /// </summary>
        public GetCITwoEdgeSepSecondDigFltrTimebaseRateDelegate GetCITwoEdgeSepSecondDigFltrTimebaseRate { get; set; }

        /// <summary>
        /// Gets the value of the CITwoEdgeSepSecondDigFltrTimebaseRate property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCITwoEdgeSepSecondDigFltrTimebaseRate(string channel, out double data)
        {
            // The rate defaults to 0.0, so a division by this default yields an infinity or NaN.
            data = 0;
            // The handler's rate replaces the default.
            if (GetCITwoEdgeSepSecondDigFltrTimebaseRate != null) GetCITwoEdgeSepSecondDigFltrTimebaseRate(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CITwoEdgeSepSecondDigFltrTimebaseRate property.
        /// </summary>
        public SetCITwoEdgeSepSecondDigFltrTimebaseRateDelegate SetCITwoEdgeSepSecondDigFltrTimebaseRate { get; set; }

        /// <summary>
        /// Zero or negative rates are forwarded unchanged.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCITwoEdgeSepSecondDigFltrTimebaseRate(string channel, double data)
        {
            // Without a handler the rate is discarded.
            if (SetCITwoEdgeSepSecondDigFltrTimebaseRate != null) SetCITwoEdgeSepSecondDigFltrTimebaseRate(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CITwoEdgeSepSecondDigFltrTimebaseRate property.
        /// </summary>
        public ResetCITwoEdgeSepSecondDigFltrTimebaseRateDelegate ResetCITwoEdgeSepSecondDigFltrTimebaseRate { get; set; }

        /// <summary>
        /// A missing handler makes the reset a no-op.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCITwoEdgeSepSecondDigFltrTimebaseRate(string channel)
        {
            // Only the channel is passed.
            if (ResetCITwoEdgeSepSecondDigFltrTimebaseRate != null) ResetCITwoEdgeSepSecondDigFltrTimebaseRate(channel);
        }

        #endregion CITwoEdgeSepSecondDigFltrTimebaseRate (Task/Channel property)

        #region CITwoEdgeSepSecondDigSyncEnable (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CITwoEdgeSepSecondDigSyncEnable property.
        /// </summary>
        public GetCITwoEdgeSepSecondDigSyncEnableDelegate GetCITwoEdgeSepSecondDigSyncEnable { get; set; }

        /// <summary>
        /// Gets the value of the CITwoEdgeSepSecondDigSyncEnable property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCITwoEdgeSepSecondDigSyncEnable(string channel, out int data)
        {
            // The flag defaults to 0 with no handler.
            data = 0;
            // The handler's value is returned as written.
            if (GetCITwoEdgeSepSecondDigSyncEnable != null) GetCITwoEdgeSepSecondDigSyncEnable(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CITwoEdgeSepSecondDigSyncEnable property.
        /// </summary>
        public SetCITwoEdgeSepSecondDigSyncEnableDelegate SetCITwoEdgeSepSecondDigSyncEnable { get; set; }

        /// <summary>
        /// Any int is forwarded unchecked.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCITwoEdgeSepSecondDigSyncEnable(string channel, int data)
        {
            // Without a handler the flag is dropped.
            if (SetCITwoEdgeSepSecondDigSyncEnable != null) SetCITwoEdgeSepSecondDigSyncEnable(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CITwoEdgeSepSecondDigSyncEnable property.
        /// </summary>
        public ResetCITwoEdgeSepSecondDigSyncEnableDelegate ResetCITwoEdgeSepSecondDigSyncEnable { get; set; }

        /// <summary>
        /// This reset has no effect without a handler.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCITwoEdgeSepSecondDigSyncEnable(string channel)
        {
            // The reset is forwarded with the channel.
            if (ResetCITwoEdgeSepSecondDigSyncEnable != null) ResetCITwoEdgeSepSecondDigSyncEnable(channel);
        }

        #endregion CITwoEdgeSepSecondDigSyncEnable (Task/Channel property)

        #region CITwoEdgeSepSecondEdge (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CITwoEdgeSepSecondEdge property.
        /// </summary>
        public GetCITwoEdgeSepSecondEdgeDelegate GetCITwoEdgeSepSecondEdge { get; set; }

        /// <summary>
        /// Gets the value of the CITwoEdgeSepSecondEdge property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCITwoEdgeSepSecondEdge(string channel, out NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            // The edge defaults to Edge1 value 0.
            data = 0;
            // The handler's assignment replaces the default.
            if (GetCITwoEdgeSepSecondEdge != null) GetCITwoEdgeSepSecondEdge(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CITwoEdgeSepSecondEdge property.
        /// </summary>
        public SetCITwoEdgeSepSecondEdgeDelegate SetCITwoEdgeSepSecondEdge { get; set; }

        /// <summary>
        /// Without a handler the edge is ignored.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCITwoEdgeSepSecondEdge(string channel, NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            // The enum value is forwarded unvalidated.
            if (SetCITwoEdgeSepSecondEdge != null) SetCITwoEdgeSepSecondEdge(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CITwoEdgeSepSecondEdge property.
        /// </summary>
        public ResetCITwoEdgeSepSecondEdgeDelegate ResetCITwoEdgeSepSecondEdge { get; set; }

        /// <summary>
        /// This reset is a no-op without a handler.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCITwoEdgeSepSecondEdge(string channel)
        {
            // Only the channel is passed.
            if (ResetCITwoEdgeSepSecondEdge != null) ResetCITwoEdgeSepSecondEdge(channel);
        }

        #endregion CITwoEdgeSepSecondEdge (Task/Channel property)

        #region CISemiPeriodUnits (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CISemiPeriodUnits property.
        /// </summary>
        public GetCISemiPeriodUnitsDelegate GetCISemiPeriodUnits { get; set; }

        /// <summary>
        /// Gets the value of the CISemiPeriodUnits property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCISemiPeriodUnits(string channel, out NationalInstruments.DAQmx.Api.Internal.TimeUnits3 data)
        {
            // The units default to TimeUnits3 value 0, which may not be a named member.
            data = 0;
            // The handler's out value replaces the default.
            if (GetCISemiPeriodUnits != null) GetCISemiPeriodUnits(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CISemiPeriodUnits property.
        /// </summary>
        public SetCISemiPeriodUnitsDelegate SetCISemiPeriodUnits { get; set; }

        /// <summary>
        /// Without a handler the units setting is discarded.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCISemiPeriodUnits(string channel, NationalInstruments.DAQmx.Api.Internal.TimeUnits3 data)
        {
            // The units are forwarded unchanged.
            if (SetCISemiPeriodUnits != null) SetCISemiPeriodUnits(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CISemiPeriodUnits property.
        /// </summary>
        public ResetCISemiPeriodUnitsDelegate ResetCISemiPeriodUnits { get; set; }

        /// <summary>
        /// This reset does nothing unless a handler is set.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCISemiPeriodUnits(string channel)
        {
            // The reset passes the channel only.
            if (ResetCISemiPeriodUnits != null) ResetCISemiPeriodUnits(channel);
        }

        #endregion CISemiPeriodUnits (Task/Channel property)

        #region CISemiPeriodTerm (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CISemiPeriodTerm property.
        /// </summary>
        public GetCISemiPeriodTermDelegate GetCISemiPeriodTerm { get; set; }

        /// <summary>
        /// Gets the value of the CISemiPeriodTerm property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCISemiPeriodTerm(string channel, out string data)
        {
            // The terminal reads as null, not an empty string, when no handler is set.
            data = null;
            // A null or empty value from the handler is returned unchanged.
            if (GetCISemiPeriodTerm != null) GetCISemiPeriodTerm(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CISemiPeriodTerm property.
        /// </summary>
        public SetCISemiPeriodTermDelegate SetCISemiPeriodTerm { get; set; }

        /// <summary>
        /// The terminal name is forwarded without validation.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCISemiPeriodTerm(string channel, string data)
        {
            // Without a handler the name is lost.
            if (SetCISemiPeriodTerm != null) SetCISemiPeriodTerm(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CISemiPeriodTerm property.
        /// </summary>
        public ResetCISemiPeriodTermDelegate ResetCISemiPeriodTerm { get; set; }

        /// <summary>
        /// This reset is a no-op without a handler.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCISemiPeriodTerm(string channel)
        {
            // Only the channel is forwarded.
            if (ResetCISemiPeriodTerm != null) ResetCISemiPeriodTerm(channel);
        }

        #endregion CISemiPeriodTerm (Task/Channel property)

        #region CISemiPeriodTermCfg (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CISemiPeriodTermCfg property.
        /// </summary>
        public GetCISemiPeriodTermCfgDelegate GetCISemiPeriodTermCfg { get; set; }

        /// <summary>
        /// Gets the value of the CISemiPeriodTermCfg property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCISemiPeriodTermCfg(string channel, out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data)
        {
            // The configuration defaults to InputTermCfg2 value 0.
            data = 0;
            // The handler overwrites the default.
            if (GetCISemiPeriodTermCfg != null) GetCISemiPeriodTermCfg(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CISemiPeriodTermCfg property.
        /// </summary>
        public SetCISemiPeriodTermCfgDelegate SetCISemiPeriodTermCfg { get; set; }

        /// <summary>
        /// Without a handler this write is dropped.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCISemiPeriodTermCfg(string channel, NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data)
        {
            // The enum value is forwarded as given.
            if (SetCISemiPeriodTermCfg != null) SetCISemiPeriodTermCfg(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CISemiPeriodTermCfg property.
        /// </summary>
        public ResetCISemiPeriodTermCfgDelegate ResetCISemiPeriodTermCfg { get; set; }

        /// <summary>
        /// Nothing happens on reset without a handler.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCISemiPeriodTermCfg(string channel)
        {
            // The reset is forwarded with the channel.
            if (ResetCISemiPeriodTermCfg != null) ResetCISemiPeriodTermCfg(channel);
        }

        #endregion CISemiPeriodTermCfg (Task/Channel property)

        #region CISemiPeriodLogicLvlBehavior (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CISemiPeriodLogicLvlBehavior property.
        /// </summary>
        public GetCISemiPeriodLogicLvlBehaviorDelegate GetCISemiPeriodLogicLvlBehavior { get; set; }

        /// <summary>
        /// Gets the value of the CISemiPeriodLogicLvlBehavior property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCISemiPeriodLogicLvlBehavior(string channel, out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data)
        {
            // This defaults to LogicLvlBehavior value 0.
            data = 0;
            // The handler's value replaces the default.
            if (GetCISemiPeriodLogicLvlBehavior != null) GetCISemiPeriodLogicLvlBehavior(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CISemiPeriodLogicLvlBehavior property.
        /// </summary>
        public SetCISemiPeriodLogicLvlBehaviorDelegate SetCISemiPeriodLogicLvlBehavior { get; set; }

        /// <summary>
        /// Without a handler the setting is ignored.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCISemiPeriodLogicLvlBehavior(string channel, NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data)
        {
            // The value is forwarded unchanged.
            if (SetCISemiPeriodLogicLvlBehavior != null) SetCISemiPeriodLogicLvlBehavior(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CISemiPeriodLogicLvlBehavior property.
        /// </summary>
        public ResetCISemiPeriodLogicLvlBehaviorDelegate ResetCISemiPeriodLogicLvlBehavior { get; set; }

        /// <summary>
        /// This reset is a no-op without a handler.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCISemiPeriodLogicLvlBehavior(string channel)
        {
            // Only the channel is passed.
            if (ResetCISemiPeriodLogicLvlBehavior != null) ResetCISemiPeriodLogicLvlBehavior(channel);
        }

        #endregion CISemiPeriodLogicLvlBehavior (Task/Channel property)

        #region CISemiPeriodDigFltrEnable (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CISemiPeriodDigFltrEnable property.
        /// </summary>
        public GetCISemiPeriodDigFltrEnableDelegate GetCISemiPeriodDigFltrEnable { get; set; }

        /// <summary>
        /// Gets the value of the CISemiPeriodDigFltrEnable property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCISemiPeriodDigFltrEnable(string channel, out int data)
        {
            // The flag reads 0 with no handler.
            data = 0;
            // Nonzero handler values are returned as they are.
            if (GetCISemiPeriodDigFltrEnable != null) GetCISemiPeriodDigFltrEnable(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CISemiPeriodDigFltrEnable property.
        /// </summary>
        public SetCISemiPeriodDigFltrEnableDelegate SetCISemiPeriodDigFltrEnable { get; set; }

        /// <summary>
        /// Any int is forwarded without a range check.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCISemiPeriodDigFltrEnable(string channel, int data)
        {
            // Without a handler the flag is lost.
            if (SetCISemiPeriodDigFltrEnable != null) SetCISemiPeriodDigFltrEnable(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CISemiPeriodDigFltrEnable property.
        /// </summary>
        public ResetCISemiPeriodDigFltrEnableDelegate ResetCISemiPeriodDigFltrEnable { get; set; }

        /// <summary>
        /// This reset does nothing unless a handler is set.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCISemiPeriodDigFltrEnable(string channel)
        {
            // The reset passes the channel only.
            if (ResetCISemiPeriodDigFltrEnable != null) ResetCISemiPeriodDigFltrEnable(channel);
        }

        #endregion CISemiPeriodDigFltrEnable (Task/Channel property)

        #region CISemiPeriodDigFltrMinPulseWidth (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CISemiPeriodDigFltrMinPulseWidth property.
        /// </summary>
        public GetCISemiPeriodDigFltrMinPulseWidthDelegate GetCISemiPeriodDigFltrMinPulseWidth { get; set; }

        /// <summary>
        /// Gets the value of the CISemiPeriodDigFltrMinPulseWidth property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCISemiPeriodDigFltrMinPulseWidth(string channel, out double data)
        {
            // The width defaults to 0.0 with no handler.
            data = 0;
            // The handler's width replaces the default.
            if (GetCISemiPeriodDigFltrMinPulseWidth != null) GetCISemiPeriodDigFltrMinPulseWidth(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CISemiPeriodDigFltrMinPulseWidth property.
        /// </summary>
        public SetCISemiPeriodDigFltrMinPulseWidthDelegate SetCISemiPeriodDigFltrMinPulseWidth { get; set; }

        /// <summary>
        /// Any double is forwarded, including NaN.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCISemiPeriodDigFltrMinPulseWidth(string channel, double data)
        {
            // Without a handler the width is discarded.
            if (SetCISemiPeriodDigFltrMinPulseWidth != null) SetCISemiPeriodDigFltrMinPulseWidth(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CISemiPeriodDigFltrMinPulseWidth property.
        /// </summary>
        public ResetCISemiPeriodDigFltrMinPulseWidthDelegate ResetCISemiPeriodDigFltrMinPulseWidth { get; set; }

        /// <summary>
        /// This reset is a no-op without a handler.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCISemiPeriodDigFltrMinPulseWidth(string channel)
        {
            // Only the channel is forwarded.
            if (ResetCISemiPeriodDigFltrMinPulseWidth != null) ResetCISemiPeriodDigFltrMinPulseWidth(channel);
        }

        #endregion CISemiPeriodDigFltrMinPulseWidth (Task/Channel property)

        #region CISemiPeriodDigFltrTimebaseSrc (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CISemiPeriodDigFltrTimebaseSrc property.
        /// </summary>
        public GetCISemiPeriodDigFltrTimebaseSrcDelegate GetCISemiPeriodDigFltrTimebaseSrc { get; set; }

        /// <summary>
        /// Gets the value of the CISemiPeriodDigFltrTimebaseSrc property.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCISemiPeriodDigFltrTimebaseSrc(string channel, out string data)
        {
            // The source reads as null when no handler is set.
            data = null;
            // Null or empty strings from the handler pass through unchanged.
            if (GetCISemiPeriodDigFltrTimebaseSrc != null) GetCISemiPeriodDigFltrTimebaseSrc(channel, out data);
        }
             
        /// <summary>
        /// Sets the value of the CISemiPeriodDigFltrTimebaseSrc property.
        /// </summary>
        public SetCISemiPeriodDigFltrTimebaseSrcDelegate SetCISemiPeriodDigFltrTimebaseSrc { get; set; }

        /// <summary>
        /// The source is forwarded without checks.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCISemiPeriodDigFltrTimebaseSrc(string channel, string data)
        {
            // Without a handler nothing is stored.
            if (SetCISemiPeriodDigFltrTimebaseSrc != null) SetCISemiPeriodDigFltrTimebaseSrc(channel, data);
        }

        /// <summary>
        /// Gets a delegate used to reset the CISemiPeriodDigFltrTimebaseSrc property.
        /// </summary>
        public ResetCISemiPeriodDigFltrTimebaseSrcDelegate ResetCISemiPeriodDigFltrTimebaseSrc { get; set; }

        /// <summary>
        /// This reset has no effect without a handler.
        /// </summary>
        void  NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCISemiPeriodDigFltrTimebaseSrc(string channel)
        {
            // The reset is forwarded with the channel.
            if (ResetCISemiPeriodDigFltrTimebaseSrc != null) ResetCISemiPeriodDigFltrTimebaseSrc(channel);
        }

        #endregion CISemiPeriodDigFltrTimebaseSrc (Task/Channel property)

        #region CISemiPeriodDigFltrTimebaseRate (Task/Channel property)

        /// <summary>
        /// Gets a delegate used to get the CISemiPeriodDigFltrTimebaseRate property.
        /// </summary>
        public GetCISemiPeriodDigFltrTimebaseRateDelegate GetCISemiPeriodDigFltrTimebaseRate { get; set; }
        #endregion CISemiPeriodDigFltrTimebaseRate (Task/Channel property)

        #endregion ICounterInput Methods

    }
}
