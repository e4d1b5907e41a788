using System;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Collection of helper methods for Waveform types.
    /// </summary>
    public static class WaveformHelpers
    {
        /// <summary>
        /// Creates an analog waveform.
        /// </summary>
        /// <typeparam name="TData">Type of the analog waveform.</typeparam>
        /// <param name="sampleCount">Number of samples to preallocate in the analog waveform.</param>
        /// <returns>Empty analog waveform of the specified type and sample count.</returns>
        /// <exception cref="InvalidCastException">If the specified type is not a valid analog type.</exception>
        public static AnalogWaveform<TData> CreateAnalogWaveform<TData>(int sampleCount)
        {
            // Every factory passes through RemoveEmptyAttributes so new waveforms do not carry
            // empty name or unit properties.
            return RemoveEmptyAttributes(new AnalogWaveform<TData>(sampleCount));
        }

        /// <summary>
        /// Creates an analog waveform.
        /// </summary>
        /// <typeparam name="TData">Type of the analog waveform.</typeparam>
        /// <param name="sampleCount">Number of samples to preallocate in the analog waveform.</param>
        /// <param name="capacity">The amount of samples to preallocate in the analog waveform before reallocating the internal buffer.</param>
        /// <returns>Empty analog waveform of the specified type, sample count and samples capacity.</returns>
        /// <exception cref="InvalidCastException">If the specified type is not a valid analog type.</exception>
        public static AnalogWaveform<TData> CreateAnalogWaveform<TData>(int sampleCount, int capacity)
        {
            return RemoveEmptyAttributes(new AnalogWaveform<TData>(sampleCount, capacity));
        }

        /// <summary>
        /// Creates an analog waveform.
        /// </summary>
        /// <typeparam name="TData">Type of the analog waveform.</typeparam>
        /// <param name="array">Array of data from which the analog waveform will be initialized with.</param>
        /// <returns>An analog waveform whose samples are from the given array.</returns>
        /// <exception cref="InvalidCastException">If the specified type is not a valid analog type.</exception>
        public static AnalogWaveform<TData> CreateAnalogWaveform<TData>(TData[] array)
        {
            return RemoveEmptyAttributes(AnalogWaveform<TData>.FromArray1D(array));
        }

        /// <summary>
        /// Creates a complex waveform.
        /// </summary>
        /// <typeparam name="TData">Type of the complex waveform.</typeparam>
        /// <param name="sampleCount">Number of samples to preallocate in the complex waveform.</param>
        /// <returns>Empty complex waveform of the specified type and sample count.</returns>
        /// <exception cref="InvalidCastException">If the specified type is not a valid complex type.</exception>
        public static ComplexWaveform<TData> CreateComplexWaveform<TData>(int sampleCount)
        {
            return RemoveEmptyAttributes(new ComplexWaveform<TData>(sampleCount));
        }

        /// <summary>
        /// Creates an complex waveform.
        /// </summary>
        /// <typeparam name="TData">Type of the complex waveform.</typeparam>
        /// <param name="array">Array of data from which the complex waveform will be initialized with.</param>
        /// <returns>An complex waveform whose samples are from the given array.</returns>
        /// <exception cref="InvalidCastException">If the specified type is not a valid complex type.</exception>
        public static ComplexWaveform<TData> CreateComplexWaveform<TData>(TData[] array)
        {
            return RemoveEmptyAttributes(ComplexWaveform<TData>.FromArray1D(array));
        }

        /// <summary>
        /// Creates a digital waveform.
        /// </summary>
        /// <param name="sampleCount">Number of samples to preallocate in the digital waveform.</param>
        /// <param name="signalCount">The number of lines in the digital waveform.</param>
        /// <returns>An empty digital waveform with the given sample and signal count.</returns>
        public static DigitalWaveform CreateDigitalWaveform(int sampleCount, int signalCount)
        {
            return RemoveEmptyAttributes(new DigitalWaveform(sampleCount, signalCount));
        }

        private static AnalogWaveform<TData> RemoveEmptyAttributes<TData>(AnalogWaveform<TData> waveform)
        {
            // The property is dropped only if present and the typed accessor reports it empty; a
            // non-empty name is kept.
            if (waveform.ExtendedProperties.Contains("NI_ChannelName")
                && string.IsNullOrEmpty(waveform.ChannelName))
            {
                waveform.ExtendedProperties.Remove("NI_ChannelName");
            }
            if (waveform.ExtendedProperties.Contains("NI_UnitDescription")
                && string.IsNullOrEmpty(waveform.UnitDescription))
            {
                waveform.ExtendedProperties.Remove("NI_UnitDescription");
            }

            return waveform;
        }

        private static ComplexWaveform<TData> RemoveEmptyAttributes<TData>(ComplexWaveform<TData> waveform)
        {
            if (waveform.ExtendedProperties.Contains("NI_ChannelName")
                && string.IsNullOrEmpty(waveform.ChannelName))
            {
                waveform.ExtendedProperties.Remove("NI_ChannelName");
            }
            if (waveform.ExtendedProperties.Contains("NI_UnitDescription")
                && string.IsNullOrEmpty(waveform.UnitDescription))
            {
                waveform.ExtendedProperties.Remove("NI_UnitDescription");
            }

            return waveform;
        }

        private static DigitalWaveform RemoveEmptyAttributes(DigitalWaveform waveform)
        {
            if (waveform.ExtendedProperties.Contains("NI_ChannelName")
                && string.IsNullOrEmpty(waveform.ChannelName))
            {
                waveform.ExtendedProperties.Remove("NI_ChannelName");
            }

            // Line names are stored as one comma-separated string; it is removed only if every
            // entry is blank.
            if (waveform.ExtendedProperties.Contains("NI_LineNames"))
            {
                // A non-string value becomes null here and is treated as all empty, so it is
                // removed.
                string lineList = waveform.ExtendedProperties["NI_LineNames"] as string;
                bool allLinesEmpty = false;
                if (string.IsNullOrEmpty(lineList))
                {
                    allLinesEmpty = true;
                }
                else
                {
                    string[] lineNames = lineList.Split(',');
                    allLinesEmpty = true;
                    for (int i = 0; i < lineNames.Length; i++)
                    {
                        // IsNullOrWhiteSpace already covers the empty case; one non-blank name
                        // keeps the whole list.
                        if (!string.IsNullOrWhiteSpace(lineNames[i])
                            && !string.IsNullOrEmpty(lineNames[i]))
                        {
                            allLinesEmpty = false;
                            break;
                        }
                    }
                }

                if (allLinesEmpty)
                {
                    waveform.ExtendedProperties.Remove("NI_LineNames");
                }
            }

            return waveform;
        }
    }
}
