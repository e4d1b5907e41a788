using System.Security.Permissions;

using NationalInstruments;
using NationalInstruments.DAQmx.Internal;

using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Wraps a named scale that applies y = slope * x + yIntercept to pre-scaled readings, with
    /// volts as the pre-scaled units. Each property reads or writes the setting by scale name
    /// through the native layer on every access, so no value is cached in this object.
    /// </summary>
    public class LinearScale : Scale
    {

        /// <summary>
        /// Creates a new LinearScale instance.
        /// </summary>
        /// <param name="slope">The slope for the linear scaling.</param>
        /// <param name="yIntercept">The y-intercept for the linear scaling.</param>
        [SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode = true)]
        public LinearScale(string name, double slope, double yIntercept) : base(name)
        {
            // Stays false until the native create call returns. If that call or anything before it
            // throws, the finally block disposes this half-built instance before the exception
            // leaves the constructor.
            bool workDone = false;
            try
            {
                // Pre-scaled units are always volts here, and the empty string is passed through
                // unchanged for every scale created by this class.
                Api.Internal.DaqSystem.CreateLinScale(
                    name,
                    slope,
                    yIntercept,
                    UnitsPreScaled.Volts,
                    "",
                    m_logger
                );

                workDone = true;
            }
            finally
            {
                // Disposal runs only on the failure path. A successful create leaves the scale
                // alive for the caller to own and dispose.
                if (!workDone)
                {
                    Dispose(true);
                }
            }

        }

        /// <summary>
        /// Creates a LinearScale for use by a Task owner.
        /// </summary>
        internal LinearScale(string name) : base(name)
        {
        }

        #region LinearScale Properties

        /// <summary>
        /// Gets or sets the slope for the linear scaling... a = slope and b = y-intercept in the equation:  y = (a)(x) + b
        /// </summary>
        public double Slope
        {
            // Throws if the scale is disposed before touching the native layer. A native error
            // code becomes a DaqException through ThrowOnError, with the logger captured first.
            get
            {
                ThrowIfDisposed();
                double result;

                ILogger logger = m_logger;
                // The native API takes the scale name as UTF-8 bytes, so the name is converted on
                // every call.
                byte[] name = Utf8.ConvertString(m_name);
                result = default(double);
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetScaleLinSlope(name, ref result), logger);

                return result;
            }
            // Written straight through by name. Any range or validity check on the slope is left
            // to the native call, which reports failure as a DaqException.
            set
            {
                ThrowIfDisposed();

                ILogger logger = m_logger;
                var name = Utf8.ConvertString(m_name); 
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetScaleLinSlope(name, value), logger);
            }
        }

        /// <summary>
        /// Gets or sets the y-intercept for the linear scaling... b = y-intercept in the equation:  y = (a)(x) + b
        /// </summary>
        public double YIntercept
        {
            // Same pattern as Slope: dispose check, UTF-8 name, then a native read whose error
            // code is turned into an exception.
            get
            {
                ThrowIfDisposed();
                double result;

                ILogger logger = m_logger;
                byte[] name = Utf8.ConvertString(m_name);
                result = default(double);
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetScaleLinYIntercept(name, ref result), logger);

                return result;
            }
            // No managed validation of the intercept; only a native error stops the write.
            set
            {
                ThrowIfDisposed();

                ILogger logger = m_logger;
                var name = Utf8.ConvertString(m_name); 
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetScaleLinYIntercept(name, value), logger);
            }
        }
        #endregion LinearScale Properties
    }
}
