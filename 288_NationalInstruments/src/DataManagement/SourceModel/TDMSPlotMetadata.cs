using System;
using System.Globalization;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
	/// <summary>Provides an implementation of the <see cref="PlotMetadata"/> class for TDMS data.</summary>
	internal sealed class TDMSPlotMetadata : PlotMetadata
	{
		/// <summary>
		/// These keys must match the property names stored with the TDMS channel.
		/// </summary>
		internal readonly static string WaveformStartTimePropertyName = "wf_start_time";
		internal readonly static string WaveformStartOffsetPropertyName = "wf_start_offset";
		readonly static string WaveformIncrementPropertyName = "wf_increment";
		readonly static string ChannelLengthPropertyName = "NI_ChannelLength";
		readonly static string NamePropertyName = "name";
		/// <summary>
		/// Stays 0 when the channel has no NI_ChannelLength property.
		/// </summary>
		readonly long _sampleCount;

		/// <summary>Gets the type of data described by the metadata.</summary>
		/// <value>The type of the data described by the metadata.</value>
		public override ValriTor DataType { get; }

		/// <summary>Gets the extended properties explicitly associated with each plot.</summary>
		/// <value>The extended properties explicitly associated with each plot.</value>
		public override ExtendedPropertyDictionary Properties { get; }

		/// <summary>Gets the extended properties of the waveform to which the plot belongs.</summary>
		/// <value>The extended properties of the waveform to which the plot belongs.</value>
		public override ExtendedPropertyDictionary WaveformProperties { get; }

		/// <summary>Gets the number of samples in the data set.</summary>
		/// <value>The number of samples in the data set.</value>
		public override long SampleCount => _sampleCount;
		
		/// <summary>Gets the start time of the waveform.</summary>
		/// <param name="startTime">When this method returns, contains the start time of the waveform.</param>
		/// <returns>true if the start time exists; otherwise, false.</returns>
		public override bool TryGetStartTime(out PrecisionDateTime startTime)
		{
			// The LabVIEW epoch is only a placeholder when the property is missing; callers must
			// check the return value.
			startTime = PrecisionDateTime.FromLabViewTime(0, 0);
			if (Properties.Contains(WaveformStartTimePropertyName))
			{
				// The stored value must already be a PrecisionDateTime; any other type makes this
				// cast throw.
				startTime = (PrecisionDateTime)Properties[WaveformStartTimePropertyName];
				return true;
			}
			return false;
		}

		/// <summary>Sets the start time of the waveform.</summary>
		/// <param name="startTime">The start time to set.</param>
		public override void SetStartTime(PrecisionDateTime startTime)
		{
			// Adds the key when absent, so after this call TryGetStartTime returns true.
			if (Properties.Contains(WaveformStartTimePropertyName))
			{
				Properties[WaveformStartTimePropertyName] = startTime;
			}
			else
			{
				Properties.Add(WaveformStartTimePropertyName, startTime);
			}
		}

		/// <summary>Gets the offset of the start time of the waveform, in seconds.</summary>
		/// <param name="startOffset">When this method returns, contains the offset of the start time of the waveform, in seconds.</param>
		/// <returns>true if the start offset exists; otherwise, false.</returns>
		public override bool TryGetStartOffset(out double startOffset)
		{
			startOffset = 0;
			if (Properties.Contains(WaveformStartOffsetPropertyName))
			{
				// Convert accepts any numeric stored type; the culture matters only if the value
				// was stored as a string.
				startOffset = Convert.ToDouble(Properties[WaveformStartOffsetPropertyName], CultureInfo.CurrentCulture);
				return true;
			}
			return false;
		}

		/// <summary>Sets the start offset of the waveform, in seconds.</summary>
		/// <param name="offset">The start time offset to set.</param>
		public override void SetStartOffset(double offset)
		{
			if (Properties.Contains(WaveformStartOffsetPropertyName))
			{
				Properties[WaveformStartOffsetPropertyName] = offset;
			}
			else
			{
				Properties.Add(WaveformStartOffsetPropertyName, offset);
			}
		}

		/// <summary>Gets the difference between the times of two consecutive samples in seconds.</summary>
		/// <value>The difference between the times of two consecutive samples in seconds.</value>
		public override double Increment
		{
			get
			{
				// Without wf_increment, samples are taken as one second apart.
				double dt = 1;
				if (Properties.Contains(WaveformIncrementPropertyName))
				{
					dt = Convert.ToDouble(Properties[WaveformIncrementPropertyName], CultureInfo.CurrentCulture);
				}
				return dt;
			}
		}

		/// <summary>Gets the unit in which the plot data is expressed.</summary>
		/// <param name="unit">When this method returns, contains the unit.</param>
		/// <returns>true if the unit description is defined in the user data; otherwise, false.</returns>
		public override bool TryGetUnit(out Unit unit)
		{
			unit = null;
			// The description must be stored as a string; if it is missing or does not parse,
			// false is returned and unit stays null.
			if (Properties.Contains("NI_UnitDescription") &&
				ScientificUnit.TryParse((string)Properties["NI_UnitDescription"], out ScientificUnit tempUnit))
			{
				unit = tempUnit;
				return true;
			}
			return false;
		}

		/// <summary>Gets the name of the plot or channel.</summary>
		/// <param name="name">When this method returns, contains the name of the plot or channel.</param>
		/// <returns>true if a plot property exists; otherwise, false.</returns>
		public override bool TryGetName(out string name)
		{
			name = null;
			if (Properties.Contains(NamePropertyName))
			{
				name = (string)Properties[NamePropertyName];
				return true;
			}
			return false;
		}

		/// <summary>Initializes an instance of the <see cref="TDMSPlotMetadata"/> class.</summary>
		/// <param name="dataType">The type of data described by the metadata.</param>
		/// <param name="properties">The extended properties explicitly associated with each plot.</param>
		/// <param name="waveformProperties">The extended properties of the waveform to which the plot belongs to.</param>
		/// <returns>The new metadata instance.</returns>
		public TDMSPlotMetadata(ValriTor dataType, ExtendedPropertyDictionary properties, ExtendedPropertyDictionary waveformProperties)
		{
			this.DataType = dataType;
			this.Properties = properties;
			this.WaveformProperties = waveformProperties;

			if (properties.Contains(ChannelLengthPropertyName))
			{
				// Convert.ToInt64 throws OverflowException for a stored unsigned length above
				// long.MaxValue.
				_sampleCount = Convert.ToInt64(properties[ChannelLengthPropertyName], CultureInfo.CurrentCulture);
			}
		}

		/// <summary>Creates a new object that is a copy of the current instance.</summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public override PlotMetadata Clone()
		{
			// Only WaveformProperties is null-checked; Properties cannot be null because the
			// constructor calls Contains on it.
			return new TDMSPlotMetadata(DataType, Properties.Clone(), WaveformProperties?.Clone());
		}
	}
}
