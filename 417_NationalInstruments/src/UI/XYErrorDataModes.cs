/*
 * Decides how high and low error arrays are computed for XY data, with three built-in kinds: none,
 * constant offset and percent offset. Callers get a mode from the static factory methods and then
 * call GetErrorData with an XYErrorDataArgs holding equal-length X and Y arrays. Each mode checks
 * args and hands the arithmetic to ErrorDataModeImpl. Through IServiceProvider, a mode also yields
 * an ErrorDataModeDescriptor describing its kind and offsets. Only types in this assembly can
 * supply one, because GetDescriptor is internal. XYErrorDataArgs carries the primary data type and
 * the two arrays.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Globalization;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
    /// <include file='XYErrorDataModes.xml' path='docs/ToolboxType/*'/>
    [Editor("NationalInstruments.UI.Internal.Design.ErrorDataModeEditor, NationalInstruments.UI.Design, Version=" + ProductVersion.NetVersion + ", Culture=neutral, PublicKeyToken=" + AssemblyRef.NationalInstrumentsPublicKey, typeof(UITypeEditor))]
    [TypeConverter(typeof(XYErrorDataModeConverter))]
    [Serializable]
    public abstract class XYErrorDataMode : IServiceProvider
    {
        #region Constructor
        /// <include file='XYErrorDataModes.xml' path='docs/Constructor/constructor1/*'/>
        protected XYErrorDataMode()
        {
        }
        #endregion Constructor

        #region Factory Methods
        /// <include file='XYErrorDataModes.xml' path='docs/Factory/CreateNoneMode/*'/>
        public static XYErrorDataMode CreateNoneMode()
        {
            // Every call returns the same shared instance, whereas the constant and percent
            // factories build a new object each time.
            return _noneMode;
        }

        /// <include file='XYErrorDataModes.xml' path='docs/Factory/CreateConstantErrorMode/*'>
        /// <param name="symmetricOffset"></param>
        /// </include> 
        public static XYErrorDataMode CreateConstantErrorMode(double symmetricOffset)
        {
            // The single value serves as both the high and the low offset, and the mode is marked
            // symmetric.
            return new ConstantModeImpl(symmetricOffset);
        }
        /// <include file='XYErrorDataModes.xml' path='docs/Factory/CreateConstantErrorMode/*'>
        /// <param name="highOffset"></param>
        /// <param name="lowOffset"></param>
        /// </include> 
        public static XYErrorDataMode CreateConstantErrorMode(double highOffset, double lowOffset)
        {
            // The mode is marked non-symmetric even when both offsets are equal, which changes its
            // descriptor and ToString output.
            return new ConstantModeImpl(highOffset, lowOffset);
        }

        /// <include file='XYErrorDataModes.xml' path='docs/Factory/CreatePercentErrorMode/*'>
        /// <param name="symmetricOffset"></param>
        /// </include> 
        public static XYErrorDataMode CreatePercentErrorMode(double symmetricOffset)
        {
            return new PercentModeImpl(symmetricOffset);
        }
        /// <include file='XYErrorDataModes.xml' path='docs/Factory/CreatePercentErrorMode/*'>
        /// <param name="highOffset"></param>
        /// <param name="lowOffset"></param>
        /// </include> 
        public static XYErrorDataMode CreatePercentErrorMode(double highOffset, double lowOffset)
        {
            // The signs of both offsets are dropped when stored, as for the constant mode.
            return new PercentModeImpl(highOffset, lowOffset);
        }
        #endregion Factory Methods

        #region GetErrorData
        /// <include file='XYErrorDataModes.xml' path='docs/Public/GetErrorData/*'/>
        public abstract void GetErrorData(XYErrorDataArgs args, out double[] highErrorData, out double[] lowErrorData);
        #endregion GetErrorData

        #region IServiceProvider
        // Not intended to be overridden.
        object IServiceProvider.GetService(Type serviceType)
        {
            // Forwards to the protected GetService, so the interface and subclasses share one
            // lookup.
            return GetService(serviceType);
        }

        // Not intended to be overridden.
        /// <summary>
        /// Returns the service of the specified type. This method should not be overridden.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "serviceType", Justification = "This would be a breaking change to add the validation now.")]
        protected object GetService(Type serviceType)
        {
            // Only a request for exactly ErrorDataModeDescriptor is answered. Any other type,
            // including a derived descriptor type or a null serviceType, yields null.
            if (serviceType != typeof(ErrorDataModeDescriptor))
            {
                return null;
            }
            return GetDescriptor();
        }

        // Intended for subclass implementations only
        internal virtual ErrorDataModeDescriptor GetDescriptor()
        {
            // Being internal, this can only be overridden inside this assembly, so a mode derived
            // elsewhere always reports no descriptor.
            return null;
        }
        #endregion IServiceProvider

        #region NoneModeImpl
        // A mode that doesn't calculate the error
        private class NoneModeImpl : XYErrorDataMode
        {
            #region Constructor
            public NoneModeImpl()
            {
            }
            #endregion Constructor

            #region GetErrorData
            public override void GetErrorData(XYErrorDataArgs args, out double[] highErrorData, out double[] lowErrorData)
            {
                if (null == args)
                {
                    throw ExceptionBuilderBase.ArgumentNull("args");
                }

                // args is only null-checked here, because no data is passed to the none
                // calculation.
                ErrorDataModeImpl.CalculateNoneModeErrorData(out highErrorData, out lowErrorData);
            }
            #endregion GetErrorData

            #region ISerializable
            internal override ErrorDataModeDescriptor GetDescriptor()
            {
                // A new descriptor is built on each request.
                ErrorDataModeDescriptor descriptor = new XYErrorDataModeDescriptor(ErrorDataModeType.None);
                return descriptor;
            }
            #endregion ISerializable

            #region object overrides
            // equals is not overridden because default comparison does the job

            /// <summary>
            /// Returns a string that represents the current object.
            /// </summary>
            public override string ToString()
            {
                // Prints only the type name, here "NoneModeImpl".
                return String.Format(CultureInfo.CurrentCulture, "{0}", GetType().Name);
            }
            #endregion object overrides
        }
        #endregion NoneModeImpl

        #region OffsetModeImpl
        private abstract class OffsetModeImpl : XYErrorDataMode
        {
            protected readonly ErrorDataModeType ModeType;
            protected readonly double HighOffset;
            protected readonly double LowOffset;
            protected readonly bool IsSymmetric;

            protected OffsetModeImpl(ErrorDataModeType modeType, double highOffset, double lowOffset, bool isSymmetric)
            {
                ModeType = modeType;
                // Signs are discarded, so CreateConstantErrorMode(-2, 3) stores HighOffset 2 and
                // LowOffset 3.
                HighOffset = Math.Abs(highOffset);
                LowOffset = Math.Abs(lowOffset);
                IsSymmetric = isSymmetric;
            }

            internal override ErrorDataModeDescriptor GetDescriptor()
            {
                ErrorDataModeDescriptor descriptor = new XYErrorDataModeDescriptor(ModeType);
                descriptor.IsSymmetric = IsSymmetric;
                // A symmetric mode reports only SymmetricOffset, taken from HighOffset, which
                // equals LowOffset because both came from the same argument.
                if (IsSymmetric)
                {
                    descriptor.SymmetricOffset = HighOffset;
                }
                else
                {
                    descriptor.HighOffset = HighOffset;
                    descriptor.LowOffset = LowOffset;
                }
                return descriptor;
            }

            /// <summary>
            /// Returns a string that represents the current object.
            /// </summary>
            public override string ToString()
            {
                // The symmetric format uses only {0} and {1}, so LowOffset is passed but ignored.
                // For example, a symmetric constant mode of 1.5 prints "ConstantModeImpl:
                // SymmetricOffset=1.5" in the current culture.
                string format = IsSymmetric ? "{0}: SymmetricOffset={1}" : "{0}: HighOffset={1},LowOffset={2}";
                return String.Format(CultureInfo.CurrentCulture, format, GetType().Name, HighOffset, LowOffset);
            }
        }

        // A mode that calculates constant offset error.
        private class ConstantModeImpl : OffsetModeImpl
        {
            #region Constructor
            public ConstantModeImpl(double symmetricOffset) : this(symmetricOffset, symmetricOffset, true)
            {
            }

            public ConstantModeImpl(double highOffset, double lowOffset) : this(highOffset, lowOffset, false)
            {
            }

            private ConstantModeImpl(double highOffset, double lowOffset, bool isSymmetric)
                : base(ErrorDataModeType.Constant, highOffset, lowOffset, isSymmetric)
            {
            }
            #endregion Constructor

            #region GetErrorData
            public override void GetErrorData(XYErrorDataArgs args, out double[] highErrorData, out double[] lowErrorData)
            {
                if (null == args)
                {
                    throw ExceptionBuilderBase.ArgumentNull("args");
                }

                // Only the X length is used. The args constructor requires X and Y to have the
                // same length, so either array would give the count.
                int arrayLength = args.GetXData().Length;
                ErrorDataModeImpl.CalculateConstantModeErrorData(HighOffset, LowOffset, arrayLength, out highErrorData, out lowErrorData);
            }
            #endregion GetErrorData
        }

        // A mode that calculates percentage offset error.
        private class PercentModeImpl : OffsetModeImpl
        {
            #region Constructor
            public PercentModeImpl(double symmetricOffset) : this(symmetricOffset, symmetricOffset, true)
            {
            }

            public PercentModeImpl(double highOffset, double lowOffset) : this(highOffset, lowOffset, false)
            {
            }

            private PercentModeImpl(double highOffset, double lowOffset, bool isSymmetric)
                : base(ErrorDataModeType.Percent, highOffset, lowOffset, isSymmetric)
            {
            }
            #endregion Constructor

            #region GetErrorData
            public override void GetErrorData(XYErrorDataArgs args, out double[] highErrorData, out double[] lowErrorData)
            {
                if (null == args)
                {
                    throw ExceptionBuilderBase.ArgumentNull("args");
                }

                double[] rawData;
                // The offsets are applied to whichever array PrimaryErrorDataType names.
                switch (args.PrimaryErrorDataType)
                {
                    case XYDataType.XData:
                        rawData = args.GetXData();
                        break;

                    case XYDataType.YData:
                        rawData = args.GetYData();
                        break;

                    // Any other XYDataType value passes null to the calculator as the raw data.
                    default:
                        rawData = null;
                        break;
                }

                ErrorDataModeImpl.CalculatePercentModeErrorData(HighOffset, LowOffset, rawData, out highErrorData, out lowErrorData);
            }
            #endregion GetErrorData
        }
        #endregion OffsetModeImpl

        /// <summary>
        /// Shared by every CreateNoneMode call; NoneModeImpl has no fields, so one instance serves
        /// all callers.
        /// </summary>
        private static XYErrorDataMode _noneMode = new NoneModeImpl();
    }

    // A class whose instances are passed along to GetErrorData.
    /// <include file='XYErrorDataModes.xml' path='docs/Public/XYErrorDataArgs/*'/>
    [Serializable]
    public class XYErrorDataArgs
    {
        #region variables
        /// <summary>
        /// Set once in the constructor. The arrays are kept by reference, so whoever holds them can
        /// still change their contents.
        /// </summary>
        private readonly XYDataType _primaryErrorDataType;
        private readonly double[] _xData;
        private readonly double[] _yData;
        #endregion variables

        #region constructor
        /// <include file='XYErrorDataModes.xml' path='docs/Constructor/constructor2/*'>
        /// <param name="primaryErrorDataType">primaryErrorDataType</param>
        /// <param name="xData"></param>
        /// <param name="yData"></param>
        /// </include> 
        public XYErrorDataArgs(XYDataType primaryErrorDataType, double[] xData, double[] yData)
        {
            // Undefined enum values are rejected first, before the arrays are checked.
            if (!Enum.IsDefined(typeof(XYDataType), primaryErrorDataType))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("primaryErrorDataType", (int)primaryErrorDataType, typeof(XYDataType));
            }
            if (null == xData)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            if (null == yData)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            // Equal lengths let a mode take the element count from either array.
            if (xData.Length != yData.Length)
            {
                throw NationalInstruments.UI.Internal.ExceptionBuilder.DataLengthMismatch("xData", "yData");
            }
            _primaryErrorDataType = primaryErrorDataType;
            _xData = xData;
            _yData = yData;
        }
        #endregion constructor

        #region public methods
        /// <include file='XYErrorDataModes.xml' path='docs/Public/PrimaryErrorDataType/*'/>
        public XYDataType PrimaryErrorDataType
        {
            get
            {
                return _primaryErrorDataType;
            }
        }

        /// <include file='XYErrorDataModes.xml' path='docs/Public/GetXData/*'/>
        public double[] GetXData()
        {
            // Returns the stored array itself, not a copy.
            return _xData;
        }

        /// <include file='XYErrorDataModes.xml' path='docs/Public/GetYData/*'/>
        public double[] GetYData()
        {
            return _yData;
        }

        #region object overrides
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            // Prints only the type name and none of the data.
            return String.Format(CultureInfo.CurrentCulture, "{0}", GetType().Name);
        }
        #endregion object overrides
        #endregion public methods
    }
}
