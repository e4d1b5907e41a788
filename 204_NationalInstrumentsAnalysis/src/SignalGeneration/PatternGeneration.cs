namespace NationalInstruments.Analysis.SignalGeneration
{
    using System;
    using NationalInstruments;
    using NationalInstruments.Analysis;
    using NationalInstruments.Analysis.Internal;
    using NationalInstruments.Restricted;
    using System.Security;
    using System.Security.Permissions;

    /// <summary>
    /// Provides methods for generating standard communications signals, such as an Impulse, a
    /// Pulse, a Ramp, a Chirp, a Sinc, a Gauss Monopulse, a Gaussian-Modulated Sine, a Periodic
    /// Sinc, and an Unsymmetric Triangle.
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
    public sealed class PatternGeneration
    {
        /// <summary>
        /// The private constructor blocks instantiation, since every member is static.
        /// </summary>
        private PatternGeneration()
        {
        }

        /// <summary>
        /// The licenser runs once per AppDomain, the first time any static method is used. A
        /// licensing failure surfaces as a TypeInitializationException.
        /// </summary>
        static PatternGeneration()
        {
            new AnalysisLicenser();
        }

        /// <overloads>Impulse</overloads>
        /// <summary>
        /// Generates an impulse signal as an array of values.
        /// </summary>
        /// <param name="numberOfElements">
        /// <para>Specifies the number of elements in the output array.</para>
        /// </param>
        /// <param name="amplitude">
        /// <para>Specifies the value of the impulse signal. An impulse signal consist of a single, nonzero
        /// value; all other values are zero.</para>
        /// </param>
        /// <param name="delay">
        /// <para>Specifies the location of the impulse value in the output signal. The delay is
        /// between zero and one less than the number of elements, inclusive.</para>
        /// </param>
        /// <returns>
        /// A Double[] containing the generated signal.
        /// </returns>
        /// <seealso cref="M:NationalInstruments.Analysis.Math.LinearAlgebra.Generate(System.Double,System.Int32)" />
        /// <seealso cref="M:NationalInstruments.Analysis.Math.LinearAlgebra.Generate(System.Double,System.Double,System.Int32)" />
        /// <seealso cref="M:NationalInstruments.Analysis.Math.Arithmetic.Convolve(NationalInstruments.DataRange`1,NationalInstruments.DataRange`1,System.Boolean)" />
        /// <seealso cref="M:NationalInstruments.Analysis.Math.Arithmetic.Correlate(NationalInstruments.DataRange`1,NationalInstruments.DataRange`1,System.Boolean)" />
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public static double[] Impulse(int numberOfElements, double amplitude, int delay)
        {
            // Element counts are checked here so that the native call never receives a zero or
            // negative length. The same rule applies in every pattern method below.
            if (numberOfElements <= 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("numberOfElements", "Number of elements is less than or equal to zero.");
            }
            // The delay must be an index inside the output array. For example, with 8 elements it
            // must be in the range 0 to 7.
            if ((delay < 0) || (delay >= numberOfElements))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("delay", "Delay is less than zero or greater than the number of elements.");
            }
            double[] managedOutputArray = new double[numberOfElements];
            // The managed array is allocated here and filled in place by the native call, and the
            // caller receives that same array.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc93((IntPtr) numberOfElements, amplitude, (IntPtr) delay, managedOutputArray));
            return managedOutputArray;
        }

        /// <summary>
        /// Generates a pulse signal as an array of values.
        /// </summary>
        /// <param name="numberOfElements">
        /// <para>Specifies the number of elements in the output array.</para>
        /// </param>
        /// <param name="amplitude">
        /// <para>Specifies the nonzero value of the pulse signal.</para>
        /// </param>
        /// <param name="delay">
        /// <para>Specifies the location of the start of the pulse in the output signal. This
        /// value must be greater than or equal to zero.</para>
        /// </param>
        /// <param name="width">
        /// <para>Specifies the width of the pulse in samples. This value must be greater than or
        /// equal to one.</para>
        /// </param>
        /// <returns>
        /// A Double[] containing the generated signal.
        /// </returns>
        /// <seealso cref="M:NationalInstruments.Analysis.Math.LinearAlgebra.Generate(System.Double,System.Int32)" />
        /// <seealso cref="M:NationalInstruments.Analysis.Math.LinearAlgebra.Generate(System.Double,System.Double,System.Int32)" />
        /// <seealso cref="M:NationalInstruments.Analysis.Math.Arithmetic.Convolve(NationalInstruments.DataRange`1,NationalInstruments.DataRange`1,System.Boolean)" />
        /// <seealso cref="M:NationalInstruments.Analysis.Math.Arithmetic.Correlate(NationalInstruments.DataRange`1,NationalInstruments.DataRange`1,System.Boolean)" />
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public static double[] Pulse(int numberOfElements, double amplitude, int delay, int width)
        {
            if (numberOfElements <= 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("numberOfElements", "Number of elements is less than or equal to zero.");
            }
            if (delay < 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("delay", "Delay is less than zero.");
            }
            if (width < 1)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("width", "Width is less than one.");
            }
            // The pulse must end at or before the last element. For example, with 10 elements, a delay
            // of 3 and a width of 7 pass (sum 10), but a width of 8 fails (sum 11).
            if (width + delay > numberOfElements)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("width", "Sum of width and delay is greater than the number of elements.");
            }
            double[] managedOutputArray = new double[numberOfElements];
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc141((IntPtr) numberOfElements, amplitude, (IntPtr) delay, (IntPtr) width, managedOutputArray));
            return managedOutputArray;
        }

        /// <summary>
        /// Generates a ramp signal as an array of values.
        /// </summary>
        /// <param name="numberOfElements">
        /// <para class="body">Specifies the number of elements in the output array.</para>
        /// </param>
        /// <param name="initialValue">
        /// <para>Specifies the initial value of the ramp signal.</para>
        /// </param>
        /// <param name="finalValue">
        /// <para>Specifies the final value of the ramp signal</para>
        /// </param>
        /// <returns>
        /// A Double[] containing the generated signal.
        /// </returns>
        /// <seealso cref="M:NationalInstruments.Analysis.SignalGeneration.HaltonSequence.#ctor" />
        /// <seealso cref="M:NationalInstruments.Analysis.SignalGeneration.HaltonSequence.#ctor(System.Int32)" />
        /// <seealso cref="M:NationalInstruments.Analysis.SignalGeneration.RichtmeyerSequence.#ctor" />
        /// <seealso cref="M:NationalInstruments.Analysis.SignalGeneration.RichtmeyerSequence.#ctor(System.Double)" />
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public static double[] Ramp(int numberOfElements, double initialValue, double finalValue)
        {
            if (numberOfElements <= 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("numberOfElements", "Number of elements is less than or equal to zero.");
            }
            // Ramp has no check relating initialValue and finalValue, so a falling ramp or a
            // constant ramp is accepted.
            double[] managedOutputArray = new double[numberOfElements];
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc145((IntPtr) numberOfElements, initialValue, finalValue, managedOutputArray));
            return managedOutputArray;
        }

        /// <summary>
        /// Generates a chirp signal as an array of values.
        /// </summary>
        /// <param name="numberOfElements">
        /// <para>Specifies the number of elements in the output array.</para>
        /// </param>
        /// <param name="amplitude">
        /// <para>Specifies the amplitude of the sine function in the chirp signal.</para>
        /// </param>
        /// <param name="startFrequency">
        /// <para>Specifies the start frequency in Hz</para>
        /// </param>
        /// <param name="endFrequency">
        /// <para>Specifies the end frequency in Hz.</para>
        /// </param>
        /// <returns>
        /// A Double[] containing the generated chirp.
        /// </returns>
        /// <seealso cref="M:NationalInstruments.Analysis.SignalGeneration.SignalFactory.CreateChirp(System.Double,System.Double,System.Double)" />
        /// <seealso cref="M:NationalInstruments.Analysis.Math.LinearAlgebra.Generate(System.Double,System.Double,System.Int32)" />
        /// <seealso cref="M:NationalInstruments.Analysis.Math.LinearAlgebra.Generate(System.Double,System.Int32)" />
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public static double[] Chirp(int numberOfElements, double amplitude, double startFrequency, double endFrequency)
        {
            if (numberOfElements <= 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("numberOfElements", "Number of elements is less than or equal to zero.");
            }
            // Chirp checks only the count. The amplitude and the frequency ordering pass to the
            // native routine unchecked.
            double[] managedOutputArray = new double[numberOfElements];
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc28((IntPtr) numberOfElements, amplitude, startFrequency, endFrequency, managedOutputArray));

            return managedOutputArray;
        }

        /// <summary>
        /// Generates a Sinc pattern signal as an array of values.
        /// </summary>
        /// <param name="numberOfElements">
        /// <para>Specifies the number of elements in the output array.</para>
        /// </param>
        /// <param name="amplitude">
        /// <para>Specifies the amplitude of the peak of the Sinc function.</para>
        /// </param>
        /// <param name="delay">
        /// <para>Specifies the location of the peak of the Sinc in the output signal. This value
        /// must be greater than or equal to zero.</para>
        /// </param>
        /// <param name="dt">
        /// <para>Specifies the sampling interval.</para>
        /// </param>
        /// <returns>
        /// A Double[] containing the generated signal.
        /// </returns>
        /// <seealso cref="M:NationalInstruments.Analysis.SignalGeneration.SignalFactory.CreateSinc(System.Double,System.Double,System.Double)" />
        /// <seealso cref="M:NationalInstruments.Analysis.Math.LinearAlgebra.Generate(System.Double,System.Int32)" />
        /// <seealso cref="M:NationalInstruments.Analysis.Math.LinearAlgebra.Generate(System.Double,System.Double,System.Int32)" />
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public static double[] Sinc(int numberOfElements, double amplitude, double delay, double dt)
        {
            if (numberOfElements <= 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("numberOfElements", "Number of elements is less than or equal to zero.");
            }
            // The delay is a double here and may be fractional. Only negative values are refused,
            // and dt is not checked in this method.
            if (delay < 0.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("delay", "Delay is less than zero.");
            }
            double[] managedOutputArray = new double[numberOfElements];
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc157((IntPtr) numberOfElements, amplitude, delay, dt, managedOutputArray));
            return managedOutputArray;
        }

        /// <summary>
        /// Generates a Gauss Monopulse signal as an array of values.
        /// </summary>
        /// <param name="numberOfElements">
        /// <para>Specifies the number of elements in the output array.</para>
        /// </param>
        /// <param name="amplitude">
        /// <para>Specifies the amplitude of the peak of the Gauss Monopulse function.</para>
        /// </param>
        /// <param name="delay">
        /// <para>Specifies the location of the peak of the Gauss Monopulse in the output signal.
        /// This value must be greater than or equal to zero.</para>
        /// </param>
        /// <param name="dt">
        /// <para>Specifies the sampling interval. This value must be greater than zero.</para>
        /// </param>
        /// <param name="centerFrequency">
        /// <para>Specifies the frequency of the oscillation. This value must be greater than zero.</para>
        /// </param>
        /// <returns>
        /// A Double[] containing the generated signal.
        /// </returns>
        /// <seealso cref="M:NationalInstruments.Analysis.SignalGeneration.SignalFactory.CreateGaussMonopulse(System.Double,System.Double,System.Double,System.Double)" />
        /// <seealso cref="M:NationalInstruments.Analysis.Math.LinearAlgebra.Generate(System.Double,System.Int32)" />
        /// <seealso cref="M:NationalInstruments.Analysis.Math.LinearAlgebra.Generate(System.Double,System.Double,System.Int32)" />
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GaussMonopulse(int numberOfElements, double amplitude, double delay, double dt, double centerFrequency)
        {
            if (numberOfElements <= 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("numberOfElements", "Number of elements is less than or equal to zero.");
            }
            // The interval and the frequency must be strictly positive. The delay is not
            // range-checked in this method.
            if (dt <= 0.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("dt", "Sampling interval is less than or equal to zero");
            }
            if (centerFrequency <= 0.0)
            {
                // The test rejects values less than or equal to zero, whatever the message text
                // says.
                throw ExceptionBuilderBase.ArgumentOutOfRange("centerFrequency", "Center frequency is less than or equal to one");
            }
            double[] managedOutputArray = new double[numberOfElements];
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc347((IntPtr) numberOfElements, amplitude, delay, dt, centerFrequency, managedOutputArray));
            return managedOutputArray;
        }

        /// <summary>
        /// Generates a Gauss Modulated Sine signal as an array of values.
        /// </summary>
        /// <param name="numberOfElements">
        /// <para>Specifies the number of elements in the output array.</para>
        /// </param>
        /// <param name="amplitude">
        /// <para>Specifies the amplitude of the Gauss Modulated Sine function.</para>
        /// </param>
        /// <param name="delay">
        /// <para>Specifies the location of the peak of the Gauss Modulated Sine in the output
        /// signal. This value must be greater than or equal to zero.</para>
        /// </param>
        /// <param name="dt">
        /// <para>Specifies the sampling interval. This value must be greater than zero.</para>
        /// </param>
        /// <param name="centerFrequency">
        /// <para>Specifies the center frequency of the oscillation. This value must be greater than
        /// zero.</para>
        /// </param>
        /// <param name="bandwidth">
        /// <para>Specifies the bandwidth. This value must be greater than zero.</para>
        /// </param>
        /// <param name="attenuation">
        /// <para>Specifies the relative power attenuation at fc +- fb/2. This value must be less
        /// than zero.</para>
        /// </param>
        /// <returns>
        /// A Double[] containing the generated signal.
        /// </returns>
        /// <seealso cref="M:NationalInstruments.Analysis.SignalGeneration.SignalFactory.CreateGaussModulatedSine(System.Double,System.Double,System.Double,System.Double,System.Double,System.Double)" />
        /// <seealso cref="M:NationalInstruments.Analysis.Math.LinearAlgebra.Generate(System.Double,System.Int32)" />
        /// <seealso cref="M:NationalInstruments.Analysis.Math.LinearAlgebra.Generate(System.Double,System.Double,System.Int32)" />
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GaussModulatedSine(int numberOfElements, double amplitude, double delay, double dt, double centerFrequency, double bandwidth, double attenuation)
        {
            if (numberOfElements <= 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("numberOfElements", "Number of elements is less than or equal to zero.");
            }
            if (dt <= 0.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("dt", "Sampling interval is less than or equal to zero");
            }
            if (centerFrequency <= 0.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("centerFrequency", "Center frequency is less than or equal to zero");
            }
            // Attenuation must be strictly positive to pass this check.
            if (attenuation <= 0.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("attenuation", "Attenuation is less than or equal to zero");
            }
            if (bandwidth <= 0.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("bandwidth", "Bandwidth is less than or equal to zero");
            }
            double[] managedOutputArray = new double[numberOfElements];
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc348((IntPtr) numberOfElements, amplitude, delay, dt, centerFrequency, bandwidth, attenuation, managedOutputArray));
            return managedOutputArray;
        }

        /// <summary>
        /// Generates a Periodic Sinc signal as an array of values.
        /// </summary>
        /// <param name="numberOfElements">
        /// <para>Specifies the number of elements in the output array.</para>
        /// </param>
        /// <param name="amplitude">
        /// <para>Specifies the amplitude of the Periodic Sinc function.</para>
        /// </param>
        /// <param name="delay">
        /// <para>Specifies the location of the peak of the Periodic Sinc in the output signal.</para>
        /// <para>This value must be greater than or equal to zero.</para>
        /// </param>
        /// <param name="dt">
        /// <para>Specifies the sampling interval. This value must be greater than zero.</para>
        /// </param>
        /// <param name="periodicSincCoefficient">
        /// <para>Specifies the periodic Sinc pattern coefficient. This value must be greater than
        /// zero.</para>
        /// </param>
        /// <returns>
        /// A Double[] containing the generated signal.
        /// </returns>
        /// <seealso cref="M:NationalInstruments.Analysis.SignalGeneration.SignalFactory.CreatePeriodicSinc(System.Double,System.Double,System.Double,System.Int32)" />
        /// <seealso cref="M:NationalInstruments.Analysis.Math.LinearAlgebra.Generate(System.Double,System.Int32)" />
        /// <seealso cref="M:NationalInstruments.Analysis.Math.LinearAlgebra.Generate(System.Double,System.Double,System.Int32)" />
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public static double[] PeriodicSinc(int numberOfElements, double amplitude, double delay, double dt, int periodicSincCoefficient)
        {
            if (numberOfElements <= 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("numberOfElements", "Number of elements is less than or equal to zero.");
            }
            if (dt <= 0.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("dt", "Sampling interval is less than or equal to zero");
            }
            // The coefficient is an integer and must be at least 1.
            if (periodicSincCoefficient <= 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("periodicSincCoefficient", "Periodic Sinc pattern coefficient is less than or equal to zero");
            }
            double[] managedOutputArray = new double[numberOfElements];
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc349((IntPtr) numberOfElements, amplitude, delay, dt, periodicSincCoefficient, managedOutputArray));
            return managedOutputArray;
        }

        /// <summary>
        /// Generates an Unsymmetric Triangle signal as an array of values.
        /// </summary>
        /// <param name="numberOfElements">
        /// <para>Specifies the number of elements in the output array.</para>
        /// </param>
        /// <param name="amplitude">
        /// <para>Specifies the amplitude of the Unsymmetric Triangle function.</para>
        /// </param>
        /// <param name="delay">
        /// <para>Specifies the location of the peak of the Unsymmetric Triangle in the output
        /// signal. This value must be greater than or equal to zero.</para>
        /// </param>
        /// <param name="dt">
        /// <para>Specifies the sampling interval.</para>
        /// </param>
        /// <param name="width">
        /// <para>Specifies the width of the Unsymmetric Triangle.</para>
        /// </param>
        /// <param name="asymmetryCoefficient">
        /// <para>Specifies the asymmetry coefficient of the pulse.</para>
        /// </param>
        /// <returns>
        /// A Double[] containing the generated signal.
        /// </returns>
        /// <seealso cref="M:NationalInstruments.Analysis.SignalGeneration.SignalFactory.CreateUnsymmetricTriangle(System.Double,System.Double,System.Double,System.Double)" />
        /// <seealso cref="M:NationalInstruments.Analysis.Math.LinearAlgebra.Generate(System.Double,System.Int32)" />
        /// <seealso cref="M:NationalInstruments.Analysis.Math.LinearAlgebra.Generate(System.Double,System.Double,System.Int32)" />
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public static double[] UnsymmetricTriangle(int numberOfElements, double amplitude, double delay, double dt, double width, double asymmetryCoefficient)
        {
            if (numberOfElements <= 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("numberOfElements", "Number of elements is less than or equal to zero.");
            }
            if (dt <= 0.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("dt", "Sampling interval is less than or equal to zero.");
            }
            if (width <= 0.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("width", "Width is less than or equal to zero.");
            }
            // The asymmetry coefficient must lie in the closed range 0 to 1. Both 0 and 1 are
            // accepted.
            if ((asymmetryCoefficient < 0.0) || (asymmetryCoefficient > 1.0))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("asymmetryCoefficient", "Asymmetry coefficient is either less than 0 or greater than 1");
            }
            double[] managedOutputArray = new double[numberOfElements];
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc350((IntPtr) numberOfElements, amplitude, delay, dt, width, asymmetryCoefficient, managedOutputArray));
            return managedOutputArray;
        }

        /// <overloads>Randomly reorders the elements in the given array.</overloads>
        /// <summary>
        /// Randomly reorders the elements in the specified double[] array using the current system
        /// time for the seed.
        /// </summary>
        /// <param name="data">
        /// <para>Specifies the input array.</para>
        /// </param>
        /// <returns>
        /// An Int32[] that contains the indices sorted in accelerated riffle-based
        /// random ordering.
        /// </returns>
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public static int[] Riffle(double[] data)
        {
            // A seed of -1 is how these overloads select a time-based seed, per the summary above.
            return Riffle(data, -1);
        }

        /// <summary>
        /// Randomly reorders the elements in the specified double[] array using the
        /// specified seed.
        /// </summary>
        /// <param name="data">
        /// <para>Specifies the input array.</para>
        /// </param>
        /// <param name="seed">
        /// <para>Specifies the seed value to use.</para>
        /// </param>
        /// <returns>
        /// An Int32[] that contains the indices sorted in accelerated riffle-based
        /// random ordering.
        /// </returns>
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public static int[] Riffle(double[] data, int seed)
        {
            if (data == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("data");
            }
            // An empty array gives n = 0, so the native call receives zero-length buffers and an
            // empty index array is returned.
            int n = data.Length;
            // The native routine writes pointer-sized indices, so they go into an IntPtr buffer
            // first and are narrowed to int afterwards.
            IntPtr[] tempIndices = new IntPtr[n];
            int[] indices = new int[n];
            // The data itself is not reordered. Only the permutation of its indices comes back.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc396(data, (IntPtr)n, seed, tempIndices));
            // The narrowing cast assumes every index fits in an int, which holds because no index
            // can exceed data.Length.
            for (int i = 0; i < n; i++)
                indices[i] = (int)tempIndices[i];
            return indices;
        }

        /// <summary>
        /// Randomly reorders the elements in the specified Int32[] array using the current
        /// system time for the seed.
        /// </summary>
        /// <param name="data">
        /// <para>Specifies the input array.</para>
        /// </param>
        /// <returns>
        /// An Int32[] that contains the indices sorted in accelerated riffle-based
        /// random ordering.
        /// </returns>
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public static int[] Riffle(int[] data)
        {
            // The -1 seed selects a time-based seed, as in the double overload.
            return Riffle(data, -1);
        }

        /// <summary>
        /// Randomly reorders the elements in the specified Int32[] array using the
        /// specified seed.
        /// </summary>
        /// <param name="data">
        /// <para>Specifies the input array.</para>
        /// </param>
        /// <param name="seed">
        /// <para>Specifies the seed value to use.</para>
        /// </param>
        /// <returns>
        /// An Int32[] that contains the indices sorted in accelerated riffle-based
        /// random ordering.
        /// </returns>
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public static int[] Riffle(int[] data, int seed)
        {
            if (data == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("data");
            }
            int n = data.Length;
            IntPtr[] tempIndices = new IntPtr[n];
            int[] indices = new int[n];
            // The same native entry point handles int arrays. Only the index permutation is
            // returned, and the input is left as it is.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc398(data, (IntPtr)n, seed, tempIndices));
            for (int i = 0; i < n; i++)
                indices[i] = (int)tempIndices[i];
            return indices;
        }

        /// <summary>
        /// Randomly reorders the elements in the specified ComplexDouble[] array using
        /// the current system time for the seed.
        /// </summary>
        /// <param name="data">
        /// <para>Specifies the input array.</para>
        /// </param>
        /// <returns>
        /// An Int32[] that contains the indices sorted in accelerated riffle-based
        /// random ordering.
        /// </returns>
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public static int[] Riffle(ComplexDouble[] data)
        {
            // The -1 seed selects a time-based seed, as in the other overloads.
            return Riffle(data, -1);
        }

        /// <summary>
        /// Randomly reorders the elements in the specified ComplexDouble[] array using
        /// the specified seed.
        /// </summary>
        /// <param name="data">
        /// <para>Specifies the input array.</para>
        /// </param>
        /// <param name="seed">
        /// <para>Specifies the seed value to use.</para>
        /// </param>
        /// <returns>
        /// An Int32[] that contains the indices sorted in accelerated riffle-based
        /// random ordering.
        /// </returns>
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public static int[] Riffle(ComplexDouble[] data, int seed)
        {
            if (data == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("data");
            }
            int n = data.Length;
            IntPtr[] tempIndices = new IntPtr[n];
            int[] indices = new int[n];
            // Complex elements go to the same native shuffle. The result has one index per complex
            // element.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc397(data, (IntPtr)n, seed, tempIndices));
            for (int i = 0; i < n; i++)
                indices[i] = (int)tempIndices[i];
            return indices;
        }
    }
}
