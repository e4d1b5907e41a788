using System;
using System.ComponentModel;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
    /// <summary>
	/// Defines an interface for converting a waveform samples data to plot data.
	/// </summary>
	[Serializable]
    [TypeConverter(typeof(NationalInstruments.UI.Converters.AnalogWaveformPlotScaleModeConverter))]
    public abstract class AnalogWaveformPlotScaleMode : EnumObject
	{
		/// <summary>
        /// Returns the plot data from specified data values of type <see cref="AnalogWaveform&lt;TData&gt;"/>.
		/// </summary>
		/// <param name="waveform">The waveform with the plot data.</param>
		/// <returns>The plot data.</returns>
		public abstract double[] GetPlotData<TData>(AnalogWaveform<TData> waveform);

		/// <summary>
        /// Gets the plot scale mode that returns raw plot data of type double.
		/// </summary>
		public static AnalogWaveformPlotScaleMode Raw
		{
			// Each access builds a new instance, so comparing by reference fails; the == operator
			// compares by type instead.
			get { return new RawImpl(); }
        }

		/// <summary>
        /// Gets the plot-scale-mode return scaled waveform samples data. 
        /// Use this value when the sample is of either complex data type or simple data type and does not specify scaling coefficient.
		/// </summary>
        public static AnalogWaveformPlotScaleMode Scaled
		{
			get { return new ScaledImpl(); }
		}

		/// <summary>
        /// Determines whether the specified <see cref="AnalogWaveformPlotScaleMode"/> is equal to the current instance.
		/// </summary>
		/// <param name="obj">The AnalogWaveformPlotScaleMode to test for equality with the current instance. </param>
		/// <returns>A Boolean value indicating whether the two instances are equal.</returns>
		public override bool Equals(Object obj)
		{
			// Defers to the base class, while == compares types, so the two equality checks may
			// disagree.
			return base.Equals(obj);
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>The hash code for the <see cref="AnalogWaveformPlotScaleMode"/>.</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Determines whether instance of <see cref="AnalogWaveformPlotScaleMode"/> is equal to the specified object.
		/// </summary>
		/// <param name="source">The <see cref="AnalogWaveformPlotScaleMode"/>.</param>
		/// <param name="destination">The object to compare with the current object.</param>
		/// <returns>A Boolean value indicating whether the two instances are equal.</returns>
		public static bool operator ==(AnalogWaveformPlotScaleMode source, AnalogWaveformPlotScaleMode destination)
		{
            // If both are null then equal.
			if (((object)source) == null && ((object)destination) == null)
			{
				return true;
			}
            
            // If one is null but not both, then return false.
			if (((object)source) == null || ((object)destination) == null)
			{
				return false;
			}

            // Equality is by concrete type only: any two Raw instances are equal, and Raw never
            // equals Scaled.
            if (source.GetType() == destination.GetType())
            {
                return true;
            }
            return false;
		}

		/// <summary>
		/// Determines whether instance of <see cref="AnalogWaveformPlotScaleMode"/> is not equal to the specified object.
		/// </summary>
		/// <param name="source">The <see cref="AnalogWaveformPlotScaleMode"/>.</param>
		/// <param name="destination">The object to compare with the current object.</param>
		/// <returns>A Boolean value indicating whether the two instances are not equal.</returns>
		public static bool operator !=(AnalogWaveformPlotScaleMode source, AnalogWaveformPlotScaleMode destination)
		{
            return !(source == destination);
		}

		/// <summary>
		/// Verifies that the specified waveformSamplesCount and DataCount are equal.
		/// </summary>
		/// <param name="waveformSamplesCount">The waveform.Samples.Count.</param>
		/// <param name="dataCount">The waveform.Data.Count.</param>
		internal static void ValidateCount(int waveformSamplesCount, int dataCount)
		{
			// Guards that conversion kept one plot value per sample, for example 100 samples must
			// yield 100 doubles.
			if (waveformSamplesCount != dataCount)
			{
				// This should never happen.
				throw ExceptionBuilder.DataLengthMismatch("AnalogWaveform.Samples.Count", "Data.Count");
			}
		}

		/// <summary>
		/// Gets the name of this instance.
		/// </summary>
		/// <value>The text representation of the current type.</value>
        public override String Name
		{
			get { return base.Name; }
        }

        /// <summary>
        /// Gets the name of the underlying type.
        /// </summary>
        public override Type UnderlyingType
        {
            get { return this.GetType(); }
        }

        #region Private Classes

        // Raw data implementation of AnalogWaveformPlotScaleMode.
        private class RawImpl : AnalogWaveformPlotScaleMode
		{
			public override String Name
			{
				get { return "Raw"; }
			}

			#region AnalogWaveformPlotScaleMode Members

			// Get the raw data from the waveform object and return data of type double[].
			public override double[] GetPlotData<TData>(AnalogWaveform<TData> waveform)
			{
				// A null waveform throws before any data is read.
				if (null == waveform)
				{
					throw Restricted.ExceptionBuilderBase.ArgumentNull("waveform");
				}

				// The sample count is read before conversion so the result length can be checked
				// against it.
				int waveformSamplesCount = waveform.Samples.Count;

				// Converts the unscaled sample values to double without applying the waveform's
				// scaling.
				double[] rawData = (double[])DataConverter.Convert(waveform.GetRawData(), typeof(double[]));

				AnalogWaveformPlotScaleMode.ValidateCount(waveformSamplesCount, rawData.Length);

				return rawData;
			}

			#endregion
		}

        // Scaled implementation of AnalogWaveformPlotScaleMode.
		private class ScaledImpl : AnalogWaveformPlotScaleMode
		{
			/// <inheritdoc />
			public override String Name
			{
				get { return "Scaled"; }
			}

            #region AnalogWaveformPlotScaleMode Members
            
            // Get the scaled data from the waveform object and return data of type double[].
			public override double[] GetPlotData<TData>(AnalogWaveform<TData> waveform)
			{
				// A null waveform throws before any data is read.
				if (null == waveform)
				{
					throw Restricted.ExceptionBuilderBase.ArgumentNull("waveform");
				}

				int waveformSamplesCount = waveform.Samples.Count;

				// Applies the waveform's own scaling, so the values can differ from the Raw mode
				// output for the same samples.
				double[] scaledData = waveform.GetScaledData();

				AnalogWaveformPlotScaleMode.ValidateCount(waveformSamplesCount, scaledData.Length);

				return scaledData;
			}

			#endregion
		}
		#endregion
    }
}
