/*
 * Turns time-series datasets into new ones: points predicted from a colon-separated list of
 * formula coefficients, polynomial least-squares curve fits over a selected X range, and
 * point-by-point arithmetic, rounding, trigonometric, derivative and aggregate operations. Formula
 * prediction parses the coefficients, hands them with the axis clip limits to a calculator chosen
 * by prediction type, and samples it at each multiple of the period. Curve fitting slices the
 * source points between two X values, thins them to about 25 samples, and passes them to the
 * regression routine. Every dataset operation first asks GetInitializingDataset for the shortest
 * non-constant operand; when there is none, the result is a constant dataset.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.LinearAlgebra.Double.Factorization;
using MathNet.Numerics.LinearAlgebra.Double.Solvers;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.X3.Base;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    #region Calculations

    /// <summary>
    /// Holds no state of its own; each method works from its arguments and builds new lists or
    /// result datasets, and only CalculateFromFormula reads the clock, for a start-time stamp.
    /// </summary>
    public static class DatalogCalculator 
    {
        /// <summary>
        /// Arbituarily defines the maximum number of samples in curve fit plots.
        /// </summary>
        private const int CurveFitMaxSamples = 25;

        /// <summary>
        /// Builds a formula-prediction dataset that takes its axis ID, icon, port, colour, units,
        /// sensor name and tooltip from the axis model. It returns null if any colon-separated part
        /// of the formula fails to parse as a double; otherwise it fills the points from
        /// CalculateFormulaPredictionPoints with the same arguments. The Formula property stores
        /// the prediction type name, a colon and the raw formula, so a Linear type with formula
        /// "2:3" is stored as "Linear:2:3".
        /// </summary>
        public static DatalogDataSet CalculateFromFormula(string datasetName, DatalogVerticalAxisModel axisModel, FormulaPredictionType formulaType, string formula, double duration, double period)
        {
            // Rate is the reciprocal of the sampling period, so a period of 0.5 gives a rate of 2.
            var rate = 1/period;
            var numberOfPoints = Math.Ceiling(rate * duration);

            DatalogDataSet ds = null;
            // StartTime is formatted with the invariant culture so the text does not depend on the
            // machine locale: hour, minutes, seconds and AM/PM designator, then month/day/year.
            ds = new DatalogDataSet
            {
                Name = datasetName,

                VerticalAxisID = axisModel.ID,
                HardwareIconPath = axisModel.HardwareIconPath,
                Port = axisModel.Port,
                BaseColor = axisModel.Color,

                StartTime = String.Format(CultureInfo.InvariantCulture, "{0:h:mm:ss tt M/d/yyyy}", DateTime.Now),
                Duration = duration,
                Rate = rate,

                Unit = axisModel.Unit,
                Units = axisModel.Units,
                SelectedUnit = axisModel.Unit,
                Sensor = axisModel.Name,

                PlotVisibility = true,
                Formula = formulaType.ToString() + ":" + formula,
                Source = DataSetSource.FormulaPrediction,
                ToolTipDisplayName = axisModel.ToolTipDisplayName
            };

            // Check to see if the formula is properly formatted with issues at this stage
            var formulaParts = formula.Split(':');
            // This pass only decides whether a dataset is returned; the values used for the points
            // are parsed again inside CalculateFormulaPredictionPoints.
            var parsedFormulaParts = new List<double>();
            var formulaPreCheckResult = false;
            object partsParseResult;
            foreach (var part in formulaParts)
            {
                // Each part is parsed as a Double; the first part that fails sets the flag and
                // stops the loop.
                if (ConfiguredValueUtilities.TryParseUserValueString(part, BuiltinDataType.Double, out partsParseResult))
                {
                    parsedFormulaParts.Add((double)partsParseResult);
                }
                else
                {
                    // Cannot parse to double
                    formulaPreCheckResult = true;
                    break;
                }
            }

            // Every part must parse before any points are generated, so a formula such as "2:abc"
            // yields null rather than a dataset.
            if (formulaPreCheckResult == false)
            {
                ds.ReplaceAllPoints(CalculateFormulaPredictionPoints(axisModel, formulaType, formula, duration, period));
                return ds;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Samples the chosen prediction formula at X = 0, period, 2·period and so on, up to the
        /// first multiple at or beyond the duration. It returns an empty list when any coefficient
        /// fails to parse or when the calculator reports that it is not configured, so callers get
        /// no points rather than an error in those cases.
        /// </summary>
        public static List<Point> CalculateFormulaPredictionPoints(DatalogVerticalAxisModel axisModel, FormulaPredictionType formulaType, string formula, double duration, double period)
        {
            var rate = 1/period;
            // Example: a period of 0.5 and a duration of 10 give rate 2 and ceiling 20, plus one
            // for X = 0, so 21 points at X = 0, 0.5, …, 10. A duration of 10.2 gives ceiling 21,
            // so there are 22 points and the last X is 10.5, past the duration.
            var numberOfPoints = (int) Math.Ceiling(rate * duration) + 1; // +1 accounts for X = 0

            var points = new List<Point>(numberOfPoints);

            // Extract arguments from the formula 
            var formulaParts = formula.Split(':');
            // Coefficients keep the order in which they appear in the colon-separated string; how
            // each one maps to a term is decided by the calculator that receives the list.
            var formulaArgs = new List<double>();
            var formulaPreCheckResult = false;
            object partsParseResult;
            foreach (var part in formulaParts)
            {
                if (ConfiguredValueUtilities.TryParseUserValueString(part, BuiltinDataType.Double, out partsParseResult))
                {
                    formulaArgs.Add((double) partsParseResult);
                }
                else
                {
                    // Cannot parse to double
                    formulaPreCheckResult = true;
                    break;
                }
            }

            if (formulaPreCheckResult == false)
            {
                // The axis FitToScaleMin and FitToScaleMax values are passed to the calculator as
                // its clip limits.
                FormulaPredictionCalculator formulaCalculator = CreateFormulaPredictionCalculator(
                    formulaType, formulaArgs, axisModel.FitToScaleMin, axisModel.FitToScaleMax);
                
                // A calculator that is not configured yields no points at all, and the list stays
                // empty.
                if (formulaCalculator.IsConfigured)
                {
                    // X is i·period rounded to three decimals, so floating error in the product
                    // does not appear in the X values; for example, 3·0.1 gives
                    // 0.30000000000000004 and is stored as 0.3.
                    for (var i = 0; i < numberOfPoints; ++i)
                    {
                        // Get X
                        var x = Math.Round(i * period, 3);
                        // Calculate Y
                        var y = formulaCalculator.Calculate(x);
                        points.Add(new Point
                        {
                            X = x,
                            Y = y
                        });
                    }
                }
            }       
            // The list is returned even when it is empty, never null.
            return points;
        }

        /// <summary>
        /// Maps each prediction type to its calculator, and every calculator receives the same
        /// argument list and clip limits; a type that is not listed in the switch returns null.
        /// </summary>
        private static FormulaPredictionCalculator CreateFormulaPredictionCalculator(FormulaPredictionType predictionType, List<double> formulaArgs, double minClip, double maxClip)
        {
            switch (predictionType)
            {
                case FormulaPredictionType.Linear:
                    return new LinearFormulaPredictionCalculator(formulaArgs, minClip, maxClip);
                case FormulaPredictionType.Quadratic:
                    return new QuadraticFormulaPredictionCalculator(formulaArgs, minClip, maxClip);
                case FormulaPredictionType.Cubic:
                    return new CubicFormulaPredictionCalculator(formulaArgs, minClip, maxClip);
                case FormulaPredictionType.Inverse:
                    return new InverseFormulaPredictionCalculator(formulaArgs, minClip, maxClip);
                case FormulaPredictionType.Power:
                    return new PowerFormulaPredictionCalculator(formulaArgs, minClip, maxClip);
                case FormulaPredictionType.Exponential:
                    return new ExponentialFormulaPredictionCalculator(formulaArgs, minClip, maxClip);
                case FormulaPredictionType.Sine:
                    return new SineFormulaPredictionCalculator(formulaArgs, minClip, maxClip);
                case FormulaPredictionType.Cosine:
                    return new CosineFormulaPredictionCalculator(formulaArgs, minClip, maxClip);
                case FormulaPredictionType.Tangent:
                    return new TangentFormulaPredictionCalculator(formulaArgs, minClip, maxClip);
                case FormulaPredictionType.InverseTangent:
                    return new InverseTangentFormulaPredictionCalculator(formulaArgs, minClip, maxClip);
                case FormulaPredictionType.NaturalLog:
                    return new NaturalLogFormulaPredictionCalculator(formulaArgs, minClip, maxClip);
                case FormulaPredictionType.CommonLog:
                    return new CommonLogFormulaPredictionCalculator(formulaArgs, minClip, maxClip);
            }
            return null;
        }

        /// <summary>
        /// Fits a polynomial to the source points between two X values and returns the coefficients
        /// together with points for plotting the curve; the degree is the numeric value of the
        /// curve-fit enum. Both tuple items stay null for ConnectPoints, for a range that collapses
        /// to a single index, and for too few samples for the degree. A NaN range bound gives null
        /// coefficients and a single plot point at (0, 0).
        /// </summary>
        public static Tuple<double[], List<Point>> CalculateCurveFit(DatalogCurveFit curveFitType, double rangeMinXValue, double rangeMaxXValue, DatalogDataSet sourceDataset)
        {
            // Both results stay null unless one of the branches below assigns them.
            double[] paramArray = null;
            List<Point> curvePlotPoints = null;

            // The enum value is cast straight to the fit degree, so the degree is whatever number
            // the enum member carries.
            int degree = (int)curveFitType;
            if (curveFitType != DatalogCurveFit.ConnectPoints)
            {
                var minIndex = 0;
                var maxIndex = 0;
                /*
                 * The only time this would be NaN is when there is no range selected. At that point, the curve fit
                 * will be calculated just for the visible portion, so the curve fit will be recalculated whenever this changes.
                 */
                if (!double.IsNaN(rangeMinXValue) && !double.IsNaN(rangeMaxXValue))
                {
                    /*
                     * Get the indices of the XValues in the source dataset after the x values have been
                     * cast to fit the time format.
                     */
                    minIndex = sourceDataset.GetDataPointIndexFromXValue(rangeMinXValue);
                    maxIndex = sourceDataset.GetDataPointIndexFromXValue(rangeMaxXValue);

                    // A negative index is complemented with ~; under the List.BinarySearch
                    // convention this recovers the insertion point, so -4 becomes 3.
                    if (minIndex < 0)
                    {
                        minIndex = ~minIndex;
                    }
                    if (maxIndex < 0)
                    {
                        maxIndex = ~maxIndex;
                    }

                    // Ensure the range is valid when there is a low sample rate and the range is "right" on the dataset.
                    if (maxIndex >= sourceDataset.DataPoints.Count)
                    {
                        // An X past the last sample gives an index equal to Count, and this pulls
                        // it back to the last valid index.
                        maxIndex = sourceDataset.DataPoints.Count - 1;
                    }
                    // Can't fit a curve to a horiztonal line
                    if ((minIndex < maxIndex) &&
                        (minIndex < sourceDataset.DataPoints.Count) && (maxIndex < sourceDataset.DataPoints.Count))
                    {
                        // calcLength counts both ends, so indices 10 to 19 give 10 points; the
                        // check below keeps GetRange inside the list.
                        int calcLength = maxIndex - minIndex + 1;
                        if (calcLength <= (sourceDataset.DataPoints.Count - minIndex))
                        {
                            // GetRange copies the slice into a new list, so the thinning below
                            // leaves the source dataset's list untouched.
                            List<Point> points = sourceDataset.DataPoints.GetRange(minIndex, calcLength);
                            double[] xdata;
                            double[] ydata;
                            double delta = 0;
                            // Ranges of up to 25 points are used whole; longer ranges are thinned.
                            if (calcLength <= CurveFitMaxSamples)
                            {
                                xdata = new double[calcLength];
                                ydata = new double[calcLength];

                                // convert the dataset to doubles.
                                for (int i = 0; i < points.Count; i++)
                                {
                                    xdata[i] = points[i].X;
                                    ydata[i] = points[i].Y;
                                }
                            }
                            else   // need to reduce the sample points for curve fitting
                            {
                                List<double> xvalues = new List<double>();
                                List<double> yvalues = new List<double>();
                                // The stride is calcLength / 25, and each next index is Math.Round
                                // of the previous index plus the stride. For 100 points the stride
                                // is 4, which picks indices 0, 4, …, 96 (25 samples); point 99 is
                                // then appended, giving 26. For 30 points the stride is 1.2, and
                                // rounding i + 1.2 gives i + 1, so every index is taken: any
                                // stride below 1.5 does no thinning.
                                delta = calcLength / (double)CurveFitMaxSamples;

                                for (int i = 0; i < points.Count; i = (int)Math.Round(i + delta))
                                {
                                    if (i < points.Count)
                                    {
                                        xvalues.Add(points[i].X);
                                        yvalues.Add(points[i].Y);
                                    }
                                }
                                // The last sample value will be lost sometimes, so add it on to short arrays
                                if (xvalues.Count > 0 && points.Count > 0)
                                {
                                    // The final source point is appended when the stepping skipped
                                    // it; this is detected by comparing X values.
                                    if (xvalues[xvalues.Count - 1] != points[points.Count - 1].X)
                                    {
                                        xvalues.Add(points[points.Count - 1].X);
                                        yvalues.Add(points[points.Count - 1].Y);
                                    }
                                }
                                xdata = xvalues.ToArray();
                                ydata = yvalues.ToArray();
                            }

                            // A degree-n fit has n + 1 coefficients, so at least n + 1 samples are
                            // required; with fewer, both tuple items stay null.
                            if ((xdata.Length > degree) && (ydata.Length > degree))
                            {
                                var calcResults = CalculateRegressionFit(xdata, ydata, degree);
                                paramArray = calcResults.Item1;
                                curvePlotPoints = calcResults.Item2;
                            }
                        }
                    }
                }
                else
                {
                    // When no range is selected, the result is a single plot point at (0, 0) with
                    // null coefficients.
                    curvePlotPoints = new List<Point> { new Point(0, 0) };
                }
            }

            // Callers must be ready for null in either tuple item.
            return new Tuple<double[], List<Point>>(paramArray, curvePlotPoints);
        }

        /// <summary>
        /// Least-squares polynomial fit. It builds the design matrix X, whose column j holds x^j,
        /// takes its QR factorisation and computes the coefficients as (RᵀR)⁻¹ Xᵀ y. This equals
        /// the normal-equation solution (XᵀX)⁻¹ Xᵀ y because XᵀX = RᵀQᵀQR = RᵀR. Coefficients come
        /// back lowest power first, so degree 2 gives c0 + c1·x + c2·x². X needs more rows than the
        /// degree to be full rank, and xdata must be non-empty because Min and Max are taken.
        /// </summary>
        public static Tuple<double[], List<Point>> CalculateRegressionFit(double[] xdata, double[] ydata, int degree)
        {
            int numsamples = xdata.Length;

            double[] coefficients = new double[degree + 1];
            // ydata becomes an n-by-1 column matrix, the right-hand side of the fit.
            var resultCoefficients = new DenseMatrix(numsamples, 1, ydata);
            var resultsFit = new DenseMatrix(numsamples, degree + 1);
            double[] k = FilledArray(numsamples, 1);

            // First column is filled with 1.0 because of coefficient 0
            resultsFit.SetColumn(0, k);

            // Calculate the fit of each term
            for (int index = 0; index < degree; index++)
            {
                // Column index + 1 holds x raised to the power index + 1, so the columns run from
                // x^0 to x^degree.
                resultsFit.SetColumn(index + 1, RaisePower(xdata, index + 1));
            }

            var solution = resultsFit.QR();
            Matrix result = (Matrix)solution.Solve(resultCoefficients);

            var temp = (Matrix) ((solution.R).TransposeThisAndMultiply(solution.R).Inverse());            
            var results = (Matrix) (temp.Multiply(resultsFit.Transpose() * resultCoefficients));
            coefficients = results.Column(0).ToArray();

            // Also generate the plot values for the curve fit
            double xdataDelta = (xdata.Max() - xdata.Min())/50;
            var curvePoints = new List<Point>(50);  // initialized to 50, but this will grow if sources are long
            for (double i = xdata.Min(); i < xdata.Max(); i = i + xdataDelta)
            {
                double y = 0;
                // Evaluates the polynomial term by term with Math.Pow, lowest power first.
                for (int j = 0; j < coefficients.Length; j++)
                    y = y + coefficients[j]*Math.Pow(i, j);
                curvePoints.Add(new Point
                {
                    X = i,
                    Y = y
                });
            }

            // Item1 is the coefficient array and Item2 is the list of plot points.
            return new Tuple<double[], List<Point>>(coefficients, curvePoints);
        }

        /// <summary>
        /// Returns an array of the given length with every element set to value; here it supplies
        /// the all-ones column for the constant term.
        /// </summary>
        private static double[] FilledArray(int length, double value)
        {
            double[] array = new double[length];
            for (int i = 0; i < length; i++)
            {
                array[i] = value;
            }
            return array;
        }

        /// <summary>
        /// Raises each element to the power; for example, {2, 3} with power 2 gives {4, 9}.
        /// </summary>
        private static double[] RaisePower(double[] data, int power)
        {
            double[] result = new double[data.GetLength(0)];
            for (int i = 0; i < data.GetLength(0); i++)
            {
                result[i] = Math.Pow(data[i], power);
            }

            return result;
        }

        /// <summary>
        /// Point-wise sum. When both operands are constant, the result is a constant dataset
        /// holding the sum of their ConstantValues. Otherwise the result is copied from the
        /// shortest non-constant operand and has one point per index of it: it keeps that operand's
        /// X values, and each Y is the sum of the two values read at that index through
        /// GetDataPointYValueFromIndex.
        /// </summary>
        public static DatalogDataSet AddDatasets(DatalogDataSet dataset1, DatalogDataSet dataset2)
        {
            //if the dataset is constant, i don't need to work with the values.
            
            // May return null if both datasets are constant
            var initializingDataset = GetInitializingDataset(dataset1, dataset2);
        
            DatalogDataSet resultDataset;
            // A constant result carries only Source and ConstantValue; no name, axis or unit is
            // set on it.
            if (initializingDataset == null)
            {
                resultDataset = new DatalogDataSet
                {
                    Source = DataSetSource.Constant,
                    ConstantValue = dataset1.ConstantValue + dataset2.ConstantValue
                };
            }
            else
            {
                // The loop runs only to the shortest sampled operand's count, so the index stays
                // within every sampled operand's points, and the extra points of a longer operand
                // are left out.
                resultDataset = new DatalogDataSet(initializingDataset, false);
                resultDataset.Source = DataSetSource.Calculated;
                // calculate values here...
                var newPoints = new List<Point>(initializingDataset.DataPoints.Count);

                for (int i = 0; i < initializingDataset.DataPoints.Count; i++)
                {
                    newPoints.Add(new Point
                    {
                        X = initializingDataset.DataPoints[i].X,

                        Y = dataset1.GetDataPointYValueFromIndex(i) +
                            dataset2.GetDataPointYValueFromIndex(i)
                    });
                }
                
                // Points are collected in a separate list and swapped in with a single
                // ReplaceAllPoints call.
                resultDataset.ReplaceAllPoints(newPoints);
            }
            return resultDataset;
        }

        /// <summary>
        /// Point-wise dataset1 minus dataset2, built the same way as AddDatasets; swapping the
        /// arguments negates every value.
        /// </summary>
        public static DatalogDataSet SubtractDatasets(DatalogDataSet dataset1, DatalogDataSet dataset2)
        {
            //if the dataset is constant, i don't need to work with the values.
            // May return null if both datasets are constant
            var initializingDataset = GetInitializingDataset(dataset1, dataset2);
            
            DatalogDataSet resultDataset;
            if (initializingDataset == null)
            {
                // Constants are subtracted in the same order, so 5 and 2 give a constant 3.
                resultDataset = new DatalogDataSet
                {
                    Source = DataSetSource.Constant,
                    ConstantValue = dataset1.ConstantValue - dataset2.ConstantValue
                };
            }
            else
            {
                resultDataset = new DatalogDataSet(initializingDataset, false);
                resultDataset.Source = DataSetSource.Calculated;
                // calculate values here...
                var newPoints = new List<Point>(initializingDataset.DataPoints.Count);

                for (int i = 0; i < initializingDataset.DataPoints.Count; i++)
                {
                    newPoints.Add(new Point
                    {
                        X = initializingDataset.DataPoints[i].X,

                        Y = dataset1.GetDataPointYValueFromIndex(i) -
                            dataset2.GetDataPointYValueFromIndex(i)
                    });
                }
                
                resultDataset.ReplaceAllPoints(newPoints);
            }
            return resultDataset;
        }

        /// <summary>
        /// Point-wise product; two constants give the product of their ConstantValues, so 3 and 4
        /// give a constant 12.
        /// </summary>
        public static DatalogDataSet MultiplyDatasets(DatalogDataSet dataset1, DatalogDataSet dataset2)
        {
            //if the dataset is constant, i don't need to work with the values.
       
            // May return null if both datasets are constant
            var initializingDataset = GetInitializingDataset(dataset1, dataset2);
        
            DatalogDataSet resultDataset;
            if (initializingDataset == null)
            {
                resultDataset = new DatalogDataSet
                {
                    Source = DataSetSource.Constant,
                    ConstantValue = dataset1.ConstantValue * dataset2.ConstantValue
                };
            }
            else
            {
                resultDataset = new DatalogDataSet(initializingDataset, false);
                resultDataset.Source = DataSetSource.Calculated;
                // calculate values here...
                var newPoints = new List<Point>(initializingDataset.DataPoints.Count);

                for (int i = 0; i < initializingDataset.DataPoints.Count; i++)
                {
                    newPoints.Add(new Point
                    {
                        X = initializingDataset.DataPoints[i].X,

                        Y = dataset1.GetDataPointYValueFromIndex(i) *
                            dataset2.GetDataPointYValueFromIndex(i)
                    });
                }
                
                resultDataset.ReplaceAllPoints(newPoints);
            }
            return resultDataset;
        }

        /// <summary>
        /// Point-wise quotient that writes NaN wherever the divisor's magnitude is at most 1e-7,
        /// for constants and samples alike: a divisor of 0.00000005 gives NaN, while 0.0000002
        /// divides normally. A NaN point keeps its X value, so the output has one point per index.
        /// </summary>
        public static DatalogDataSet DivideDatasets(DatalogDataSet dataset1, DatalogDataSet dataset2)
        {
            //if the dataset is constant, i don't need to work with the values.
            const double constEpsilon = 0.0000001;  // Just nail down the epsilon on an absolute basis.

            // May return null if both datasets are constant
            var initializingDataset = GetInitializingDataset(dataset1, dataset2);
            
            DatalogDataSet resultDataset;
            if (initializingDataset == null)
            {
                resultDataset = new DatalogDataSet {Source = DataSetSource.Constant};
                
                // The threshold is absolute, so it does not scale with the size of the numerator.
                if (Math.Abs(dataset2.ConstantValue) > constEpsilon)
                {
                    resultDataset.ConstantValue = dataset1.ConstantValue / dataset2.ConstantValue;
                }
                else
                {
                    resultDataset.ConstantValue = Double.NaN;
                }
            }
            else
            {
                resultDataset = new DatalogDataSet(initializingDataset, false);
                resultDataset.Source = DataSetSource.Calculated;
                // calculate values here...
                var newPoints = new List<Point>(initializingDataset.DataPoints.Count);
                
                for (int i = 0; i < initializingDataset.DataPoints.Count; i++)
                {
                    // The divisor is read twice at the same index, once for the test and once for
                    // the division.
                    if (Math.Abs(dataset2.GetDataPointYValueFromIndex(i)) > constEpsilon)
                    {
                        newPoints.Add(new Point
                        {
                            X = initializingDataset.DataPoints[i].X,

                            Y = dataset1.GetDataPointYValueFromIndex(i) /
                                dataset2.GetDataPointYValueFromIndex(i)
                        });
                    }
                    else
                    {
                        newPoints.Add(new Point
                        {
                            X = initializingDataset.DataPoints[i].X,
                            Y = Double.NaN
                        });
                    }
                }
                
                resultDataset.ReplaceAllPoints(newPoints);
            }
            return resultDataset;
        }

        /// <summary>
        /// dataset1 supplies the base and dataset2 the exponent. Math.Pow returns NaN for a
        /// negative base with a non-integer exponent, such as (-8)^(1/3), and those NaN values are
        /// stored as they are.
        /// </summary>
        public static DatalogDataSet PowerDatasets(DatalogDataSet dataset1, DatalogDataSet dataset2)
        {
            //if the dataset is constant, i don't need to work with the values.

            // May return null if both datasets are constant
            var initializingDataset = GetInitializingDataset(dataset1, dataset2);
            
            DatalogDataSet resultDataset;
            if (initializingDataset == null)
            {
                resultDataset = new DatalogDataSet
                {
                    Source = DataSetSource.Constant,
                };

                resultDataset.ConstantValue = Math.Pow(dataset1.ConstantValue, dataset2.ConstantValue);
            }
            else
            {
                // Under Math.Pow, 0^0 is 1 and 0 raised to a negative exponent is positive
                // infinity; both are stored unchanged.
                resultDataset = new DatalogDataSet(initializingDataset, false);
                resultDataset.Source = DataSetSource.Calculated;
                // calculate values here...
                var newPoints = new List<Point>(initializingDataset.DataPoints.Count);

                for (int i = 0; i < initializingDataset.DataPoints.Count; i++)
                {
                    newPoints.Add(new Point
                    {
                        X = initializingDataset.DataPoints[i].X,

                        Y = Math.Pow(dataset1.GetDataPointYValueFromIndex(i),
                            dataset2.GetDataPointYValueFromIndex(i))
                    });
                }
                
                resultDataset.ReplaceAllPoints(newPoints);
            }
            return resultDataset;
        }

        /// <summary>
        /// Logarithm of each value in the given base through Math.Log(value, base), so 8 in base 2
        /// gives 3. Math.Log returns NaN for negative values and negative infinity for zero with a
        /// base above 1, and these results are kept.
        /// </summary>
        public static DatalogDataSet LogDataset(DatalogDataSet dataset1, double logBase)
        {
            // May return null if that dataset is constant
            var initializingDataset = GetInitializingDataset(dataset1);
            
            DatalogDataSet resultDataset;
            if (initializingDataset == null)
            {
                resultDataset = new DatalogDataSet
                {
                    Source = DataSetSource.Constant,
                };
                resultDataset.ConstantValue = Math.Log(dataset1.ConstantValue, logBase);
            }
            else
            {
                resultDataset = new DatalogDataSet(initializingDataset, false);
                resultDataset.Source = DataSetSource.Calculated;
                // calculate values here...
                var newPoints = new List<Point>(initializingDataset.DataPoints.Count);

                for (int i = 0; i < initializingDataset.DataPoints.Count; i++)
                {
                    newPoints.Add(new Point
                    {
                        X = initializingDataset.DataPoints[i].X,
                        Y = Math.Log(dataset1.GetDataPointYValueFromIndex(i), logBase)
                    });
                }

                resultDataset.ReplaceAllPoints(newPoints);
            }
            return resultDataset;
        }

        /// <summary>
        /// Absolute value of each sampled value, or of the constant.
        /// </summary>
        public static DatalogDataSet AbsDataset(DatalogDataSet dataset1)
        {
            // May return null if that dataset is constant
            var initializingDataset = GetInitializingDataset(dataset1);
            DatalogDataSet resultDataset;
            if (initializingDataset == null)
            {
                resultDataset = new DatalogDataSet
                {
                    Source = DataSetSource.Constant,
                    ConstantValue = Math.Abs(dataset1.ConstantValue)
                };
            }
            else
            {
                resultDataset = new DatalogDataSet(initializingDataset, false);
                resultDataset.Source = DataSetSource.Calculated;
                // calculate values here...
                var newPoints = new List<Point>(initializingDataset.DataPoints.Count);

                for (int i = 0; i < initializingDataset.DataPoints.Count; i++)
                {
                    newPoints.Add(new Point
                    {
                        X = initializingDataset.DataPoints[i].X,
                        Y = Math.Abs(dataset1.GetDataPointYValueFromIndex(i))
                    });
                }

                resultDataset.ReplaceAllPoints(newPoints);
            }
            return resultDataset;
        }

        /// <summary>
        /// Square root of each value; a negative value gives NaN from Math.Sqrt, and that NaN is
        /// stored.
        /// </summary>
        public static DatalogDataSet SqrtDataset(DatalogDataSet dataset1)
        {
            // May return null if that dataset is constant
            var initializingDataset = GetInitializingDataset(dataset1);
            
            DatalogDataSet resultDataset;
            if (initializingDataset == null)
            {
                resultDataset = new DatalogDataSet
                {
                    Source = DataSetSource.Constant,
                    ConstantValue = Math.Sqrt(dataset1.ConstantValue)
                };
            }
            else
            {
                resultDataset = new DatalogDataSet(initializingDataset, false);
                resultDataset.Source = DataSetSource.Calculated;
                // calculate values here...
                var newPoints = new List<Point>(initializingDataset.DataPoints.Count);

                for (int i = 0; i < initializingDataset.DataPoints.Count; i++)
                {
                    newPoints.Add(new Point
                    {
                        X = initializingDataset.DataPoints[i].X,
                        Y = Math.Sqrt(dataset1.GetDataPointYValueFromIndex(i))
                    });
                }

                resultDataset.ReplaceAllPoints(newPoints);
            }
            return resultDataset;
        }

        /// <summary>
        /// Rounds toward negative infinity, so -1.5 becomes -2 and 1.5 becomes 1.
        /// </summary>
        public static DatalogDataSet FloorDataset(DatalogDataSet dataset1)
        {
            // May return null if that dataset is constant
            var initializingDataset = GetInitializingDataset(dataset1);
            
            DatalogDataSet resultDataset;
            if (initializingDataset == null)
            {
                resultDataset = new DatalogDataSet
                {
                    Source = DataSetSource.Constant,
                    ConstantValue = Math.Floor(dataset1.ConstantValue)
                };
            }
            else
            {
                resultDataset = new DatalogDataSet(initializingDataset, false);
                resultDataset.Source = DataSetSource.Calculated;
                // calculate values here...
                var newPoints = new List<Point>(initializingDataset.DataPoints.Count);

                for (int i = 0; i < initializingDataset.DataPoints.Count; i++)
                {
                    newPoints.Add(new Point
                    {
                        X = initializingDataset.DataPoints[i].X,
                        Y = Math.Floor(dataset1.GetDataPointYValueFromIndex(i))
                    });
                }

                resultDataset.ReplaceAllPoints(newPoints);
            }
            return resultDataset;
        }

        /// <summary>
        /// Rounds toward positive infinity, so -1.5 becomes -1 and 1.2 becomes 2.
        /// </summary>
        public static DatalogDataSet CeilingDataset(DatalogDataSet dataset1)
        {
            // May return null if that dataset is constant
            var initializingDataset = GetInitializingDataset(dataset1);
            
            DatalogDataSet resultDataset;
            if (initializingDataset == null)
            {
                resultDataset = new DatalogDataSet
                {
                    Source = DataSetSource.Constant,
                    ConstantValue = Math.Ceiling(dataset1.ConstantValue)
                };
            }
            else
            {
                resultDataset = new DatalogDataSet(initializingDataset, false);
                resultDataset.Source = DataSetSource.Calculated;
                // calculate values here...
                var newPoints = new List<Point>(initializingDataset.DataPoints.Count);

                for (int i = 0; i < initializingDataset.DataPoints.Count; i++)
                {
                    newPoints.Add(new Point
                    {
                        X = initializingDataset.DataPoints[i].X,
                        Y = Math.Ceiling(dataset1.GetDataPointYValueFromIndex(i))
                    });
                }

                resultDataset.ReplaceAllPoints(newPoints);
            }
            return resultDataset;
        }

        /// <summary>
        /// Math.Round without a mode rounds halves to the nearest even number, so 2.5 becomes 2 and
        /// 3.5 becomes 4.
        /// </summary>
        public static DatalogDataSet RoundDataset(DatalogDataSet dataset1)
        {
            // May return null if that dataset is constant
            var initializingDataset = GetInitializingDataset(dataset1);
            
            DatalogDataSet resultDataset;
            if (initializingDataset == null)
            {
                resultDataset = new DatalogDataSet
                {
                    Source = DataSetSource.Constant,
                    ConstantValue = Math.Round(dataset1.ConstantValue)
                };
            }
            else
            {
                resultDataset = new DatalogDataSet(initializingDataset, false);
                resultDataset.Source = DataSetSource.Calculated;
                // calculate values here...
                var newPoints = new List<Point>(initializingDataset.DataPoints.Count);

                for (int i = 0; i < initializingDataset.DataPoints.Count; i++)
                {
                    newPoints.Add(new Point
                    {
                        X = initializingDataset.DataPoints[i].X,
                        Y = Math.Round(dataset1.GetDataPointYValueFromIndex(i))
                    });
                }

                resultDataset.ReplaceAllPoints(newPoints);
            }
            return resultDataset;
        }

        /// <summary>
        /// Central-difference derivative. Each inner index gets (next - previous) / 2 / Δt, where
        /// Δt is the X step between the first two points and is used for every index. For example,
        /// Y values 0, 2 and 6 with Δt 1 give a single point of 3 at the middle X. The first and
        /// last X values get no point, so the result has two fewer points than the source. A
        /// constant operand gives a constant 0.
        /// </summary>
        public static DatalogDataSet DerivativeDataset(DatalogDataSet dataset1)
        {
            // May return null if that dataset is constant
            var initializingDataset = GetInitializingDataset(dataset1);
            
            DatalogDataSet resultDataset;
            if (initializingDataset == null)
            {
                resultDataset = new DatalogDataSet
                {
                    Source = DataSetSource.Constant,
                    ConstantValue = 0
                };
            }
            else
            {
                resultDataset = new DatalogDataSet(initializingDataset, false);
                resultDataset.Source = DataSetSource.Calculated;
                // calculate values here...
                var newPoints = new List<Point>(initializingDataset.DataPoints.Count);

                // To fix the preceeding single point, if the array is long enough
                if (initializingDataset.DataPoints.Count >= 3)
                {
                    // Δt is taken once from the first two X values, so the formula assumes evenly
                    // spaced samples; for example, Y values 0, 4 and 8 at X values 0, 1 and 2 give
                    // 4 at X = 1.
                    var deltaTime = initializingDataset.DataPoints[1].X - initializingDataset.DataPoints[0].X;
                    for (int i = 1; i < initializingDataset.DataPoints.Count - 1; i++)
                    {
                        // When dataset1 is not constant it is also the initializing dataset, so
                        // the Y values and the X values come from the same dataset.
                        var previousPoint = dataset1.GetDataPointYValueFromIndex(i-1);
                        var currentPoint = dataset1.GetDataPointYValueFromIndex(i);
                        var nextPoint = dataset1.GetDataPointYValueFromIndex(i + 1);

                        newPoints.Add(new Point
                        {
                            X = initializingDataset.DataPoints[i].X,
                            Y = (nextPoint - previousPoint)/2.0/deltaTime
                        });
                    }

                    resultDataset.ReplaceAllPoints(newPoints);
                }
            }
            return resultDataset;
        }

        /// <summary>
        /// Mean across all operands at each index, dividing by the total number of datasets passed,
        /// constant ones included, so constants 2, 4 and 9 average to 5. With no datasets at all,
        /// the constant branch divides 0 by 0 and gives NaN.
        /// </summary>
        public static DatalogDataSet AverageDatasets(params DatalogDataSet[] datasets)
        {
            // May return null if that dataset is constant
            var initializingDataset = GetInitializingDataset(datasets);
            DatalogDataSet resultDataset;
            if (initializingDataset == null)
            {
                resultDataset = new DatalogDataSet {Source = DataSetSource.Constant};

                double constVal = 0.0;
                foreach (var dataset in datasets)
                {
                    constVal += dataset.ConstantValue;
                }
                constVal /= datasets.Length;
                resultDataset.ConstantValue = constVal;
            }
            else
            {
                resultDataset = new DatalogDataSet(initializingDataset, false);
                resultDataset.Source = DataSetSource.Calculated;
                // calculate values here...
                var newPoints = new List<Point>(initializingDataset.DataPoints.Count);

                for (int i = 0; i < initializingDataset.DataPoints.Count; i++)
                {
                    var pointValue = 0.0;
                    foreach (var dataset in datasets)
                    {
                        pointValue += dataset.GetDataPointYValueFromIndex(i);
                    }
                    pointValue /= datasets.Length;
                    newPoints.Add(new Point
                    {
                        X = initializingDataset.DataPoints[i].X,
                        Y = pointValue
                    });
                }

                resultDataset.ReplaceAllPoints(newPoints);
            }
            return resultDataset;
        }

        /// <summary>
        /// Smallest value across the operands at each index. The running minimum is seeded from the
        /// first operand so that negative values are handled, so constants 3, -1 and 5 give -1.
        /// </summary>
        public static DatalogDataSet MinDatasets(params DatalogDataSet[] datasets)
        {
            // May return null if that dataset is constant
            var initializingDataset = GetInitializingDataset(datasets);
            DatalogDataSet resultDataset;
            if (initializingDataset == null)
            {
                resultDataset = new DatalogDataSet { Source = DataSetSource.Constant };

                var constVal = 0.0;
                for (int i = 0; i < datasets.Length; i++)
                {
                    if (i == 0)
                    {
                        constVal = datasets[i].ConstantValue;
                    }
                    else if (datasets[i].ConstantValue < constVal)
                    {
                        constVal = datasets[i].ConstantValue;
                    }
                }
                resultDataset.ConstantValue = constVal;
            }
            else
            {
                resultDataset = new DatalogDataSet(initializingDataset, false);
                resultDataset.Source = DataSetSource.Calculated;
                // calculate values here...
                var newPoints = new List<Point>(initializingDataset.DataPoints.Count);
                
                for (int i = 0; i < initializingDataset.DataPoints.Count; i++)
                {
                    // Whenever at least one dataset is passed, the starting 0.0 is replaced at j
                    // == 0 and never takes part in a comparison.
                    var min = 0.0;
                    for (int j = 0; j < datasets.Length; j++)
                    {
                        if (j == 0)
                        {
                            min = datasets[j].GetDataPointYValueFromIndex(i);
                        }
                        else
                        {
                            if (datasets[j].GetDataPointYValueFromIndex(i) < min)
                                min = datasets[j].GetDataPointYValueFromIndex(i);
                        }
                    }
                    newPoints.Add(new Point
                    {
                        X = initializingDataset.DataPoints[i].X,
                        Y = min
                    });
                }
                resultDataset.ReplaceAllPoints(newPoints);
            }
            return resultDataset;
        }

        /// <summary>
        /// Largest value across the operands at each index, seeded from the first operand, so
        /// constants -3, -1 and -5 give -1 rather than 0.
        /// </summary>
        public static DatalogDataSet MaxDatasets(params DatalogDataSet[] datasets)
        {
            var initializingDataset = GetInitializingDataset(datasets);
            DatalogDataSet resultDataset;
            if (initializingDataset == null)
            {
                resultDataset = new DatalogDataSet { Source = DataSetSource.Constant };

                var constVal = 0.0;
                for (int i = 0; i < datasets.Length; i++)
                {
                    if (i == 0)
                    {
                        constVal = datasets[i].ConstantValue;
                    }
                    else if (datasets[i].ConstantValue > constVal)
                    {
                        constVal = datasets[i].ConstantValue;
                    }
                }
                resultDataset.ConstantValue = constVal;
            }
            else
            {
                resultDataset = new DatalogDataSet(initializingDataset, false);
                resultDataset.Source = DataSetSource.Calculated;
                // calculate values here...
                var newPoints = new List<Point>(initializingDataset.DataPoints.Count);

                for (int i = 0; i < initializingDataset.DataPoints.Count; i++)
                {
                    // Whenever at least one dataset is passed, the starting 0.0 is replaced at j
                    // == 0 and never takes part in a comparison.
                    var max = 0.0;
                    for (int j = 0; j < datasets.Length; j++)
                    {
                        if (j == 0)
                        {
                            max = datasets[j].GetDataPointYValueFromIndex(i);
                        }
                        else
                        {
                            if (datasets[j].GetDataPointYValueFromIndex(i) > max)
                                max = datasets[j].GetDataPointYValueFromIndex(i);
                        }
                    }
                    newPoints.Add(new Point
                    {
                        X = initializingDataset.DataPoints[i].X,
                        Y = max
                    });
                }
                resultDataset.ReplaceAllPoints(newPoints);
            }
            return resultDataset;
        }

        /// <summary>
        /// Sine of each value. A constant is always treated as degrees. Sampled values are scaled
        /// by the result's SelectedUnit: "deg" multiplies by π/180, "rot" by 2π, and any other unit
        /// is taken as radians. For example, 90 with "deg" gives sin(π/2) = 1, and 0.25 with "rot"
        /// gives the same result.
        /// </summary>
        public static DatalogDataSet SineDataset(DatalogDataSet dataset1)
        {
            // May return null if that dataset is constant
            var initializingDataset = GetInitializingDataset(dataset1);

            DatalogDataSet resultDataset;
            if (initializingDataset == null)
            {
                resultDataset = new DatalogDataSet
                {
                    Source = DataSetSource.Constant,
                    ConstantValue = Math.Sin((Math.PI / 180) * dataset1.ConstantValue)
                };
            }
            else
            {
                resultDataset = new DatalogDataSet(initializingDataset, false);
                resultDataset.Source = DataSetSource.Calculated;
                // calculate values here...
                var newPoints = new List<Point>(initializingDataset.DataPoints.Count);
                var radToDegRatio = (Math.PI / 180);


                double unitRatio = 1;
                // Unit names are compared exactly and case-sensitively, so "Deg" falls through to
                // radians.
                if (resultDataset.SelectedUnit == "deg")
                {
                    unitRatio = radToDegRatio;
                }
                else if (resultDataset.SelectedUnit == "rot")
                {
                    unitRatio = Math.PI * 2;
                }

                for (int i = 0; i < initializingDataset.DataPoints.Count; i++)
                {
                    var newPoint = new Point
                    {
                        X = initializingDataset.DataPoints[i].X,
                        Y = Math.Sin(unitRatio * dataset1.GetDataPointYValueFromIndex(i))
                    };

                    newPoints.Add(newPoint);
                }
                
                resultDataset.ReplaceAllPoints(newPoints);
            }
            return resultDataset;
        }

        /// <summary>
        /// Cosine with the same unit scaling as SineDataset, so 180 with "deg" gives -1, and 0.5
        /// with "rot" gives the same result.
        /// </summary>
        public static DatalogDataSet CosineDataset(DatalogDataSet dataset1)
        {
            // May return null if that dataset is constant
            var initializingDataset = GetInitializingDataset(dataset1);
            
            DatalogDataSet resultDataset;
            if (initializingDataset == null)
            {
                resultDataset = new DatalogDataSet
                {
                    Source = DataSetSource.Constant,
                    ConstantValue = Math.Cos((Math.PI / 180) * dataset1.ConstantValue)
                };
            }
            else
            {
                resultDataset = new DatalogDataSet(initializingDataset, false);
                resultDataset.Source = DataSetSource.Calculated;
                // calculate values here...
                var newPoints = new List<Point>(initializingDataset.DataPoints.Count);

                double unitRatio = 1;
                if (resultDataset.SelectedUnit == "deg")
                {
                    unitRatio = (Math.PI / 180);
                }
                else if (resultDataset.SelectedUnit == "rot")
                {
                    unitRatio = Math.PI * 2;
                }
                for (int i = 0; i < initializingDataset.DataPoints.Count; i++)
                {
                    newPoints.Add(new Point
                    {
                        X = initializingDataset.DataPoints[i].X,
                        Y = Math.Cos(unitRatio * dataset1.GetDataPointYValueFromIndex(i))
                    });
                }

                resultDataset.ReplaceAllPoints(newPoints);
            }
            return resultDataset;
        }

        /// <summary>
        /// Tangent, with the same unit handling as SineDataset. A constant is always taken as degrees.
        /// </summary>
        public static DatalogDataSet TangentDataset(DatalogDataSet dataset1)
        {
            // May return null if that dataset is constant
            var initializingDataset = GetInitializingDataset(dataset1);
            
            DatalogDataSet resultDataset;
            if (initializingDataset == null)
            {
                // The constant branch has no π/2 check, so a constant near 90 gives the very large
                // result that Math.Tan returns.
                resultDataset = new DatalogDataSet
                {
                    Source = DataSetSource.Constant,
                    ConstantValue = Math.Tan((Math.PI / 180) * dataset1.ConstantValue)
                };
            }
            else
            {
                resultDataset = new DatalogDataSet(initializingDataset, false);
                resultDataset.Source = DataSetSource.Calculated;
                // calculate values here...
                var newPoints = new List<Point>(initializingDataset.DataPoints.Count);

                double unitRatio = 1;
                if (resultDataset.SelectedUnit == "deg")
                {
                    unitRatio = (Math.PI / 180);
                }
                else if (resultDataset.SelectedUnit == "rot")
                {
                    unitRatio = Math.PI * 2;
                }
                
                // This is to avoid divide by 0
                var tangentNan = Math.PI / 2;
                var tangentNanNeg = -tangentNan;
                for (int i = 0; i < initializingDataset.DataPoints.Count; i++)
                {
                    // Only an angle exactly equal to the double nearest π/2 or -π/2 is replaced;
                    // angles that are merely close still go to Math.Tan and give very large
                    // magnitudes.
                    var evaluatePoint = unitRatio * dataset1.GetDataPointYValueFromIndex(i);

                    // Math.Tan of NaN is NaN, so these points are stored as NaN instead of a huge
                    // value.
                    if ((evaluatePoint == tangentNan) || (evaluatePoint == tangentNanNeg))
                        evaluatePoint = Double.NaN;

                    var newPoint = new Point
                    {
                        X = initializingDataset.DataPoints[i].X,
                        Y = Math.Tan(evaluatePoint)
                    };

                    newPoints.Add(newPoint);
                }
                resultDataset.ReplaceAllPoints(newPoints);
            }
            return resultDataset;
        }

        /// <summary>
        /// Point-wise Math.Atan2, with dataset1 as y and dataset2 as x. The result is in radians
        /// between -π and π whatever unit the operands use, so y = 1 and x = -1 give 3π/4, and both
        /// zero give 0.
        /// </summary>
        public static DatalogDataSet Atan2Datasets(DatalogDataSet dataset1, DatalogDataSet dataset2)
        {
            //if the dataset is constant, i don't need to work with the values.
            
            // May return null if both datasets are constant
            var initializingDataset = GetInitializingDataset(dataset1, dataset2);
            
            DatalogDataSet resultDataset;
            if (initializingDataset == null)
            {
                resultDataset = new DatalogDataSet
                {
                    Source = DataSetSource.Constant,
                    ConstantValue = Math.Atan2(dataset1.ConstantValue, dataset2.ConstantValue)
                };
            }
            else
            {
                resultDataset = new DatalogDataSet(initializingDataset, false);
                resultDataset.Source = DataSetSource.Calculated;
                // calculate values here...
                var newPoints = new List<Point>(initializingDataset.DataPoints.Count);

                for (int i = 0; i < initializingDataset.DataPoints.Count; i++)
                {
                    newPoints.Add(new Point
                    {
                        X = initializingDataset.DataPoints[i].X,

                        Y = Math.Atan2(
                            dataset1.GetDataPointYValueFromIndex(i),
                            dataset2.GetDataPointYValueFromIndex(i))
                    });
                }

                resultDataset.ReplaceAllPoints(newPoints);
            }

            return resultDataset;
        }


        // returns null if they are all constant
        private static DatalogDataSet GetInitializingDataset(params DatalogDataSet[] datasets)
        {
            // Keeps the non-constant dataset with the fewest points. On a tie the earliest
            // argument wins, because only a strictly smaller count replaces the current choice, so
            // counts of 100, a constant, 80 and 80 pick the third argument. An empty argument list
            // also returns null.
            DatalogDataSet smallest = null;

            foreach (var dataset in datasets)
            {
                if (dataset.Source != DataSetSource.Constant)
                {
                    if (smallest == null)
                    {
                        smallest = dataset;
                        continue;
                    }
                    if (dataset.DataPoints.Count < smallest.DataPoints.Count)
                    {
                        smallest = dataset;
                    }
                }
            }
            return smallest;
        }
    }

    #endregion // Calculations
}
