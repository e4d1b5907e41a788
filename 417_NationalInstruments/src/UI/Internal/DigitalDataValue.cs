#region Using directives


#endregion

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Digital Data Manager will have a list of these objects for each digital plot.
	/// </summary>
    internal class DigitalDataValue
	{
		/// <summary>
		/// A plain value pair that is set once and never changed after construction.
		/// </summary>
		private int m_sampleIndex;
		private double m_dataValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalDataValue"/> class.
        /// </summary>
		/// <param name="sampleIndex">index of the sample</param>
		/// <param name="dataValue">value of the sample</param>
		public DigitalDataValue(int sampleIndex, double dataValue)
		{
			m_sampleIndex = sampleIndex;
			m_dataValue = dataValue;
		}

        /// <summary>
		/// Gets the index of the sample.
        /// </summary>
		/// <remarks>
		/// <para> Each digital plot has sample index which starts from 0 for the</para>
		/// <para> first sample in the plot. For a given sample index the plot keeps</para>
		/// <para> the latest value of the sample received.</para>
		/// </remarks>
		/// <value>The index of the sample.</value>
		public int SampleIndex
		{
			get
			{
				return m_sampleIndex;
			}
		}

		/// <summary>
		/// Gets the data value.
		/// </summary>
		/// <remarks>
		/// <para> The sample describes digital state which can be either true</para>
		/// <para> represented by double value 1 or false represented by double</para>
		/// <para>value 0.</para>
		/// </remarks>
		/// <value>The data value.</value>
		public double DataValue
		{
			get
			{
				return m_dataValue;
			}
		}
    }
}
