using System.Security.Permissions;

using NationalInstruments;
using NationalInstruments.DAQmx.Internal;

using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Wraps a named lookup-table scale that pairs the pre-scaled array with the scaled array by
    /// index. Pre-scaled units are always volts in the public constructor.
    /// </summary>
    public class TableScale : Scale
    {

        /// <summary>
        /// Creates a new TableScale instance.
        /// </summary>
        /// <param name="preScaledValues">A list of measured and/or communicated values and scaled values that have been measured.</param>
        /// <param name="scaledValues">A list of measured and/or communicated values and scaled values that have been measured.</param>
        ///<remarks>
        /// A <see cref="TableScale"/> creates a lookup table that correlates a group of pre-scaled (x) values with a group of scaled (y) values.  This scaling lookup table is used by the DAQmx Take functions to look up a the tabulated value that most closely matches the input value  and then produce a "mapped" result that is returned to the operator<br/>
        /// <br/>
        /// For example:  Temperatures can be measured using a thermistor.  Thermistors are not linear over a wide range of temperatures; however they are accurate over a small range.  To measure temperatures, you can use the Thermistor Measurement Wizard to create a custom scale for 0°to 100°C, and specify values for each of four temperature ranges including the custom scale that defines the temperature range. The measurement wizard then computes the coefficients for a third-degree polynomial to calculate temperature from voltage.<br/>
        /// <br/>
        /// <img src="../designer/Images/DAQmxTableScale.gif" alt="Table Scaling" align="top"/></remarks>
        [SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode = true)]
        public TableScale(string name, double[] preScaledValues, double[] scaledValues) : base(name)
        {
            // Set only after CreateTableScale succeeds. Null-argument throws also leave it false,
            // so the instance is disposed.
            bool workDone = false;
            try
            {
                // Null arrays are rejected before any native call. Unequal lengths and empty
                // arrays are not checked here and go to the native layer.
                if (preScaledValues == null)
                {
                    throw ExceptionBuilder.ArgumentNull("preScaledValues");
                }
                if (scaledValues == null)
                {
                    throw ExceptionBuilder.ArgumentNull("scaledValues");
                }

                // The arrays are passed in parallel by index, so element i of preScaledValues is
                // paired with element i of scaledValues.
                Api.Internal.DaqSystem.CreateTableScale(
                    name,
                    preScaledValues,
                    scaledValues,
                    UnitsPreScaled.Volts,
                    "",
                    m_logger
                );

                workDone = true;
            }
            finally
            {
                // Releases a partly created scale when construction fails.
                if (!workDone)
                {
                    Dispose(true);
                }
            }

        }

        /// <summary>
        /// Creates a TableScale for use by a Task owner.
        /// </summary>
        internal TableScale(string name) : base(name)
        {
        }


        #region TableScale Properties
        
        /// <summary>
        /// Gets or sets a list of values recorded after data has been scaled.
        /// </summary>
        public double[] ScaledValues
        {
            // Returns the array the native layer fills in for this scale name.
            get
            {
                double[] temp = null;
                ThrowIfDisposed();

                temp = null;
                Api.Internal.DaqSystem.GetScaleTableScaledVals(m_name, out temp, m_logger);
                return temp;
            }
            // Replaces only the scaled half of the table. Keeping its length matched to
            // PreScaledValues is left to the caller and the native layer.
            set
            {
                ThrowIfDisposed();
                if (value == null)
                {
                    throw ExceptionBuilder.ArgumentNull("value");
                }

                Api.Internal.DaqSystem.SetScaleTableScaledVals(m_name, value, m_logger);
            }
        }
        
        /// <summary>
        /// Gets or sets a list of voltage values recorded before a device's measurements have been scaled.
        /// </summary>
        public double[] PreScaledValues
        {
            // Returns the pre-scaled half of the table as read from the native layer.
            get
            {
                double[] temp = null;
                ThrowIfDisposed();

                temp = null;
                Api.Internal.DaqSystem.GetScaleTablePreScaledVals(m_name, out temp, m_logger);
                return temp;
            }
            // A null array is rejected. The length is not compared with ScaledValues here.
            set
            {
                ThrowIfDisposed();
                if (value == null)
                {
                    throw ExceptionBuilder.ArgumentNull("value");
                }

                Api.Internal.DaqSystem.SetScaleTablePreScaledVals(m_name, value, m_logger);
            }
        }
        #endregion TableScale Properties
    }
}
