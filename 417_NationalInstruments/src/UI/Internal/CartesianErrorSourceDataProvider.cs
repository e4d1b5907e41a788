/*
 * Adapts an IXYDataProvider into an error source for one axis, so that error data providers can
 * share it. The static factories pick one of two private subclasses: the horizontal one treats X
 * as primary data, and the vertical one treats Y as primary. Each subclass also builds the device
 * data provider that matches its axis. Data arrays, history counts and event subscriptions all go
 * straight through to the wrapped provider, while GetXData and GetYData return copied slices.
 */
using System;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Implementation of ICartesianError source data provider. Error sources
    /// may be shared through multiple error data providers.
    /// </summary>
    internal abstract class CartesianErrorSourceDataProvider : ICartesianErrorSourceDataProvider
    {
        /// <summary>
        /// The wrapped provider, set once in the constructor and never checked for null, so a null
        /// argument only shows up when a member later dereferences it.
        /// </summary>
        private readonly IXYDataProvider m_xyDataProvider;
        
        /// <summary>
        /// Creation method that Returns an X error source
        /// </summary>
        /// <param name="xyDataProvider"></param>
        /// <returns></returns>
        public static CartesianErrorSourceDataProvider CreateHorizontalSourceDataProvider(IXYDataProvider xyDataProvider)
        {
            // The returned source reports XData as its primary data and creates horizontal device
            // data providers.
            return new HorizontalSourceDataProviderImpl( xyDataProvider );
        }

        /// <summary>
        /// Factory method that returns an Y error source.
        /// </summary>
        /// <param name="xyDataProvider"></param>
        /// <returns></returns>
        public static CartesianErrorSourceDataProvider CreateVerticalSourceDataProvider(IXYDataProvider xyDataProvider)
        {
            // The returned source reports YData as its primary data and creates vertical device
            // data providers.
            return new VerticalSourceDataProviderImpl( xyDataProvider );
        }
        
        /// <summary>
        /// Primary Data is the data that is relevant to this signal's class.
        /// Derived classes will redefine this property to pull their relevant 
        /// data.
        /// </summary>
        public abstract XYDataType PrimaryDataType{get;}
        
        public abstract double[] PrimaryData{get;}
        
        /// <summary>
        /// Each subclass answers with the device data provider for its own axis, passing the error
        /// type and provider through unchanged.
        /// </summary>
        public abstract ICartesianErrorDeviceDataProvider CreateErrorDeviceDataProvider(ErrorDataType errorType, ICartesianErrorDataProvider provider);

        protected CartesianErrorSourceDataProvider( IXYDataProvider xyDataProvider )
        {
            m_xyDataProvider = xyDataProvider;
        }

        
        /// <summary>
        /// Underlying XYDataProvider for which asX Data is provided.
        /// </summary>
        protected IXYDataProvider XYDataProvider
        {
            get
            {
                return m_xyDataProvider;
            }
        }

        /// <summary>
        /// Returns a copy of Relevant X Data 
        /// </summary>
        public double[] GetXData( int start, int length )
        {
            // The target array is allocated before the copy, so a bad range throws only after that
            // allocation. A negative length throws at the allocation itself.
            double[] xData = new double[length];
            // Array.Copy checks the range. For example, with 10 X values, start 8 and length 2
            // copies elements 8 and 9, while length 3 throws ArgumentException.
            Array.Copy( XYDataProvider.XData, start, xData,0, length);
            return xData;
        }

        /// <summary>
        /// Returns a copy of Relevant Y Data
        /// </summary>
        public double[]GetYData( int start, int length )
        {
            double[] yData = new double[length];
            // Same range rules as GetXData, applied to the Y array.
            Array.Copy( XYDataProvider.YData, start, yData,0, length);
            return yData;
        }

        #region ICartesian Error Source Data Provider Members
        /// <summary>
        /// Returns the wrapped provider's array itself, not a copy, so changes made through it
        /// reach the source data.
        /// </summary>
        double[] IXYDataProvider.XData
        {
            get{return XYDataProvider.XData;}
        }

        double[] IXYDataProvider.YData
        {
            get{return XYDataProvider.YData;}
        }

        /// <summary>
        /// History count and capacity are read live from the wrapped provider on every access.
        /// </summary>
        public int HistoryCount
        {
            get{return XYDataProvider.HistoryCount;}
        }

        public int HistoryCapacity
        {
            get{return XYDataProvider.HistoryCapacity;}
        }

        /// <summary>
        /// No handler list is kept here; subscriptions attach directly to the wrapped provider.
        /// Removal needs the same delegate that was added, or the handler stays attached there.
        /// </summary>
        public event EventHandler PlotDataLoaded
        {
            add
            {
                XYDataProvider.PlotDataLoaded += value;
            }
            remove
            {
                XYDataProvider.PlotDataLoaded -= value;
            }
        }

        public event PlotDataChangedEventHandler PlotDataChanged
        {
            add
            {
                XYDataProvider.PlotDataChanged += value;
            }
            remove
            {
                XYDataProvider.PlotDataChanged -= value;
            }
        }

        public event CapacityChangedEventHandler CapacityChanged
        {
            add
            {
                XYDataProvider.CapacityChanged += value;
            }
            remove
            {
                XYDataProvider.CapacityChanged -= value;
            }
        }
        #endregion

        private class HorizontalSourceDataProviderImpl : CartesianErrorSourceDataProvider
        {
            public HorizontalSourceDataProviderImpl( IXYDataProvider xyDataProvider)
                : base(xyDataProvider)
            {
            }

            public override XYDataType PrimaryDataType
            {
                get
                {
                    return XYDataType.XData;
                }
            }

            public override double[] PrimaryData
            {
                get
                {
                    // Returns the live X array, unlike GetXData, which copies.
                    return XYDataProvider.XData;
                }
            }

            public override ICartesianErrorDeviceDataProvider CreateErrorDeviceDataProvider(ErrorDataType errorType, ICartesianErrorDataProvider provider)
            {
                return CartesianErrorDeviceDataProvider.CreateHorizontalDeviceDataProvider( errorType, provider );
            }
        }

        private class VerticalSourceDataProviderImpl : CartesianErrorSourceDataProvider
        {
            public VerticalSourceDataProviderImpl(IXYDataProvider xyDataProvider)
                : base(xyDataProvider)
            {
                
            }

            public override XYDataType PrimaryDataType
            {
                get
                {
                    return XYDataType.YData;
                }
            }

            public override double[] PrimaryData
            {
                get
                {
                    // Returns the live Y array, unlike GetYData, which copies.
                    return XYDataProvider.YData;
                }
            }

            public override ICartesianErrorDeviceDataProvider CreateErrorDeviceDataProvider(ErrorDataType errorType, ICartesianErrorDataProvider provider)
            {
                return CartesianErrorDeviceDataProvider.CreateVerticalDeviceDataProvider( errorType, provider );
            }
        }
    }
}
