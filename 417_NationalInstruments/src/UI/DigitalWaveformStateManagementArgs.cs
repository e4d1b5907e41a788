using System.Web;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// This class is the argument for <see cref="DigitalWaveformStateManagement"/>
	/// methods <see cref="DigitalWaveformStateManagement.Save"/> and <see cref="DigitalWaveformStateManagement.Load"/>.
	/// </summary>
	public class DigitalWaveformStateManagementArgs : StateManagementArgs
	{
        /// <summary>
        /// Constructs a new instance of the <see cref="DigitalWaveformStateManagementArgs"/> class.
        /// </summary>
        /// <param name="context">The current HttpContext for the graph</param>
        /// <param name="stateId">The state ID being requested.
        /// Use this value as the key when saving state.
        /// </param>
        /// <param name="waveforms">An array of DigitalWaveforms</param>
		public DigitalWaveformStateManagementArgs(HttpContext context, string stateId, DigitalWaveform[] waveforms)
            : base(context, stateId)
		{
            // The args never hold a null array. Save and the state stores can read it without
            // checking.
            if (waveforms == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveforms");
            }

            // The caller's array is kept by reference and not copied.
            m_waveforms = waveforms;
		}

        /// <summary>
        /// Gets the <see cref="DigitalWaveform"/> from these args.
        /// </summary>
        /// <returns>An array of DigitalWaveforms</returns>
        public DigitalWaveform[] GetWaveforms()
		{
			return m_waveforms;
		}

        /// <summary>
        /// Sets the <see cref="DigitalWaveform"/> for these args.
        /// </summary>
        /// <param name="waveforms">An array of DigitalWaveforms</param>
		public void SetWaveforms(DigitalWaveform[] waveforms)
		{
            // This keeps the non-null rule for values set after construction, such as those from
            // Load.
            if (waveforms == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveforms");
            }

            m_waveforms = waveforms;
		}

        #region Private Members
        private DigitalWaveform[] m_waveforms;
        #endregion
    }
}
