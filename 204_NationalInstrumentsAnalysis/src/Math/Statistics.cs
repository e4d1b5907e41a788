namespace NationalInstruments.Analysis.Math
{
    using NianlysNative = NationalInstruments.Analysis.Internal.NianlysNative;
    using ExceptionBuilder = NationalInstruments.Analysis.Internal.ExceptionBuilder;
    using AnalysisDataConverter = NationalInstruments.Analysis.Internal.AnalysisDataConverter;
    using AnalysisResultCheck = NationalInstruments.Analysis.Internal.AnalysisResultCheck;
    using System;
    using System.ComponentModel;
    using System.Security.Permissions;
    /// <summary>
    /// Provides a set of static methods for performing basic statistics on the given data.
    /// </summary>
    public sealed class Statistics
    {
        /// <summary>
        /// The private constructor stops callers from creating instances, since every member is
        /// static.
        /// </summary>
        private Statistics()
        {
        }

        /// <summary>
        /// The static constructor runs before the first call to any member, so the licenser is
        /// always created before any native routine is reached.
        /// </summary>
        static Statistics()
        {
            new NationalInstruments.Restricted.AnalysisLicenser();
        }

        /// <summary>
        /// Calculates the arithmetic mean of an array of 64-bit double-precision numbers.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double Mean(double[] inputData)
        {
            // Each public entry point checks for null and then for an empty array before the
            // native call, so the native side is never passed a null buffer or a zero length.
            if (inputData == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
            }

            if (inputData.Length == 0)
            {
                throw ExceptionBuilder.InputArrayEmpty("inputData");
            }

            double mean;
            // The length goes to the native routine as an IntPtr, so it is 32 or 64 bits wide to
            // match the native build. Any failure code the routine returns becomes an exception in
            // ValidateAnalysisResult.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc122(inputData, new IntPtr(inputData.Length), out mean));
            return mean;
        }

        /// <summary>
        /// Calculates the moment of an array of 64-bit double-precision numbers.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double Moment(double[] inputData, int order)
        {
            if (inputData == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
            }

            if (inputData.Length == 0)
            {
                throw ExceptionBuilder.InputArrayEmpty("inputData");
            }

            double moment;
            // The order value is passed through without a range check; any limit on it comes from
            // the native routine's result check.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc125(inputData, new IntPtr(inputData.Length), order, out moment));
            return moment;
        }

        /// <summary>
        /// Calculates the median of an array of 64-bit double-precision numbers.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double Median(double[] inputData)
        {
            if (inputData == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
            }

            if (inputData.Length == 0)
            {
                throw ExceptionBuilder.InputArrayEmpty("inputData");
            }

            double median;
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc123(inputData, new IntPtr(inputData.Length), out median));
            return median;
        }

        /// <summary>
        /// Find the value in which the majority of data points occur for a given array by dividing the data points over intervals specified by the given minimum and maximum.
        /// </summary>
        /// <param name="inputData">
        /// <para>The array of data points to be calculated.</para>
        /// </param>
        /// <param name="modeBase">
        /// <para>The minimum for the interval range.</para>
        /// </param>
        /// <param name="modeTop">
        /// <para>The maximum for the interval range.</para>
        /// </param>
        /// <param name="modeIntervals">
        /// <para>The number of intervals to calculate.</para>
        /// </param>
        /// <returns>
        /// <para>The value in which the majority of data points occur for a given array by dividing the data points over intervals specified by the given minimum and maximum.</para>
        /// </returns>
        [Obsolete("Use the overload of this method to achieve the same functionality.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double Mode(double[] inputData, double modeBase, double modeTop, int modeIntervals)
        {
            if (inputData == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
            }

            if (inputData.Length == 0)
            {
                throw ExceptionBuilder.InputArrayEmpty("inputData");
            }

            double mode;
            // The interval count is widened to IntPtr with no check of its own. The base, top and
            // count are passed through exactly as given.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc124(inputData, new IntPtr(inputData.Length), modeBase, modeTop, new IntPtr(modeIntervals), out mode));
            return mode;
        }

        /// <summary>
        /// Calculates the most frequent element or elements found cyclically in a real-valued input array.
        /// </summary>
        /// <param name="inputData">
        /// <para>Input array of 64-bit double data.</para>
        /// </param>
        /// <param name="intervals">
        /// <para>The number of intervals to divide the given range into to determine the mode.</para>
        /// </param>
        /// <returns>
        /// <para>The mode of the input data passed.</para>
        /// </returns>
        /// <include file='Statistics/mode.xml' path='documentation/modearray[@name="0"]/*' />
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] Mode(double[] inputData, int intervals)
        {
            if (inputData == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
            }

            if (inputData.Length == 0)
            {
                throw ExceptionBuilder.InputArrayEmpty("inputData");
            }

            // Do preliminary call because we have to determine what the length of the response array is first.
            var nsa = new IntPtr(64);
            var modeData = new double[64];
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc340(inputData, new IntPtr(inputData.Length), new IntPtr(intervals), modeData, ref nsa));

            // Now that the call has told us how long the array needs to be.
            int numValues = (int)nsa.ToInt64();
            var modes = new double[numValues];
            // If more than 64 modes exist, the first buffer could not hold them all. The routine
            // is called again with an array of the exact size, and nsa now already holds that size
            // as the capacity.
            if (numValues > 64)
            {
                AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc340(inputData, new IntPtr(inputData.Length), new IntPtr(intervals), modes, ref nsa));
            }
            else
            {
                // copy from the preliminary results.
                Array.Copy(modeData, 0, modes, 0, numValues);
            }

            return modes;
        }

        /// <summary>
        /// Calculates the most frequent value or values found cyclically in a real-valued input array.
        /// </summary>
        /// <param name="inputData">
        /// <para>Input array of 64-bit floating-point data.</para>
        /// </param>
        /// <returns>
        /// <para>The mode of the input data passed.</para>
        /// </returns>
        /// <include file='Statistics/mode.xml' path='documentation/modearray[@name="1"]/*' />
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] Mode(double[] inputData)
        {
            // An interval count of -1 is passed straight through to the native routine; this
            // overload applies no meaning to it.
            return Mode(inputData, -1);
        }

        /// <summary>
        /// Calculates the root mean square of an array of 64-bit double-precision numbers.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double RootMeanSquared(double[] inputData)
        {
            if (inputData == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
            }

            if (inputData.Length == 0)
            {
                throw ExceptionBuilder.InputArrayEmpty("inputData");
            }

            double rms;
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc150(inputData, new IntPtr(inputData.Length), out rms));
            return rms;
        }

        /// <summary>
        /// Calculates the root mean square of the given array of 64-bit complex magnitudes.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double RootMeanSquared(ComplexDouble[] inputData)
        {
            if (inputData == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
            }

            if (inputData.Length == 0)
            {
                throw ExceptionBuilder.InputArrayEmpty("inputData");
            }

            double rms;
            // The complex overload uses a separate native routine from the real-valued one, and
            // the input is handed to it as ComplexDouble values.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc369(inputData, new IntPtr(inputData.Length), out rms));
            return rms;
        }

        /// <summary>
        /// Calculates the histogram occurrences and centers from an array of 64-bit double-precision numbers.
        /// </summary>
        /// <param name="inputData">
        /// <para>The array to be calculated.</para>
        /// </param>
        /// <param name="histogramBase">
        /// <para>The minimum for the interval range.</para>
        /// </param>
        /// <param name="histogramTop">
        /// <para>The maximum for the interval range.</para>
        /// </param>
        /// <param name="histogramIntervals">
        /// <para>The number of intervals to calculate.</para>
        /// </param>
        /// <param name="centerValues">
        /// <para>Array of the data center values for the corresponding occurrence in the result array.</para>
        /// </param>
        /// <returns>
        /// <para>Array of the number of occurrences found in each interval.</para>
        /// </returns>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static int[] Histogram(
              double[] inputData, 
              double histogramBase, 
              double histogramTop,
              int histogramIntervals, 
              out double[] centerValues)
        {
            if (inputData == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
            }

            // The interval count is checked before the empty-array check. A call with both
            // problems reports the interval count first.
            if (histogramIntervals <= 0)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidArgument(
                          "histogramIntervals", "Number of intervals is less than or equal to zero.");
            }

            if (inputData.Length == 0)
            {
                throw ExceptionBuilder.InputArrayEmpty("inputData");
            }

            // Both output arrays hold exactly one entry per interval. For example, 10 intervals
            // gives 10 counts and 10 center values.
            centerValues = new double[histogramIntervals];
            var output = new int[histogramIntervals];
            // The 64-bit native routine writes its counts as 64-bit integers. It fills a long
            // buffer, and the counts are then narrowed into the int result that callers see.
            if (NianlysNative.Is64Bit)
            {
                var tmp = new long[histogramIntervals];
                AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc90(
                      inputData, 
                      (long)inputData.Length, 
                      histogramBase, 
                      histogramTop, 
                      tmp, 
                      centerValues, 
                      (long)histogramIntervals));

                AnalysisDataConverter.CopyInt64ArrayToInt32Array(tmp, output);
            }
            else
            {
                // On a 32-bit process the native counts are 32-bit wide, so the routine writes
                // straight into the int result.
                AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc90(
                      inputData, 
                      inputData.Length, 
                      histogramBase, 
                      histogramTop, 
                      output, 
                      centerValues, 
                      histogramIntervals));
            }

            return output;
        }

        /// <summary>
        /// Calculates the standard deviation of an array of 64-bit double-precision numbers.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double StandardDeviation(double[] inputData)
        {
            if (inputData == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
            }

            if (inputData.Length == 0)
            {
                throw ExceptionBuilder.InputArrayEmpty("inputData");
            }

            double mean, stdev;   
            // The native routine also returns the mean. It is discarded here, and only the
            // standard deviation is returned.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc166(inputData, new IntPtr(inputData.Length), out mean, out stdev));
            return stdev;
        }

        /// <summary>
        /// Calculates the variance of an array of 64-bit double-precision numbers.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double Variance(double[] inputData)
        {
            if (inputData == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
            }

            if (inputData.Length == 0)
            {
                throw ExceptionBuilder.InputArrayEmpty("inputData");
            }

            double mean, variance;     
            // As with the standard deviation, the mean computed alongside the variance is
            // discarded.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc184(inputData, new IntPtr(inputData.Length), out mean, out variance));
            return variance;
        }

        /// <summary>
        /// Performs a one way Analysis of Variance (ANOVA) on the given input vector to assess whether the means of two or more data categories are equal.
        /// </summary>
        /// <param name="observations">
        /// <para>An array a items to be categorized.</para>
        /// </param>
        /// <param name="levels">
        /// <para>The categories to be sorted.</para>
        /// </param>
        /// <param name="numberOfLevels">
        /// <para>The number of categories.</para>
        /// </param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static Anova1WayOutput Anova1Way(double[] observations, int[] levels, int numberOfLevels)
        {
            // Unlike the single-array statistics, this method has no empty-array check. Length and
            // level-count problems surface only through the native result check.
            if (observations == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("observations");
            }

            if (levels == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("levels");
            }

            double resultFValue;
            double meanSquareErrorF, sumOfSquaresF, sumOfSquaresTotal, meanSquareErrorRF, sumOfSquaresRF, significance;
            // On 64-bit the level indices must be passed as 64-bit integers, so they are widened
            // into a copy. The caller's array is not written back here.
            if (NianlysNative.Is64Bit)
            {
                var tmp = new long[levels.Length];
                AnalysisDataConverter.CopyInt32ArrayToInt64Array(levels, tmp);
                AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc6(
                      observations, 
                      tmp, 
                      (long)observations.Length, 
                      (long)numberOfLevels, 
                      out sumOfSquaresF, 
                      out meanSquareErrorF,
                      out resultFValue, 
                      out significance, 
                      out sumOfSquaresRF, 
                      out meanSquareErrorRF, 
                      out sumOfSquaresTotal));
            }
            else
            {
                AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc6(
                      observations,
                      levels,
                      observations.Length,
                      numberOfLevels,
                      out sumOfSquaresF,
                      out meanSquareErrorF,
                      out resultFValue,
                      out significance,
                      out sumOfSquaresRF,
                      out meanSquareErrorRF,
                      out sumOfSquaresTotal));
            }

            // The native out parameters are mapped to the internal fields. The public properties
            // read those fields, for example SumOfSquaresF returns FactorSumSquares.
            return new Anova1WayOutput()
            {
                FactorSumSquares = sumOfSquaresF,
                ResidualSumSquares = sumOfSquaresRF,
                TotalSumSquares = sumOfSquaresTotal,
                FactorMeanSquare = meanSquareErrorF,
                ResidualMeanSquare = meanSquareErrorRF,
                PValue = significance,
                FValue = resultFValue
            };
        }

        /// <summary>
        /// Performs a 2-way Analysis of Variance (ANOVA) on the given input vector.
        /// </summary>
        /// <param name="observations">
        /// <para>An array a items to be categorized.</para>
        /// </param>
        /// <param name="levelAData">
        /// <para>The first category.</para>
        /// </param>
        /// <param name="levelBData">
        /// <para>The second category.</para>
        /// </param>
        /// <param name="observationsPerCell">
        /// <para>The number of values per cell.</para>
        /// </param>
        /// <param name="numberOfLevelsInA">
        /// <para>The number of categories included in category A.</para>
        /// </param>
        /// <param name="levelAEffect">
        /// <para>The expected correlation of categories included in category A.</para>
        /// </param>
        /// <param name="numberOfLevelsInB">
        /// <para>The number of categories included in category B.</para>
        /// </param>
        /// <param name="levelBEffect">
        /// <para>The expected correlation of categories included in category B.</para>
        /// </param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static Anova2WayOutput Anova2Way(
              double[] observations,
              int[] levelAData,
              int[] levelBData,
              int observationsPerCell,
              int numberOfLevelsInA,
              AnovaModel levelAEffect,
              int numberOfLevelsInB,
              AnovaModel levelBEffect)
        {
            if (observations == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("observations");
            }

            if (levelAData == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("levelAData");
            }

            if (levelBData == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("levelBData");
            }

            // The enum checks reject out-of-range casts. Without them, the effect would fall into
            // the random branch below.
            if (!Enum.IsDefined(typeof(AnovaModel), levelAEffect))
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidEnumArgument(
                      "levelAEffect", (int)levelAEffect, typeof(AnovaModel));
            }

            if (!Enum.IsDefined(typeof(AnovaModel), levelBEffect))
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidEnumArgument(
                      "levelBEffect", (int)levelBEffect, typeof(AnovaModel));
            }

            // The native routine reads the effect type from the sign of the level count. A
            // positive count means fixed effect and a negative count means random effect. Abs
            // makes the caller's own sign irrelevant, so 3 or -3 with RandomEffect both become -3.
            // A count of zero stays zero whichever effect is chosen.
            if (levelAEffect == AnovaModel.FixedEffect)
            {
                numberOfLevelsInA = System.Math.Abs(numberOfLevelsInA);
            }
            else
            {
                numberOfLevelsInA = -System.Math.Abs(numberOfLevelsInA);
            }

            if (levelBEffect == AnovaModel.FixedEffect)
            {
                numberOfLevelsInB = System.Math.Abs(numberOfLevelsInB);
            }
            else
            {
                numberOfLevelsInB = -System.Math.Abs(numberOfLevelsInB);
            }

            Anova2WayOutput res; 
            // The table is 4 rows by 4 columns. The rows are A, B, AB and error, and the columns
            // are sum of squares, degrees of freedom, mean square and F value. The accessors on
            // Anova2WayOutput rely on this layout. The native routine fills it in place, so it
            // must be allocated before the call.
            res.Table = new double[4, 4];
            if (NianlysNative.Is64Bit)
            {
                // The level arrays are widened to 64-bit copies for the native call.
                var tmpA = new long[levelAData.Length];
                var tmpB = new long[levelBData.Length];
                AnalysisDataConverter.CopyInt32ArrayToInt64Array(levelAData, tmpA);
                AnalysisDataConverter.CopyInt32ArrayToInt64Array(levelBData, tmpB);
                AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc7(
                      observations,
                      tmpA,
                      tmpB,
                      (long)observations.Length,
                      (long)observationsPerCell,
                      (long)numberOfLevelsInA,
                      (long)numberOfLevelsInB,
                      res.Table,
                      out res.ProbabilityA,
                      out res.ProbabilityB,
                      out res.ProbabilityAB));
                // After the call, the 64-bit copies are narrowed back into the caller's level
                // arrays. Whatever the native routine left in them replaces the caller's values.
                // The 32-bit path passes the caller's arrays directly, so both paths have the same
                // visible effect on them.
                AnalysisDataConverter.CopyInt64ArrayToInt32Array(tmpA, levelAData);
                AnalysisDataConverter.CopyInt64ArrayToInt32Array(tmpB, levelBData);
            }
            else
            {
                AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc7(
                      observations,
                      levelAData,
                      levelBData,
                      observations.Length,
                      observationsPerCell,
                      numberOfLevelsInA,
                      numberOfLevelsInB,
                      res.Table,
                      out res.ProbabilityA,
                      out res.ProbabilityB,
                      out res.ProbabilityAB));
            }

            return res;
        }


        /// <summary>
        /// Calculates a three-way analysis of variance (ANOVA) on the given input vector.
        /// </summary>
        /// <param name="observations">
        /// <para>An array a items to be categorized.</para>
        /// </param>
        /// <param name="levelAData">
        /// <para>The first category.</para>
        /// </param>
        /// <param name="levelBData">
        /// <para>The second category.</para>
        /// </param>
        /// <param name="levelCData">
        /// <para>The third category.</para>
        /// </param>
        /// <param name="observationsPerCell">
        /// <para>The number of values per cell.</para>
        /// </param>
        /// <param name="numberOfLevelsInA">
        /// <para>The number of categories included in category A.</para>
        /// </param>
        /// <param name="levelAEffect">
        /// <para>The expected correlation of categories included in category A.</para>
        /// </param>
        /// <param name="numberOfLevelsInB">
        /// <para>The number of categories included in category B.</para>
        /// </param>
        /// <param name="levelBEffect">
        /// <para>The expected correlation of categories included in category B.</para>
        /// </param>
        /// <param name="numberOfLevelsInC">
        /// <para>The number of categories included in category C.</para>
        /// </param>
        /// <param name="levelCEffect">
        /// <para>The expected correlation of categories included in category C.</para>
        /// </param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static Anova3WayOutput Anova3Way(
              double[] observations,
              int[] levelAData,
              int[] levelBData,
              int[] levelCData,
              int observationsPerCell,
              int numberOfLevelsInA,
              AnovaModel levelAEffect,
              int numberOfLevelsInB,
              AnovaModel levelBEffect,
              int numberOfLevelsInC,
              AnovaModel levelCEffect)
        {
            if (observations == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("observations");
            }

            if (levelAData == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("levelAData");
            }

            if (levelBData == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("levelBData");
            }

            if (levelCData == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("levelCData");
            }

            if (!Enum.IsDefined(typeof(AnovaModel), levelAEffect))
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidEnumArgument(
                      "levelAEffect", (int)levelAEffect, typeof(AnovaModel));
            }

            if (!Enum.IsDefined(typeof(AnovaModel), levelBEffect))
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidEnumArgument(
                      "levelBEffect", (int)levelBEffect, typeof(AnovaModel));
            }

            if (!Enum.IsDefined(typeof(AnovaModel), levelCEffect))
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidEnumArgument(
                      "levelCEffect", (int)levelCEffect, typeof(AnovaModel));
            }

            // Unlike the two-way method, this one requires positive counts before applying the
            // sign. The sign is then used only to mark a random effect, for example 4 with
            // RandomEffect becomes -4.
            if (numberOfLevelsInA < 1 || numberOfLevelsInB < 1 || numberOfLevelsInC < 1)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidArgument(
                          "levels", "The number of levels is less than one.");
            }

            if (levelAEffect == AnovaModel.RandomEffect)
            {
                numberOfLevelsInA = -numberOfLevelsInA;
            }

            if (levelBEffect == AnovaModel.RandomEffect)
            {
                numberOfLevelsInB = -numberOfLevelsInB;
            }

            if (levelCEffect == AnovaModel.RandomEffect)
            {
                numberOfLevelsInC = -numberOfLevelsInC;
            }

            Anova3WayOutput res;
            // The table is 8 rows by 4 columns. The rows are A, B, C, AB, AC, BC, ABC and error,
            // and the columns are sum of squares, degrees of freedom, mean square and F value. The
            // Anova3WayOutput accessors depend on this order.
            res.Table = new double[8, 4];
            if (NianlysNative.Is64Bit)
            {
                var tmpA = new long[levelAData.Length];
                var tmpB = new long[levelBData.Length];
                var tmpC = new long[levelCData.Length];
                AnalysisDataConverter.CopyInt32ArrayToInt64Array(levelAData, tmpA);
                AnalysisDataConverter.CopyInt32ArrayToInt64Array(levelBData, tmpB);
                AnalysisDataConverter.CopyInt32ArrayToInt64Array(levelCData, tmpC);
                AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc8(
                      observations,
                      tmpA,
                      tmpB,
                      tmpC,
                      (long)observations.Length,
                      (long)observationsPerCell,
                      (long)numberOfLevelsInA,
                      (long)numberOfLevelsInB,
                      (long)numberOfLevelsInC,
                      res.Table,
                      out res.ProbabilityA,
                      out res.ProbabilityB,
                      out res.ProbabilityC,
                      out res.ProbabilityAB,
                      out res.ProbabilityAC,
                      out res.ProbabilityBC,
                      out res.ProbabilityABC));
                // The level arrays are copied back into the caller's arrays, as in the two-way
                // method.
                AnalysisDataConverter.CopyInt64ArrayToInt32Array(tmpA, levelAData);
                AnalysisDataConverter.CopyInt64ArrayToInt32Array(tmpB, levelBData);
                AnalysisDataConverter.CopyInt64ArrayToInt32Array(tmpC, levelCData);
            }
            else
            {
                AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc8(
                      observations,
                      levelAData,
                      levelBData,
                      levelCData,
                      observations.Length,
                      observationsPerCell,
                      numberOfLevelsInA,
                      numberOfLevelsInB,
                      numberOfLevelsInC,
                      res.Table,
                      out res.ProbabilityA,
                      out res.ProbabilityB,
                      out res.ProbabilityC,
                      out res.ProbabilityAB,
                      out res.ProbabilityAC,
                      out res.ProbabilityBC,
                      out res.ProbabilityABC));
            }

            return res;
        }

        /// <summary>
        /// Represents a one way Analysis of Variance (ANOVA) on the given input vector to assess whether the means of two or more data categories are equal.
        /// </summary>
        public struct Anova1WayOutput
        {
            /// <summary>
            /// These fields are set only by Anova1Way. A default instance reports zero for every
            /// property.
            /// </summary>
            internal double FactorSumSquares; 
            internal double ResidualSumSquares;
            internal double TotalSumSquares;
            internal double FactorMeanSquare;
            internal double ResidualMeanSquare;
            internal double FValue;
            internal double PValue;

            /// <summary>
            /// Sum of squares of the items after factoring the means of the categories and the overall mean.
            /// </summary>
            public double SumOfSquaresF
            {
                get { return this.FactorSumSquares; } 
            }

            /// <summary>
            /// Sum of squares of the items after factoring the means of their categories.
            /// </summary>
            public double SumOfSquaresRF
            {
                get { return this.ResidualSumSquares; }
            }

            /// <summary>
            /// Sum of squares of the given data.
            /// </summary>
            public double TotalSumOfSquares
            {
                get { return this.TotalSumSquares; }
            }

            /// <summary>
            /// Mean of the squares of the difference of the items from the overall mean.
            /// </summary>
            public double MeanSquareErrorF
            {
                get { return this.FactorMeanSquare; }
            }

            /// <summary>
            /// Mean of the squares of the difference of the items the mean of their categories.
            /// </summary>
            public double MeanSquareErrorRF
            {
                get { return this.ResidualMeanSquare; }
            }

            /// <summary>
            /// The probability of a false positive while performing the given test.
            /// </summary>
            public double Significance
            {
                get { return this.PValue; }
            }

            /// <summary>
            /// The F value of the given data.
            /// </summary>
            public double ResultFValue
            {
                get { return this.FValue; }
            }

            /// <summary>
            /// Returns the results as a formatted string.
            /// </summary>
            public override string ToString()
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}: Significance={1},ResultFValue={2}", this.GetType().Name, this.Significance, this.ResultFValue);
            }
        }

        /// <summary>
        /// Represents the results of a 2-way Analysis of Variance (ANOVA) on the given input vector.
        /// </summary>
        public struct Anova2WayOutput
        {
            internal double ProbabilityA;
            internal double ProbabilityB;
            internal double ProbabilityAB;

            /// <summary>
            /// Table is null in a default-constructed struct. Every table-backed property then
            /// throws NullReferenceException, so only instances returned by Anova2Way carry data.
            /// </summary>
            internal double[,] Table;

            /// <summary>
            /// The probability of a false positive while performing the given test on the items by category A.
            /// </summary>
            public double SignificanceA
            {
                get { return this.ProbabilityA; }
            }

            /// <summary>
            /// The probability of a false positive while performing the given test on the items by category B.
            /// </summary>
            public double SignificanceB
            {
                get { return this.ProbabilityB; }
            }

            /// <summary>
            /// The probability of a false positive while performing the given test an all items.
            /// </summary>
            public double SignificanceAB
            {
                get { return this.ProbabilityAB; }
            }

            /// <summary>
            /// The sum of squares of the items after factoring the means of their categories in A.
            /// </summary>
            public double SumOfSquaresA
            {
                // Row 0 is factor A and column 0 is the sum of squares, matching the 4x4 layout
                // that Anova2Way fills.
                get { return this.Table[0, 0]; }
            }

            /// <summary>
            /// The sum of squares of the items after factoring the means of their categories in B.
            /// </summary>
            public double SumOfSquaresB
            {
                get { return this.Table[1, 0]; }
            }

            /// <summary>
            /// The sum of squares of the items after factoring the means of all the categories.
            /// </summary>
            public double SumOfSquaresAB
            {
                get { return this.Table[2, 0]; }
            }

            /// <summary>
            /// The squared difference of all the items from their calculated result.
            /// </summary>
            public double SumOfSquaresError
            {
                get { return this.Table[3, 0]; }
            }

            /// <summary>
            /// The degree of freedom for categories in A.
            /// </summary>
            public double DegreesOfFreedomA
            {
                get { return this.Table[0, 1]; }
            }

            /// <summary>
            /// The degree of freedom for categories in B.
            /// </summary>
            public double DegreesOfFreedomB
            {
                get { return this.Table[1, 1]; }
            }

            /// <summary>
            /// The degree of freedom for all categories.
            /// </summary>
            public double DegreesOfFreedomAB
            {
                get { return this.Table[2, 1]; }
            }

            /// <summary>
            /// The degree of freedom for the error.
            /// </summary>
            public double DegreesOfFreedomError
            {
                get { return this.Table[3, 1]; }
            }

            /// <summary>
            /// The mean of sum of the squares of all items while factoring their means in category A.
            /// </summary>
            public double MeanSquareA
            {
                get { return this.Table[0, 2]; }
            }

            /// <summary>
            /// The mean of sum of the squares of all items while factoring their means in category B.
            /// </summary>
            public double MeanSquareB
            {
                get { return this.Table[1, 2]; }
            }

            /// <summary>
            /// The mean of the sum of the squares of all items while factoring the means of all categories.
            /// </summary>
            public double MeanSquareAB
            {
                get { return this.Table[2, 2]; }
            }

            /// <summary>
            /// The mean of the square of the difference of all items from the sum of the factored categories for all items.
            /// </summary>
            public double MeanSquareError
            {
                get { return this.Table[3, 2]; }
            }

            /// <summary>
            /// The F value for category A.
            /// </summary>
            public double FValueA
            {
                get { return this.Table[0, 3]; }
            }

            /// <summary>
            /// The F value for category B.
            /// </summary>
            public double FValueB
            {
                get { return this.Table[1, 3]; }
            }

            /// <summary>
            /// The F value for all categories.
            /// </summary>
            public double FValueAB
            {
                get { return this.Table[2, 3]; }
            }

            /// <summary>
            /// Returns the results as a formatted string.
            /// </summary>
            public override string ToString()
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}: SignificanceAB={1},FValueAB={2}", this.GetType().Name, this.SignificanceAB, this.FValueAB);
            }
        }

        /// <summary>
        /// Represents the results of a three-way analysis of variance (ANOVA) on the given input vector.
        /// </summary>
        public struct Anova3WayOutput
        {
            internal double ProbabilityA;
            internal double ProbabilityB;
            internal double ProbabilityC;
            internal double ProbabilityAB;
            internal double ProbabilityAC;
            internal double ProbabilityBC;
            internal double ProbabilityABC;

            /// <summary>
            /// As in the two-way result, Table is null unless the instance came from Anova3Way.
            /// </summary>
            internal double[,] Table;

            /// <summary>
            /// The probability of a false positive while performing the given test on all the items in category A.
            /// </summary>
            public double SignificanceA
            {
                get { return this.ProbabilityA; }
            }

            /// <summary>
            /// The probability of a false positive while performing the given test on all items in category B.
            /// </summary>
            public double SignificanceB
            {
                get { return this.ProbabilityB; }
            }

            /// <summary>
            /// The probability of a false positive while performing the given test on all items in category C.
            /// </summary>
            public double SignificanceC
            {
                get { return this.ProbabilityC; }
            }

            /// <summary>
            /// The probability of a false positive while performing the given test on all AB category items.
            /// </summary>
            public double SignificanceAB
            {
                get { return this.ProbabilityAB; }
            }

            /// <summary>
            /// The probability of a false positive while performing the test on all AC category items.
            /// </summary>
            public double SignificanceAC
            {
                get { return this.ProbabilityAC; }
            }

            /// <summary>
            /// The probability of a false positive while performing the given test on all BC category items.
            /// </summary>
            public double SignificanceBC
            {
                get { return this.ProbabilityBC; }
            }

            /// <summary>
            /// The probability of a false positive while performing the given test on all items.
            /// </summary>
            public double SignificanceABC
            {
                get { return this.ProbabilityABC; }
            }

            /// <summary>
            /// Sum of squares of the items after factoring the means of the categories in A.
            /// </summary>
            public double SumOfSquaresA
            {
                get { return this.Table[0, 0]; }
            }

            /// <summary>
            /// Sum of squares of the items after factoring the means of the categories in B.
            /// </summary>
            public double SumOfSquaresB
            {
                get { return this.Table[1, 0]; }
            }

            /// <summary>
            /// Sum of squares of the items after factoring the means of the categories in C.
            /// </summary>
            public double SumOfSquaresC
            {
                get { return this.Table[2, 0]; }
            }

            /// <summary>
            /// Sum of squares of the AB categeories.
            /// </summary>
            public double SumOfSquaresAB
            {
                get { return this.Table[3, 0]; }
            }

            /// <summary>
            /// Sum of squares of the AC categories.
            /// </summary>
            public double SumOfSquaresAC
            {
                get { return this.Table[4, 0]; }
            }

            /// <summary>
            /// Sum of squares of the BC categories.
            /// </summary>
            public double SumOfSquaresBC
            {
                get { return this.Table[5, 0]; }
            }

            /// <summary>
            /// Sum of squares of all categories.
            /// </summary>
            public double SumOfSquaresABC
            {
                get { return this.Table[6, 0]; }
            }

            /// <summary>
            /// Squared difference of all catogories.
            /// </summary>
            public double SumOfSquaresError
            {
                // Row 7 is the error row. The error row has no F value column accessor, because
                // column 3 is read only for rows 0 to 6.
                get { return this.Table[7, 0]; }
            }

            /// <summary>
            /// The degrees of freedom of category A.
            /// </summary>
            public double DegreesOfFreedomA
            {
                get { return this.Table[0, 1]; }
            }

            /// <summary>
            /// The degrees of freedom of category B.
            /// </summary>
            public double DegreesOfFreedomB
            {
                get { return this.Table[1, 1]; }
            }

            /// <summary>
            /// The degrees of freedom of category C.
            /// </summary>
            public double DegreesOfFreedomC
            {
                get { return this.Table[2, 1]; }
            }

            /// <summary>
            /// The degrees of freedom of the AB categories.
            /// </summary>
            public double DegreesOfFreedomAB
            {
                get { return this.Table[3, 1]; }
            }

            /// <summary>
            /// The degrees of freedom of the AC categories.
            /// </summary>
            public double DegreesOfFreedomAC
            {
                get { return this.Table[4, 1]; }
            }

            /// <summary>
            /// The degrees of freedom of the BC categories.
            /// </summary>
            public double DegreesOfFreedomBC
            {
                get { return this.Table[5, 1]; }
            }

            /// <summary>
            /// The degrees of freedom of the ABC categories.
            /// </summary>
            public double DegreesOfFreedomABC
            {
                get { return this.Table[6, 1]; }
            }

            /// <summary>
            /// The degrees of freedom of the error.
            /// </summary>
            public double DegreesOfFreedomError
            {
                get { return this.Table[7, 1]; }
            }

            /// <summary>
            /// The mean of sum of the squares of all items while factoring their means in category A.
            /// </summary>
            public double MeanSquareA
            {
                get { return this.Table[0, 2]; }
            }

            /// <summary>
            /// The mean of the squares of all items while factoring the mean in category B.
            /// </summary>
            public double MeanSquareB
            {
                get { return this.Table[1, 2]; }
            }

            /// <summary>
            /// The mean of the sum of the squares of all items while factoring the mean in category C.
            /// </summary>
            public double MeanSquareC
            {
                get { return this.Table[2, 2]; }
            }

            /// <summary>
            /// The mean of the sum of the squares of all items while factoring the AB categories.
            /// </summary>
            public double MeanSquareAB
            {
                get { return this.Table[3, 2]; }
            }

            /// <summary>
            /// The mean of the sum of the squares of all items while factoring the AC categories.
            /// </summary>
            public double MeanSquareAC
            {
                get { return this.Table[4, 2]; }
            }

            /// <summary>
            /// The mean of the squares of all items while factoring the BC categories.
            /// </summary>
            public double MeanSquareBC
            {
                get { return this.Table[5, 2]; }
            }

            /// <summary>
            /// The mean of the squares of all items while factoring the ABC categories.
            /// </summary>
            public double MeanSquareABC
            {
                get { return this.Table[6, 2]; }
            }

            /// <summary>
            /// The mean square of the error.
            /// </summary>
            public double MeanSquareError
            {
                get { return this.Table[7, 2]; }
            }

            /// <summary>
            /// The F value for category A.
            /// </summary>
            public double FValueA
            {
                get { return this.Table[0, 3]; }
            }

            /// <summary>
            /// The F value for category B.
            /// </summary>
            public double FValueB
            {
                get { return this.Table[1, 3]; }
            }

            /// <summary>
            /// The F value for category C.
            /// </summary>
            public double FValueC
            {
                get { return this.Table[2, 3]; }
            }

            /// <summary>
            /// The F value for the AB categories.
            /// </summary>
            public double FValueAB
            {
                get { return this.Table[3, 3]; }
            }

            /// <summary>
            /// The F value for the AC categories.
            /// </summary>
            public double FValueAC
            {
                get { return this.Table[4, 3]; }
            }

            /// <summary>
            /// The F value for the BC categories.
            /// </summary>
            public double FValueBC
            {
                get { return this.Table[5, 3]; }
            }

            /// <summary>
            /// The F value for the ABC categories.
            /// </summary>
            public double FValueABC
            {
                get { return this.Table[6, 3]; }
            }

            /// <summary>
            /// Returns the results as a formatted string.
            /// </summary>
            public override string ToString()
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}: SignificanceABC={1},FValueABC={2}", this.GetType().Name, this.SignificanceABC, this.FValueABC);
            }
        }
    }
}
