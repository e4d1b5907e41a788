using System.Security.Permissions;

using NationalInstruments;
using NationalInstruments.DAQmx.Internal;

using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Wraps a named scale defined by forward and reverse coefficient arrays in ascending powers.
    /// For example, forward {1, 2} gives Scaled = 1 + 2 * PreScaled, so 3 V maps to 7. Forward and
    /// reverse arrays are kept as separate settings and are not checked against each other here.
    /// </summary>
    public class PolynomialScale : Scale
    {

        /// <summary>
        /// Creates a custom polynomial scale that uses forward and reverse polynomial arrays supplied by the user.
        /// </summary>
        /// <param name="forwardCoefficients">An array of forward polynomial coefficients.  The number of elements in this array is the order of the forward polynomial function in the equation:  Scaled = (Coefficient[0]) + (Coefficient[1])(Pre-scaled) + (Coefficient[2])(Pre-scaled)^2 + ... </param>
        /// <param name="reverseCoefficients">An array of reverse polynomial coefficients.  The number of elements in this array is the order of the reverse polynomial function in the equation reverse polynomial equation of:  Pre-scaled = (Coefficient[0]) + (Coefficient[1])(Scaled) + (Coefficient[2])(Scaled)^2 + ... </param>
        ///<remarks>
        /// The values of <paramref name="reverseCoefficients"/> should be determined by fitting a polynomial function though reversed sets of coordinate pairs corresponding to the coordinates pairs associated with the <paramref name="forwardCoefficients"/>.  This should be done in a step wise fashion until the <paramref name="reverseCoefficients"/> used for this scaling type accurately translate the (y values) scaled data back to the proper (x values) pre-scaled data.
        ///</remarks>
        [SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode = true)]
        public PolynomialScale(string name, double[] forwardCoefficients, double[] reverseCoefficients) : base(name)
        {
            // Set only after the native create succeeds. Any earlier throw, including the null
            // checks below, disposes the instance in the finally block.
            bool workDone = false;
            try
            {
                // Both arrays are checked for null before any native call, so a null argument
                // never reaches the create call.
                if (forwardCoefficients == null)
                {
                    throw ExceptionBuilder.ArgumentNull("forwardCoefficients");
                }
                if (reverseCoefficients == null)
                {
                    throw ExceptionBuilder.ArgumentNull("reverseCoefficients");
                }

                // Coefficient contents and lengths, including empty arrays, are passed as given.
                // Any rejection comes back from the native layer as a DaqException.
                Api.Internal.DaqSystem.CreatePolynomialScale(
                    name,
                    forwardCoefficients,
                    reverseCoefficients,
                    UnitsPreScaled.Volts,
                    "",
                    m_logger
                );

                workDone = true;
            }
            finally
            {
                // Disposes the partly constructed scale so a failed constructor leaves nothing for
                // the caller to release.
                if (!workDone)
                {
                    Dispose(true);
                }
            }

        }

        /// <summary>
        /// Creates a custom polynomial scale that only uses forward polynomial coefficients supplied by the user.  Uses default settings to calculate the reverse polynomial coefficients required for input scaling.
        /// </summary>
        /// <param name="direction">Specifies whether the coefficients supplied are forward or reverse polynomial coefficients.</param>
        /// <param name="coefficients">An array of forward or revrse polynomial coefficients.  The number of elements in this array is the order of the polynomial function that specifies the scaling is being used.  Forward Polynomial Equation is: Scaled = (Coefficient[0]) + (Coefficient[1])(Pre-scaled) + (Coefficient[2])(Pre-scaled)^2 + ...  Reverse Polynomial Equation is: Pre-scaled = (Coefficient[0]) + (Coefficient[1])(Scaled) + (Coefficient[2])(Scaled)^2 + ...</param>
        /// <param name="rangeMinimum">Specifies the minimum value of measured voltage.</param>
        /// <param name="rangeMaximum">Specifies the maximum value of measured voltage.</param>
        ///<remarks>
        /// If <paramref name="direction"/> specifies <see cref="PolynomialDirection.Forward"/>, then the value of <paramref name="coefficients" /> is used to determine a set of reverse polynomial coefficients by fitting a polynomial function though 1000 coordinate pairs.  If a direction of <see cref="PolynomialDirection.Reverse"/> is specified then the value of <paramref name="coefficients" /> will be used as the reverse polynomial coefficients and the value of the forward polynomial coefficients is determined using the same polynomial fitting function.  The polynomial function used to reposnd to these requests is of the lowest order possible (1 or 2) to accurately fit the selected coordinate points.  A greater number of points than 1000 or order of fit greater than the default order of 2 may be required to address specific application needs.  This can be accomplished by using the other screated to accomplish this task.  Use a setting of -1 for both <paramref name="numberOfPointsInFit" /> and <paramref name="orderOfFit" /> to invoke the defaults of 1000 points and a polynomial order of 2.  How this function uses the values of <paramref name="rangeMinimum" /> and <paramref name="rangeMaximum" />:  (1) To determine the range of measured voltage to process for a Forward Polynomial Functoin Direction and (2) to determin the range of expected voltage values for a Reverse Polynomial Function Direction. The acceptable voltage range limits are -10 to 10 Volts, and the  <paramref name="rangeMaximum" />  must be greater than the  <paramref name="rangeMinimum" />  . 
        ///</remarks>
        [SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode = true)]
        public PolynomialScale(string name, PolynomialDirection direction, double[] coefficients, double rangeMinimum, double rangeMaximum) : base(name)
        {
            // Same construct-or-dispose pattern as the two-array constructor.
            bool workDone = false;
            try
            {
                if (coefficients == null)
                {
                    throw ExceptionBuilder.ArgumentNull("coefficients");
                }

                // Passes 1000 fit points and an order of -1. The helper sees a negative order as
                // meaning no explicit order, which matters only when the coefficient array is
                // empty.
                FinishConstructFromOneCoefficientSet(direction, coefficients, rangeMinimum, rangeMaximum, 1000, -1);


                workDone = true;
            }
            finally
            {
                // Reached with workDone still false when the helper throws, including its remapped
                // fit-parameter errors.
                if (!workDone)
                {
                    Dispose(true);
                }
            }

        }

        /// <summary>
        /// Creates a custom polynomial scale that only uses forward polynomial coefficients supplied by the user.  Uses the user supplied defaults to calculate the reverse polynomial coefficients required for input scaling.
        /// </summary>
        /// <param name="direction">Specifies whether the coefficients supplied are forward or reverse polynomial coefficients.</param>
        /// <param name="coefficients">An array of forward or revrse polynomial coefficients.  The number of elements in this array is the order of the polynomial function that specifies the scaling is being used.  Forward Polynomial Equation is: Scaled = (Coefficient[0]) + (Coefficient[1])(Pre-scaled) + (Coefficient[2])(Pre-scaled)^2 + ...  Reverse Polynomial Equation is: Pre-scaled = (Coefficient[0]) + (Coefficient[1])(Scaled) + (Coefficient[2])(Scaled)^2 + ...</param>
        /// <param name="rangeMinimum">Specifies the minimum value of measured voltage if <paramref name="direction" /> specifies <see cref="PolynomialDirection.Forward"/> or the minimum expected value of pre-scaled values if <paramref name="direction" /> specifies <see cref="PolynomialDirection.Reverse"/></param>
        /// <param name="rangeMaximum">Specifies the maximum value of measured voltage if <paramref name="direction" /> specifies <see cref="PolynomialDirection.Forward"/> or the maximum expected value of pre-scaled values if <paramref name="direction" /> specifies <see cref="PolynomialDirection.Reverse"/></param>
        ///<remarks>
        /// If <paramref name="direction"/> specifies <see cref="PolynomialDirection.Forward"/>, then the value of <paramref name="coefficients" /> is used to determine a set of reverse polynomial coefficients by fitting a polynomial function though the number of coordinate pairs specified by <paramref name="numberOfPointsInFit" /> .  If a direction of <see cref="PolynomialDirection.Reverse"/> is specified then the value of <paramref name="coefficients" /> will be used as the reverse polynomial coefficients and the value of the forward polynomial coefficients is determined using the same polynomial fitting function.  The polynomial function used to reposnd to these requests is defined by the value of <paramref name="orderOfFit" />.
        /// </remarks>
        [SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode = true)]
        public PolynomialScale(string name, PolynomialDirection direction, double[] coefficients, double rangeMinimum, double rangeMaximum, int numberOfPointsInFit, int orderOfFit) : base(name)
        {
            // Same construct-or-dispose pattern, with caller-chosen point count and fit order.
            bool workDone = false;
            try
            {
                if (coefficients == null)
                {
                    throw ExceptionBuilder.ArgumentNull("coefficients");
                }

                // Point count and order go to the helper unchecked. Invalid values surface as the
                // remapped DaqExceptions raised inside the helper.
                FinishConstructFromOneCoefficientSet(direction, coefficients, rangeMinimum, rangeMaximum, numberOfPointsInFit, orderOfFit);

                workDone = true;
            }
            finally
            {
                if (!workDone)
                {
                    Dispose(true);
                }
            }

        }

        /// <summary>
        /// Creates a PolynomialScale for use by a Task owner or ScaleCommon.
        /// </summary>
        internal PolynomialScale(string name) : base(name)
        {
        }


        #region PolynomialScale Properties

        /// <summary>
        /// Gets or sets the forward polynomial coefficients for a custom polynomial scale.  
        /// </summary>
        /// <remarks>
        /// Forward Polynomial Equation is: Scaled = (Coefficient[0]) + (Coefficient[1])(Pre-scaled) +(Coefficient[2])(Pre-scaled)^2 + ...
        /// </remarks>
        /// <value>
        /// An array of zero to four forward polynomial coefficients.
        /// </value>
        public double[] ForwardCoefficients
        {
            // Returns whatever array the native layer fills in. This getter does not guarantee the
            // same instance or contents that were last set.
            get
            {
                double[] temp = null;
                ThrowIfDisposed();

                temp = null;
                Api.Internal.DaqSystem.GetScalePolyForwardCoeff(m_name, out temp, m_logger);
                return temp;
            }
            // A null array is rejected before the native call. An empty array is passed through.
            set
            {
                ThrowIfDisposed();
                if (value == null)
                {
                    throw ExceptionBuilder.ArgumentNull("value");
                }

                Api.Internal.DaqSystem.SetScalePolyForwardCoeff(m_name, value, m_logger);
            }
        }

        /// <summary>
        /// Gets or sets the reverse polynomial coefficients for a custom polynomial scale.  
        /// </summary>
        /// <remarks>
        /// Reverse Polynomial Equation is: Pre-scaled = (Coefficient[0]) + (Coefficient[1])(Scaled) + (Coefficient[2])(Scaled)^2 + ...
        /// </remarks>
        /// <value>
        /// An array of zero to four reverse polynomial coefficients.
        /// </value>
        public double[] ReverseCoefficients
        {
            // Mirrors ForwardCoefficients for the reverse direction.
            get
            {
                double[] temp = null;
                ThrowIfDisposed();

                temp = null;
                Api.Internal.DaqSystem.GetScalePolyReverseCoeff(m_name, out temp, m_logger);
                return temp;
            }
            // A null array is rejected here. Length and contents are left to the native layer.
            set
            {
                ThrowIfDisposed();
                if (value == null)
                {
                    throw ExceptionBuilder.ArgumentNull("value");
                }

                Api.Internal.DaqSystem.SetScalePolyReverseCoeff(m_name, value, m_logger);
            }
        }
        #endregion PolynomialScale Properties

        /// <summary>
        /// Completes construction from a single coefficient set. It derives the opposite
        /// direction's coefficients and then creates the scale with both arrays placed by
        /// direction. Three fit-parameter errors are rethrown under different error codes so the
        /// message fits this API's parameters.
        /// </summary>
        void FinishConstructFromOneCoefficientSet(
           PolynomialDirection         direction,
           double[]                    coefficients,
           double                      rangeMinimum,
           double                      rangeMaximum,
           int                         numberOfPointsInFit,
           int                         orderOfFit)
        {
            // Holds the caught error code so it can be compared against the fit-parameter errors
            // in the catch block.
            int errorCode = 0;
            double[] temp = null;
            try
            {
                // The reverse fit runs only when coefficients were given. The same fit call serves
                // both directions, because its output simply fills the slot opposite the supplied
                // array.
                if (coefficients.Length > 0)
                {
                    Api.Internal.DaqSystem.CalculateReversePolyCoeff(
                     coefficients,
                     rangeMinimum,
                     rangeMaximum,
                     numberOfPointsInFit,
                     orderOfFit,
                     out temp,
                     m_logger
                    );
                }
                else
                {
                    // With no coefficients, the derived array is all zeros and its length comes
                    // from orderOfFit. For example, order 2 gives three zeros, while -1 or any
                    // negative order gives an empty array.
                    int length;
                    if (orderOfFit < 0)
                    {
                        length = 0;
                    }
                    else
                    {
                        length = orderOfFit + 1;
                    }
                    temp = new double[length];
                }

                // Forward puts the supplied array first and the derived one second. Reverse swaps
                // them, so the supplied array always lands in the slot its direction names.
                switch (direction)
                {
                    case PolynomialDirection.Forward:
                        {
                            Api.Internal.DaqSystem.CreatePolynomialScale(
                            m_name,
                            coefficients,
                            temp,
                            UnitsPreScaled.Volts,
                            "",
                            m_logger
                            );
                        }
                        break;
                    case PolynomialDirection.Reverse:
                        {
                            Api.Internal.DaqSystem.CreatePolynomialScale(
                            m_name,
                            temp,
                            coefficients,
                            UnitsPreScaled.Volts,
                            "",
                            m_logger
                            );
                        }
                        break;
                    default:
                        // Any direction value outside Forward and Reverse fails here with the
                        // invalid-direction code. This happens after the fit has already run.
                        throw ExceptionBuilder.DaqExceptionWithCode(-200594 /*DAQmxErrors.InvalidPolyFitDirection*/);
                }

            }
            catch (DaqException ex)
            {
                // Only the three fit-parameter errors are translated. Every other DaqException,
                // including the invalid-direction one above, is rethrown unchanged so its original
                // code and stack are kept.
                errorCode = ex.Error;
                if (errorCode != -200406 /*DAQmxErrors.InvalidNumPtsToCalcPolyCoeff*/)
                {
                    if (errorCode != -200405 /*DAQmxErrors.InvalidStartAndEndVolatges*/)
                    {
                        if (errorCode != -200404 /*DAQmxErrors.MinNotLessMaxPolyCalcVoltages*/)
                        {
                            // A plain rethrow keeps the original exception object for errors this
                            // method does not remap.
                            throw;
                        }

                        // The min-not-less-than-max fit error is reported under the range-minimum
                        // parameter code.
                        throw ExceptionBuilder.ReplaceErrorCode(-200781 /*DAQmxErrors.InvalidRangeMinimumParamsOfPolyFit*/, ex);
                    }

                    // The invalid start and end voltages error is reported under the range-maximum
                    // code.
                    throw ExceptionBuilder.ReplaceErrorCode(-200780 /*DAQmxErrors.InvalidRangeMaximumsofPolyFitRange*/, ex);
                }

                // The invalid point count error is reported under the number-of-data-points code.
                throw ExceptionBuilder.ReplaceErrorCode(-200779 /*DAQmxErrors.InvalidNumberofDataPointsToCalculatePolyFit*/, ex);
            }
        }
    }
}
