using System;
using NationalInstruments;
using System.ComponentModel;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI
{
	/// <summary>Specifies methods to configure how a PlotData method formats the
	/// data plotted in a complex waveform form.</summary>
	/// <example>
	/// <para>The following code example shows how to plot complex data in a ComplexGraph.</para>
	/// <code language="cs">
	/// private void exampleComplexGraph_Load(object sender, EventArgs e)
	/// {
	///     //Create a ComplexWaveform using the values from a double array with 2 * arraySize elements.
	///     double[]  doublePlotData = new double[100];
	///     for (int i = 0; i &lt; 50; i++)
	///     {
	///         doublePlotData[i] = Math.Sin(i);
	///     }
	///     for (int i = 50; i &lt; 100; i++)
	///     {
	///         doublePlotData[i] = Math.Cos(i);
	///     }
	///     ComplexWaveform&lt;ComplexDouble&gt; complexWaveform =
	///         ComplexWaveform.FromArray1D(doublePlotData);
	///     //Create a complex plot and plot the complex waveform.
	///     ComplexWaveformPlot rawComplexWaveformPlot =
	///         (this.exampleComplexGraph.Plots.Add(new ComplexWaveformPlot()) as ComplexWaveformPlot);
	///     rawComplexWaveformPlot.DataSource = complexWaveform;
	///     rawComplexWaveformPlot.PlotScaleMode = ComplexWaveformPlotScaleMode.Raw;
	/// }
	/// </code>
	/// </example>
	[Serializable]
	[TypeConverter(typeof(ComplexWaveformPlotScaleModeConverter))]
	public abstract class ComplexWaveformPlotScaleMode : EnumObject
	{
		/// <summary>
		/// Allows the user to configure how the data is returned to the PlotData
		/// method.
		/// </summary>
		/// <param name="waveform">The <see cref="ComplexWaveform"/> passed to the Plotdata method.</param>
		/// <param name="dataToPlot">The specific data to return from the
		/// <see cref="ComplexWaveform"/>.</param>
		/// <returns>The data to plot.</returns>
		public abstract double[] GetPlotData<TData>(ComplexWaveform<TData> waveform,ComplexDataPart dataToPlot);

		/// <summary>Allows you to plot data in its raw form, without any scaling applied to it.</summary>
		/// <version>Version 19.0.0</version>
		/// <remarks>Use this setting with a <see cref="ComplexWaveformPlot"/> by setting the
		/// <see cref="ComplexWaveformPlot.PlotScaleMode">PlotScaleMode</see> property.</remarks>
		public static ComplexWaveformPlotScaleMode Raw
		{
			// Each read returns a new instance, so code must compare modes with == (which compares
			// types) and never by reference.
			get
			{
				return new RawImpl();
			}
		}

		/// <summary>Allows you to override the default behavior of plotting with scaled data.</summary>
		/// <version>Version 19.0.0</version>
		/// <remarks>Use this setting with a <see cref="ComplexWaveformPlot"/> by setting the
		/// <see cref="ComplexWaveformPlot.PlotScaleMode">PlotScaleMode</see> property.</remarks>
		public static ComplexWaveformPlotScaleMode Scaled
		{
			get
			{
				return new ScaledImpl();
			}
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <param name="obj">Provides the specified object.</param>
		/// <returns><b>true</b> if equal; otherwise, <b>false</b>.</returns>
		/// <version>Version 19.0.0</version>
		public override bool Equals(object obj)
		{
			// Equals and GetHashCode defer to EnumObject and are not tied to the type comparison
			// the == operator uses.
			return base.Equals(obj);
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <version>Version 19.0.0</version>
		/// <returns>A hash code for the current object.</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Determines whether two <see cref="ComplexWaveformPlotScaleMode"/> objects
		/// are equal.
		/// </summary>
		/// <param name="source">Provides the first object to compare.</param>
		/// <param name="destination">Provides the second object to compare.</param>
		/// <returns><b>true</b> if equal; otherwise, <b>false</b>.</returns>
		public static bool operator ==(ComplexWaveformPlotScaleMode source, ComplexWaveformPlotScaleMode destination)
		{
			// Two nulls are equal and one null is unequal, so comparing a mode with null never
			// throws.
			if (((object)source == null) && ((object)destination == null))
				return true;
			if (((object)source == null) || ((object)destination == null))
				return false;
			//Since this object is immutable we can just compare the types
			if (source.GetType() == destination.GetType())
				return true;
			else
				return false;
		}
		/// <summary>
		/// Determines whether two <see cref="ComplexWaveformPlotScaleMode"/> objects are not equal.
		/// </summary>
		/// <param name="source">Provides the first object to compare.</param>
		/// <param name="destination">Provides the second object to compare.</param>
		/// <returns><b>true</b> <see cref="ComplexWaveformPlotScaleMode"/> reference is not the same; otherwise, <b>false</b>.</returns>
		public static bool operator !=(ComplexWaveformPlotScaleMode source, ComplexWaveformPlotScaleMode destination)
		{
			return !(source == destination);
		}

		/// <summary>
		/// Implements a raw version of the complex waveform plot scale mode.
		/// </summary>
		private class RawImpl : ComplexWaveformPlotScaleMode
		{
			/// <summary>
			/// Gets the name of the plot scale mode.
			/// </summary>
			public override string Name
			{
				get
				{
					return "Raw";
				}
			}

			/// <summary>Returns either the real part or imaginary part of the
			/// waveform depending on the dataToPlot argument.</summary>
			/// <param name="waveform">The ComplexWaveform to grab data from.</param>
			/// <param name="dataToPlot">Imaginary or real part of the waveform to return.</param>
			/// <returns>A double array containing the requested data.</returns>
			public override double[] GetPlotData<TData>(ComplexWaveform<TData> waveform, ComplexDataPart dataToPlot)
			{
				if (waveform == null)
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("waveform");
				return GetValuesFromWaveform<TData>(waveform, dataToPlot, false);
			}
		}

		/// <summary>
		/// Implements the default scaling behavior for the plot scale mode.
		/// </summary>
		private class ScaledImpl : ComplexWaveformPlotScaleMode
		{
			/// <summary>
			/// Gets the name of the plot scale mode.
			/// </summary>
			public override string Name
			{
				get
				{
					return "Scaled";
				}
			}

			/// <summary>Returns scaled real or imaginary data from the waveform depending
			/// on the dataToPlot.</summary>
			/// <param name="waveform">Waveform to pull data from.</param>
			/// <param name="dataToPlot">Real or imaginary parts of the waveform.</param>
			/// <returns>The data extracted from the waveform.</returns>
			public override double[] GetPlotData<TData>(ComplexWaveform<TData> waveform, ComplexDataPart dataToPlot)
			{
				if (waveform==null)
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("waveform");
				// Only the scaled mode validates dataToPlot; an undefined value here would leave
				// data null in GetValuesFromWaveform and fail when its length is read.
				if (!Enum.IsDefined(typeof(ComplexDataPart), dataToPlot))
					throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidArgument("dataToPlot",
						String.Format("{0} is invalid.", "dataToPlot"));
				return GetValuesFromWaveform<TData>(waveform, dataToPlot, true);
			}
		}
		/// <summary>
		/// Throws if the waveform sample count and the data length differ.
		/// </summary>
		internal static void ValidateCount(int waveformSamplesCount, int dataCount)
		{
			if (waveformSamplesCount != dataCount)
				throw Internal.ExceptionBuilder.DataLengthMismatch("ComplexWaveform.Samples.Count", "Data.Count");
		}
		/// <summary>
		/// The scale flag is the only difference between the Raw and Scaled modes; both take the
		/// same four-way part selection.
		/// </summary>
		static private double[] GetValuesFromWaveform<TData>(ComplexWaveform<TData> waveform, ComplexDataPart dataToPlot, bool scale)
		{

			double[] data = null;
			// A ComplexDataPart value outside these four cases leaves data null, and the Length
			// read below then throws.
			switch (dataToPlot)
			{
				case ComplexDataPart.Real:
					data = waveform.GetRealDataArray(scale);
					break;
				case ComplexDataPart.Imaginary:
					data = waveform.GetImaginaryDataArray(scale);
					break;
				case ComplexDataPart.Magnitude:
					data = waveform.GetMagnitudeDataArray(scale);
					break;
				case ComplexDataPart.Phase:
					data = waveform.GetPhaseDataArray(scale);
					break;
			}			
			// Every part array must have one value per sample; for example 50 samples with a
			// 49-element array throws a data length mismatch.
			int expectedSampleSize = (waveform.Samples.Count);
			ValidateCount(expectedSampleSize, data.Length);

			return data;
		}

		/// <summary>Gets the name of the enumerated value.</summary>
		/// <value>The name of the enumerated value.</value>
		/// <version>Version 19.0.0</version>
		public override string Name
		{
			get
			{
				return base.Name;
			}
		}

		/// <summary>Gets the underlying <see cref="System.Type" /> for this enum
		/// value.</summary>
		/// <value>Underlying <see cref="System.Type" /> for this enum value.</value>
		/// <version>Version 19.0.0</version>
		public override Type UnderlyingType
		{
			get
       		{
				// Both subclasses report the abstract base type, so Raw and Scaled share one
				// underlying type for the converter and EnumObject.
				return typeof(ComplexWaveformPlotScaleMode);
			}
		}
	}
}
