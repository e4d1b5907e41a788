using System;
using System.Collections;
using System.Web;

using NationalInstruments;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Provides extensibility so that the <see cref="DigitalWaveform"/>
	/// state management can be customized.
	/// </summary>
    [Serializable()]
    [System.ComponentModel.TypeConverter(typeof(NationalInstruments.UI.Converters.DigitalWaveformStateManagementConverter))]
	public abstract class DigitalWaveformStateManagement : EnumObject
	{
		#region Static Members

		/// <summary>
		/// Shared Save and Load for the stores that keep waveforms in a Hashtable obtained from a
		/// StateManagementBroker. Subclasses only choose the broker.
		/// </summary>
		private abstract class AbstractDigitalWaveformStateManagement : DigitalWaveformStateManagement
		{
			#region Static Members
            private static readonly DigitalWaveform[] s_defaultValue = new DigitalWaveform[0];
			/// <summary>
			/// There is one fixed key per context Hashtable, so each Save replaces the waveforms
			/// from any earlier save in that context.
			/// </summary>
			private const string s_waveformsKey = "DigitalWaveforms";
			#endregion

			#region Public Methods

			public override void Save(object context, DigitalWaveformStateManagementArgs args)
			{
                if (args == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("args");
				}

                // If the broker gives no Hashtable for this context, Save silently stores nothing.
                Hashtable contextHash = StateManagementBroker.GetStateObjectForContext(context);
				if (contextHash != null)
				{
					DigitalWaveform[] waveforms = args.GetWaveforms();
					// The array reference from the args is stored as is. Later changes to its
					// elements are visible to a later Load.
					contextHash[s_waveformsKey] = waveforms;
				}
			}

			public override void Load(object context, DigitalWaveformStateManagementArgs args)
			{
                if (args == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("args");
				}

				// A shared, zero-length array. Load therefore never passes null to SetWaveforms,
				// which would throw.
				DigitalWaveform[] waveforms = s_defaultValue;
                Hashtable contextHash = StateManagementBroker.GetStateObjectForContext(context);
				if(contextHash != null && contextHash.ContainsKey(s_waveformsKey))
				{
					// An entry of any other type under the key is ignored, and the empty default
					// is used.
					DigitalWaveform[] tmp = contextHash[s_waveformsKey] as DigitalWaveform[];
					if(tmp != null)
					{
						waveforms = tmp;
					}
				}
				args.SetWaveforms(waveforms);
			}

			#endregion

			#region Abstract Properties

			/// <summary>
			/// Supplies the store. It is ServerCache or SessionState in the subclasses below.
			/// </summary>
			protected abstract StateManagementBroker StateManagementBroker
			{
				get;
			}

			#endregion
		}

		#endregion

		#region Static Instances

		/// <summary>
		/// Singleton instances, returned by the None, ServerCache and SessionState properties.
		/// </summary>
		private static readonly DigitalWaveformStateManagement NoneStateManagement = new NoneDigitalWaveformStateManagement();
		private static readonly DigitalWaveformStateManagement ServerCacheStateManagement = new ServerCacheDigitalWaveformStateManagement();
		private static readonly DigitalWaveformStateManagement SessionStateStateManagement = new SessionStateDigitalWaveformStateManagement();
        #endregion

		#region Public Instances

        /// <summary>
        /// Both methods do nothing. Load leaves the waveforms that the args were built with
        /// unchanged.
        /// </summary>
        private class NoneDigitalWaveformStateManagement : DigitalWaveformStateManagement
        {
            public override string Name
            {
                get { return "None"; }
            }

            public override void Save(object context, DigitalWaveformStateManagementArgs args)
            {
            }

            public override void Load(object context, DigitalWaveformStateManagementArgs args)
            {
            }
        }

        private class ServerCacheDigitalWaveformStateManagement : AbstractDigitalWaveformStateManagement
        {
            public override string Name
            {
                get { return "ServerCache"; }
            }

            protected override StateManagementBroker StateManagementBroker
            {
                get { return StateManagementBroker.ServerCache; }
            }
        }

        private class SessionStateDigitalWaveformStateManagement : AbstractDigitalWaveformStateManagement
        {
            public override string Name
            {
                get { return "SessionState"; }
            }

            protected override StateManagementBroker StateManagementBroker
            {
                get { return StateManagementBroker.SessionState; }

            }
        }

        #endregion

        /// <summary>
        /// Saves the current waveforms.
        /// </summary>
        /// <param name="context">An object describing the context of the operation.</param>
        /// <param name="args">Arguments for state management.</param>
        public abstract void Save(object context, DigitalWaveformStateManagementArgs args);

        /// <summary>
        /// Loads the last saved waveforms.
        /// </summary>
        /// <param name="context">An object describing the context of the operation.</param>
        /// <param name="args">Arguments for state management.</param>
        public abstract void Load(object context, DigitalWaveformStateManagementArgs args);

        /// <summary>
        /// Gets the underlying type (<see cref="DigitalWaveformStateManagement"/>) of the <see cref="DigitalWaveformStateManagement"/>.
        /// </summary>
        public sealed override Type UnderlyingType
        {
            get
            {
                return typeof(DigitalWaveformStateManagement);
            }
        }

		/// <summary>
		/// Gets a <see cref="DigitalWaveformStateManagement"/> that does not
		/// maintain waveforms across page refreshes.
		/// </summary>
		public static DigitalWaveformStateManagement None
		{
			get
			{
				return NoneStateManagement;
			}
		}

		/// <summary>
		/// Gets a <see cref="DigitalWaveformStateManagement"/> that will keep
		/// track of waveforms through the HTTP Server Cache.
		/// </summary>
		public static DigitalWaveformStateManagement ServerCache
		{
			get
			{
				return ServerCacheStateManagement;
			}
		}

		/// <summary>
		/// Gets a <see cref="DigitalWaveformStateManagement"/> that will keep
		/// track of waveforms through the HTTP Session State.
		/// </summary>
		public static DigitalWaveformStateManagement SessionState
		{
			get
			{
				return SessionStateStateManagement;
			}
		}
	}
}
