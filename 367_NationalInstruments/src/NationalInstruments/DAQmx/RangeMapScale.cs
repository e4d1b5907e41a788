using System;
using System.Security.Permissions;

using NationalInstruments;
using NationalInstruments.DAQmx.Internal;

using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx
{

    /// <summary>
    /// Wraps a named scale that maps the pre-scaled range linearly onto the scaled range. For
    /// example, 0–10 V onto 200–1200 gives 200 + (5 / 10) * 1000 = 700 at 5 V. Pre-scaled units are
    /// always volts in the public constructor.
    /// </summary>
    public class RangeMapScale : Scale
    {

        /// <summary>
        /// Creates a new RangeMapScale instance and applies the range mapping scale to the associated Task owner.
        /// </summary>
        /// <remarks>
        /// A <see cref="RangeMapScale"/> is a scale created simply by identifying a range of scaled
        /// values that correspond to a specific range of pre-scaled input values.  The DAQmx Take
        /// the value read from a device, does a linear interpolation using this range mapping 
        /// scale to calculate a scaled value and then returns this scaled value to the operator.<br/>
        /// <br/>
        /// For example:  An analog input pressure transducer with a voltage output of 0 to 10
        /// corresponding to 200 to 1200 psi may be read using the DAQmx Take(voltage input)
        /// function with a range mapping scale defined by the following minus maximum values:
        /// PreScaled-Minumum  0 volts, PreScaled-Maximum 10 volts, Scaled-Minimum 200 psi, and
        /// Scaled-Maximum 1200 psi.  The Take(voltage input) function then reads the measured
        /// voltage value from the device and uses the applied range mapping scale to interpoltate a
        /// scaled pressure value which is returned to the operator.<br/>
        /// <br/>
        /// <img src="../designer/Images/DAQmxRangeMapScale1.gif" alt="Range Map Scaling with interpolation" align="top"/>
        /// <br/>
        /// However if the value measured by the pressure transducer is equal to or greater than 9.8
        /// volts the interpolation would suggest that the pressure is equal to or greater than 1176 psi the
        /// specified maximum output range of the device.  In this case what may originally have been intended
        /// as a range map scaling can actually produce an additional limit condition called range limiting
        /// where measurement values greater than or equal to9.8 volts would yield 1176 psi and any value
        /// less than or equal to 0.0 volts would produce 200 PSI. <br/>
        /// <br/>
        /// <img src="../designer/Images/DAQmxRangeMapScale2.gif" alt="Range Limiting with Range Map Scaling" align="top"/>
        /// </remarks>
        [SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode = true)]
        public RangeMapScale(string name, double prescaledMinimum, double prescaledMaximum, double scaledMinimum, double scaledMaximum) : base(name)
        {
            // Set only after CreateMapScale returns, so the finally block can dispose a scale
            // whose creation failed.
            bool workDone = false;
            try
            {
                // The four limits are passed as given. Ordering, equal minimum and maximum, and
                // any other range errors are judged only by the native layer.
                Api.Internal.DaqSystem.CreateMapScale(
                    name,
                    prescaledMinimum,
                    prescaledMaximum,
                    scaledMinimum,
                    scaledMaximum,
                    UnitsPreScaled.Volts,
                    "",
                    m_logger
                );

                workDone = true;
            }
            finally
            {
                // Disposal happens only on failure. A successful instance remains owned by the
                // caller.
                if (!workDone)
                {
                    Dispose(true);
                }
            }

        }

        /// <summary>
        /// Creates a RangeMapScale for use by a Task owner.
        /// </summary>
        /// <param name="name">The Scale Name.</param>
        internal RangeMapScale(string name) : base(name)
        {
        }

        #region RangeMapScale Properties

        /// <summary>
        /// Gets or sets the maximum value of the linear range of values that have been
        /// scaled to Map-Scaled Values.
        /// </summary>
        public double ScaledMax
        {
            // Every read checks disposal, converts the name to UTF-8 and queries the native layer.
            // Values are never cached, so they reflect changes made elsewhere to the same named
            // scale.
            get
            {
                ThrowIfDisposed();
                double result;

                ILogger logger = m_logger;
                byte[] name = Utf8.ConvertString(m_name);
                result = default(double);
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetScaleMapScaledMax(name, ref result), logger);

                return result;
            }
            // Each limit is written on its own. Setting one limit past its pair is not checked
            // here and is left to the native layer.
            set
            {
                ThrowIfDisposed();

                ILogger logger = m_logger;
                var name = Utf8.ConvertString(m_name); 
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetScaleMapScaledMax(name, value), logger);
            }
        }

        /// <summary>
        /// Gets or sets the maximum value of the linear range of values to be
        /// pre-scaled and mapped to form the scaled data.
        /// </summary>
        public double PreScaledMax
        {
            // Same read-by-name pattern as ScaledMax, for the upper pre-scaled limit.
            get
            {
                ThrowIfDisposed();
                double result;

                ILogger logger = m_logger;
                byte[] name = Utf8.ConvertString(m_name);
                result = default(double);
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetScaleMapPreScaledMax(name, ref result), logger);

                return result;
            }
            // Written on its own, with no check against PreScaledMin in managed code.
            set
            {
                ThrowIfDisposed();

                ILogger logger = m_logger;
                var name = Utf8.ConvertString(m_name); 
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetScaleMapPreScaledMax(name, value), logger);
            }
        }

        /// <summary>
        /// Gets or sets the minimum value of the linear range of values that have been
        /// scaled to Map-Scaled Values.
        /// </summary>
        public double ScaledMin
        {
            // Same read-by-name pattern, for the lower scaled limit.
            get
            {
                ThrowIfDisposed();
                double result;

                ILogger logger = m_logger;
                byte[] name = Utf8.ConvertString(m_name);
                result = default(double);
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetScaleMapScaledMin(name, ref result), logger);

                return result;
            }
            // Written on its own. A native error code becomes a DaqException.
            set
            {
                ThrowIfDisposed();

                ILogger logger = m_logger;
                var name = Utf8.ConvertString(m_name); 
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetScaleMapScaledMin(name, value), logger);
            }
        }

        /// <summary>
        /// Gets or sets the minimum value of the linear range of values to be
        /// pre-scaled and mapped to form the scaled data.
        /// </summary>
        public double PreScaledMin
        {
            // Same read-by-name pattern, for the lower pre-scaled limit.
            get
            {
                ThrowIfDisposed();
                double result;

                ILogger logger = m_logger;
                byte[] name = Utf8.ConvertString(m_name);
                result = default(double);
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetScaleMapPreScaledMin(name, ref result), logger);

                return result;
            }
            // Written on its own, with no check against PreScaledMax in managed code.
            set
            {
                ThrowIfDisposed();

                ILogger logger = m_logger;
                var name = Utf8.ConvertString(m_name); 
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetScaleMapPreScaledMin(name, value), logger);
            }
        }
        #endregion RangeMapScale Properties
    }
}
