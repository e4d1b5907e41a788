using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;

using NationalInstruments;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;



namespace NationalInstruments.Analysis
{
    /// <summary>
    /// <para>A class to facilitate synchronous handling of warnings.</para>
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public sealed class AnalysisWarning
    {
        /// <summary>
        /// The private constructor means this type is only reached through its static members.
        /// </summary>
        private AnalysisWarning()
        { }

        /// <summary>
        /// This lock serializes handler registration from different threads.
        /// </summary>
        private static readonly object m_objectlock = new object();
        private static ISynchronizeInvoke m_synchronizingObject = null;
        
        private static readonly bool performLock = true;

        #region Callback Manager members

        static NationalInstruments.Restricted.CallbackManager callbackManager;
        // Object used as a key in the maps
        static readonly Object warningKey = new Object();

        /// <summary>
        /// The static constructor runs once, before the first use of any static member, so
        /// callbackManager is never null in the members below.
        /// </summary>
        static AnalysisWarning() {
            AnalysisLicenser licenser = new AnalysisLicenser();
            callbackManager = new NationalInstruments.Restricted.CallbackManager();
            // Callbacks start synchronized, which sends RaiseWarning down the asynchronous path
            // until SynchronizeCallbacks is cleared.
            callbackManager.SynchronizeCallbacks = performLock;
        }

        /// <summary>
        /// <para>Occurs when a warning condition is encountered</para>
        /// </summary>
        public static event AnalysisWarningEventHandler Warning
        {
            add
            {
                // Add and remove share one lock, so concurrent subscriptions cannot interleave
                // inside the manager.
                lock (m_objectlock)
                {
                    callbackManager.AddEventHandler(warningKey, value);
                }
            }
            remove
            {
                lock (m_objectlock)
                {
                    callbackManager.RemoveEventHandler(warningKey, value);
                }
            }
        }

        /// <summary>
        /// With no handlers registered, no message lookup or event arguments are built.
        /// </summary>
        internal static void RaiseWarning(int errorCode)
        {
            if (callbackManager.GetHandlerCount(warningKey) > 0) {
                AnalysisWarningEventArgs a = new AnalysisWarningEventArgs(errorCode, ExceptionBuilder.LookUpAnalysisWarning(errorCode));

                // When synchronization is on, handlers run through RaiseEventAsync. Otherwise they
                // run on the calling thread through RaiseEvent.
                if (callbackManager.SynchronizeCallbacks)
                    callbackManager.RaiseEventAsync(warningKey, null, a);
                else
                    callbackManager.RaiseEvent(warningKey, null, a);
            }
        }
        
        #endregion

        #region ISynchronizeInvoke object get/set properties

        /// <summary>
        /// <para>Specifies an instance of an object that is used to send calls caused by warning events.</para>
        /// </summary>
        [Browsable(false)]
        [Obsolete("Use SynchronizeCallbacks to specify that the object marshals callbacks across threads appropriately.")]
        public static ISynchronizeInvoke SynchronizingObject
        {
            get
            {
                return m_synchronizingObject;
            }
            set
            {
                m_synchronizingObject = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the object synchronizes callbacks.
        /// </summary>
        public static bool SynchronizeCallbacks
        {
            get { return callbackManager.SynchronizeCallbacks; }
            // This property reads and writes the shared manager, so the setting applies to every
            // warning handler in the process.
            set { callbackManager.SynchronizeCallbacks = value; }
        }
        #endregion
    }

    /// <summary>
    /// <para>Represents the event data for the <see cref="AnalysisWarning.Warning"/> event</para>
    /// </summary>
    public class AnalysisWarningEventArgs : EventArgs
    {
        private int m_errorCode;
        private string m_message;

        /// <summary>
        /// <para>AnalysisWarningEventArgs constructor</para>
        /// </summary>
        /// <param name="errorCode">the error code that triggered the warning</param>
        /// <param name="message">the message associated with the warning</param>
        public AnalysisWarningEventArgs(int errorCode, string message)
        {
            m_errorCode = errorCode;
            m_message = message;
        }

        /// <summary>
        /// <para>Returns the warning message text</para>
        /// </summary>
        public String Message
        {
            get
            {
                return m_message;
            }
        }

        /// <summary>
        /// <para>Returns the warning error code</para>
        /// </summary>
        public int ErrorCode
        {
            get
            {
                return m_errorCode;
            }
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current instance.
        /// </summary>
        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "{0}", this.GetType().Name);
        }

    }

    /// <summary>
    /// The exception that is thrown when an analysis exception occurs.
    /// </summary>
    [Serializable]
    public class AnalysisException : SystemException, ISerializable
    {
        /// <summary>
        /// This field is left at its default when one of the constructors without an error code is
        /// used.
        /// </summary>
        AnalysisErrorCode _errorCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalysisException"/> class.
        /// </summary>
        public AnalysisException()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalysisException"/> class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public AnalysisException(string message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalysisException"/> class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="errorCode">The underlying analysis error code.</param>
        public AnalysisException(string message, AnalysisErrorCode errorCode)
            : this(message, null, errorCode)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalysisException"/> class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public AnalysisException(string message, Exception inner)
            : base(message, inner)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalysisException"/> class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        /// <param name="errorCode">The underlying analysis error code.</param>
        public AnalysisException(string message, Exception inner, AnalysisErrorCode errorCode)
            : base(message, inner)
        {
            _errorCode = errorCode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalysisException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected AnalysisException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if(info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The key must match the one written in GetObjectData, or deserialization fails to
            // find the value.
            _errorCode = (AnalysisErrorCode)info.GetValue(ErrorCodeKey, typeof(AnalysisErrorCode));
        }

        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]        
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written first, then the error code is added under ErrorCodeKey.
            base.GetObjectData(info, context);

            if(info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue(ErrorCodeKey, _errorCode);
        }


        /// <summary>
        /// Returns the analysis library error code associated with the exception.
        /// </summary>
        public AnalysisErrorCode ErrorCode
        {
            get
            {
                return _errorCode;
            }
        }

        /// <summary>
        /// This is the serialization key shared by the serialization constructor and GetObjectData.
        /// Renaming it breaks data serialized earlier.
        /// </summary>
        private static readonly string ErrorCodeKey = "_errorCode";
    }
    
    /// <summary>
    /// Provides constants for commonly used mathematical constants.
    /// </summary>
   public sealed class Constants
    {
        /// <summary>
        /// Avogadro's Constant
        /// </summary>
        public const double AvogadroConstant = 6.02214199e+23; /* 1/mol */
        /// <summary>
        /// Elementary Charge
        /// </summary>
        public const double ElementaryCharge = 1.602176462E-19; /* C */
        /// <summary>
        /// E
        /// </summary>
        public const double E = 2.718281828459045;
        /// <summary>
        /// Gravitational Constant
        /// </summary>
        public const double GravitationalConstant = 6.673E-11; /* m3/kg/s2 */
        /// <summary>
        /// Half Pi
        /// </summary>
        public const double HalfPI = System.Math.PI / 2.0; /* 1.5707963267948966 */
        /// <summary>
        /// Log of 10
        /// </summary>
        public const double LogOf10 = 2.302585092994046;
        /// <summary>
        /// Log of 2
        /// </summary>
        public const double LogOf2 = 0.6931471805599453;
        /// <summary>
        /// Log of Pi
        /// </summary>
        public const double LogOfPI = 1.1447298858494002;
        /// <summary>
        /// Log10 of E
        /// </summary>
        public const double Log10OfE = 0.4342944819032518;
        /// <summary>
        /// Log10 of Pi
        /// </summary>
        public const double Log10OfPI = 0.49714987269413385;
        /// <summary>
        /// Molar Gas Constant
        /// </summary>
        public const double MolarGasConstant = 8.314472; /* J/mol/K */
        /// <summary>
        /// Pi
        /// </summary>
        public const double PI = System.Math.PI; /* 3.141592653589793 */
        /// <summary>
        /// Planck Constant
        /// </summary>
        public const double PlanckConstant = 6.62606876E-34; /* Js */
        /// <summary>
        /// Planck Constant Over Two Pi
        /// </summary>
        public const double PlanckConstantOverTwoPI = 1.054571596E-34; /* Js */
        /// <summary>
        /// Reciprocal of E
        /// </summary>
        public const double ReciprocalOfE = 0.36787944117144233;
        /// <summary>
        /// Reciprocal of Pi
        /// </summary>
        public const double ReciprocalOfPI = 0.3183098861837907;
        /// <summary>
        /// Rydberg's Constant
        /// </summary>
        public const double RydbergConstant = 10973731.568549; /* 1/m */
        /// <summary>
        /// Speed of Light
        /// </summary>
        public const double SpeedOfLight = 299792458.0; /* m/s */
        /// <summary>
        /// Three Halves of Pi
        /// </summary>
        public const double ThreeHalvesPI = (3.0 * System.Math.PI) / 2.0; /* 4.71238898038469 */
        /// <summary>
        /// Two Pi
        /// </summary>
        public const double TwoPI = System.Math.PI * 2.0; /* 6.283185307179586 */
        /// <summary>
        /// Acceleration of Gravity at the Surface of the Earth
        /// </summary>
        public const double AccelerationOfGravity = 9.80665; /* m/s2 */
        
        /// <summary>
        /// The private constructor prevents instances. The class only groups constants.
        /// </summary>
        private Constants()
        {
        }
    }

}

namespace NationalInstruments.Internal {
    class MStudioAssemblyInfo {
        internal static readonly DateTime StartDate = new DateTime(2018, 9, 24);
        internal static readonly DateTime ExpireDate = new DateTime(2019, 7, 31);
        
        public const string Version_Year = "2019";
        
        public const Int16 MajorVersion = 19;
        public const Int16 MinorVersion = 0;
        public const Int16 MaintVersion = 0;
        internal const int BuildVersion = 49152;
        public const string Version = "19.0.45.49152";
        
        public static bool IsBetaExpired()
        {
            DateTime now = DateTime.Now;
            // The result counts as expired both on or after ExpireDate and before StartDate, so a
            // clock set too early also reports expiry.
            bool expired = (now >= MStudioAssemblyInfo.ExpireDate) || (now < MStudioAssemblyInfo.StartDate);
            return expired;
        }
    }
}
