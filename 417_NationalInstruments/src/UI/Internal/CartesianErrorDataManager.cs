using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Restricted;
using PointF = System.Drawing.PointF;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Manages the data associated with a cartesian error data provider.
	/// </summary>
	internal abstract class CartesianErrorDataManager : ICartesianErrorDataProvider
	{
		#region Data
		private static readonly double[] DefaultHighData = null;
		private static readonly double[] DefaultLowData = null;
		private static readonly int DefaultModelCount = 0;
		private static readonly int DefaultDataCount = 0;

		private readonly ICartesianErrorSourceDataProvider sourceDataProvider;

        private readonly CartesianErrorDeviceDataManager highErrorDataManager;
        private readonly CartesianErrorDeviceDataManager lowErrorDataManager;

		private double[] highData;
		private double[] lowData;

		/// <summary>
		/// Count of points already converted into highData and lowData. It is in sync when it
		/// equals dataCount, and the prefix before it stays valid.
		/// </summary>
		private int modelCount;

		private int dataCount;

		private PlotDataChangedEventHandler errorDataChanged;
		#endregion

		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="CartesianErrorDataManager"/> class.
		/// </summary>
		protected CartesianErrorDataManager(ICartesianErrorSourceDataProvider sourceDataProvider)
		{
			this.sourceDataProvider = sourceDataProvider;

            this.highErrorDataManager = new CartesianErrorDeviceDataManager(this.sourceDataProvider.CreateErrorDeviceDataProvider(ErrorDataType.High, this));
            this.lowErrorDataManager = new CartesianErrorDeviceDataManager(this.sourceDataProvider.CreateErrorDeviceDataProvider(ErrorDataType.Low, this));

			this.highData = DefaultHighData;
			this.lowData = DefaultLowData;

			this.modelCount = DefaultModelCount;
			this.dataCount = DefaultDataCount;

			this.SourceDataProvider.PlotDataLoaded += this.PlotDataLoaded;
			this.SourceDataProvider.PlotDataChanged += this.SourceDataProvider_PlotDataChanged;
			this.SourceDataProvider.CapacityChanged += this.SourceDataProvider_CapacityChanged;
		}
		#endregion

		#region Public Interface
		public ICartesianErrorSourceDataProvider SourceDataProvider
		{
			get
			{
				return this.sourceDataProvider;
			}
		}

		/// <summary>
		/// Avoid using this to retrieve data, as it is very likely to allocate.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public double[] HighData
		{
			get
			{
				if(this.IsDirty())
				{
					this.UpdateDataForErrorType();
				}
				return this.highData;
			}
		}

		/// <summary>
		/// Avoid using this to retrieve data, as it is very likely to allocate.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public double[] LowData
		{
			get
			{
				if(this.IsDirty())
				{
					this.UpdateDataForErrorType();
				}
				return this.lowData;
			}
		}

		/// <summary>
		/// Copies the current instance properties to the specified clone.
		/// </summary>
		public abstract void CopyTo(CartesianErrorDataManager clone);

		#region Virtual Event Declerations
		/// <summary>
		/// Signals that the cartesian plot error data has been changed.
		/// </summary>
		public event PlotDataChangedEventHandler ErrorDataChanged
		{
			add
			{
				this.errorDataChanged += value;
			}
			remove
			{
				this.errorDataChanged -= value;
			}
		}

		private void OnPlotDataChanged(PlotDataChangeCause cause, int newDataLength)
		{
			this.OnPlotDataChanged(new PlotDataChangedEventArgs(cause, newDataLength));
		}

		private void OnPlotDataChanged(PlotDataChangedEventArgs e)
		{
			PlotDataChangedEventHandler handler = this.errorDataChanged;
			if(handler != null)
			{
				handler(this, e);
			}
		}
		#endregion

		/// <summary>
		/// Retrieves the high error data.
		/// </summary>
		/// <returns>
		/// An array of high error data value.
		/// </returns>
		public double[] GetHighErrorData()
		{
			return GetErrorData(this.HighData);
		}

		/// <summary>
		/// Retrieves the low error data.
		/// </summary>
		/// <returns>
		/// An array of low error data value.
		/// </returns>
		public double[] GetLowErrorData()
		{
			return GetErrorData(this.LowData);
		}

		private double[] GetErrorData(double[] refData)
		{
			// The copy always has dataCount entries. When no buffer exists, every entry is NaN.
			double[] errorDataCopy = new double[this.dataCount];
			if(refData != null)
			{
				Array.Copy(refData, 0, errorDataCopy, 0, errorDataCopy.Length); // no reason to copy the extra list space
			}
			else
			{
				for(int i = 0; i < errorDataCopy.Length; i++)
				{
					errorDataCopy[i] = double.NaN;
				}
			}
			return errorDataCopy;
		}

		/// <summary>
		/// Retrieves a collection of mapped points containing the transform of the error
        /// data from the given domains into the specified device bounds.
		/// </summary>
		/// <param name="errorType">Type of error data.</param>
		/// <param name="fromXDomain">Domain for X-axis mapping.</param>
		/// <param name="fromYDomain">Domain for Y-axis mapping.</param>
		/// <param name="bounds">Device bounds to transform data to.</param>
        /// <param name="invertedX">A value determing whether X-axis coordinates are inverted.</param>
        /// <param name="invertedY">A value determing whether Y-axis coordinates are inverted.</param>
		/// <returns>
        /// A collection of mapped points.
		/// </returns>
        /// <overloads><see cref="CartesianErrorDataManager.MapErrorData(ErrorDataType, Domain, Domain, Rectangle, bool, bool)"/>
        /// <seealso cref="CartesianErrorDataManager.MapErrorData(ErrorDataType, Domain, Domain, Rectangle, bool, bool, Double[], PointF[], out PointF[])"/></overloads>
		public PointF[] MapErrorData(ErrorDataType errorType, Domain fromXDomain, Domain fromYDomain, Rectangle bounds, bool invertedX, bool invertedY)
		{
			return this.GetDeviceDataManager(errorType).Map(fromXDomain, fromYDomain, bounds, invertedX, invertedY);
		}

        /// <include file='Internal/doc.xml' path='docs/members[@member="MapErrorData(ErrorDataType,Domain,Domain,Rectangle,bool,bool,double[],PointF[],out PointF[])"]/*' />
		public bool MapErrorData(ErrorDataType errorType, Domain fromXDomain, Domain fromYDomain, Rectangle bounds, bool invertedX, bool invertedY, double[] sourceData, PointF[] sourcePoints, out PointF[] mappedData)
        {
            return this.GetDeviceDataManager(errorType).Map(fromXDomain, fromYDomain, bounds, invertedX, invertedY, sourceData, sourcePoints, out mappedData);
		}

        /// <include file='Internal/doc.xml' path='docs/members[@member="GetErrorPoints(ErrorDataType,out PointFArrayCollection,out PointFArrayCollection)"]/*' />
        public void GetErrorPoints(ErrorDataType errorType, out PointFArrayCollection errorPoints, out PointFArrayCollection sourcePoints)
        {
            this.GetDeviceDataManager(errorType).GetPoints(out errorPoints, out sourcePoints);
        }

        /// <include file='Internal/doc.xml' path='docs/members[@member="InverseMap(ErrorDataType,Int32,out Double,out Double)"]/*' />
		public void InverseMapErrorData(ErrorDataType errorType, int index, out double xData, out double yData)
		{
            this.GetDeviceDataManager(errorType).InverseMap(index, out xData, out yData);
		}

        /// <include file='Internal/doc.xml' path='docs/members[@member="HitTest(ErrorDataType,Point,Int32,Rectangle,Boolean,Boolean,Domain,Domain,out Double,out Double,out Int32)"]/*' />
		public bool HitTestErrorData(ErrorDataType errorType, Point point, int buffer, Rectangle bounds,
			bool invertedX, bool invertedY, Domain toXDomain, Domain toYDomain, out double xData, out double yData, out int index)
		{
            return this.GetDeviceDataManager(errorType).HitTest(point, buffer, bounds, invertedX, invertedY,
				toXDomain, toYDomain, out xData, out yData, out index);
		}
		#endregion

		#region Utility
		/// <summary>
		/// Determines if the plot data is dirty and needs to be updated.
		/// </summary>
		/// <returns>
		/// <b>True</b> if the data needs to be synced, otherwise <b>false</b>.
		/// </returns>
		protected bool IsDirty()
		{
			// Dirty whenever some source points have not yet been converted.
			return this.modelCount != this.dataCount;
		}

		/// <summary>
		/// Marks the data as dirty.
		/// </summary>
		protected void MakeDirty()
		{
			// Forces a full recompute on the next read and notifies listeners for the whole
			// history.
			this.SetModelCount(0);
			this.OnPlotDataChanged(PlotDataChangeCause.Plot, this.SourceDataProvider.HistoryCount);
		}

		#region State Update Methods
		private void SetModelCount(int value)
		{
			this.modelCount = value;
		}

		/// <summary>
		/// Sets the model count to the data count and marks the error data as in sync.
		/// </summary>
		private void PlotErrorDataInSync()
		{
			this.modelCount = this.dataCount;
		}
		#endregion

		/// <summary>
		/// Retrieves the error data manager associated with the specified error type.
		/// </summary>
		/// <param name="errorType">
		/// The error type to retrieve the error data manager for.
		/// </param>
		/// <returns>
		/// The error data manager associated with the specified error type.
		/// </returns>
		private CartesianErrorDeviceDataManager GetDeviceDataManager(ErrorDataType errorType)
		{
			CartesianErrorDeviceDataManager result = null;

			switch(errorType)
			{
				case ErrorDataType.High:
					result = this.highErrorDataManager;
					break;
                case ErrorDataType.Low:
                    result = this.lowErrorDataManager;
                    break;
			}

			return result;
		}
		#region Event Handling

		#region PlotDataProvider
		private void PlotDataLoaded(object sender, EventArgs e)
		{
			this.PlotDataCleared(this.SourceDataProvider.HistoryCount);
		}

		/// <summary>
		/// Sets the data count and marks the error data as dirty.
		/// </summary>
		/// <param name="plotDataCount">
		/// The number of points in the underlying plot data buffer.
		/// </param>
		private void PlotDataCleared(int plotDataCount)
		{
			this.dataCount = plotDataCount;
			this.SetModelCount(DefaultModelCount);
		}

		private void SourceDataProvider_PlotDataChanged(object sender, PlotDataChangedEventArgs e)
		{
			PlotDataChangeCause cause = e.Cause;
			switch(cause)
			{
				case PlotDataChangeCause.Plot:
					this.PlotDataCleared(e.NewDataLength);
					break;
				// After an append that drops old points from the front, the converted prefix is
				// shifted left so it still lines up with the source history.
				case PlotDataChangeCause.PlotAppend:
					int dataCount = this.SourceDataProvider.HistoryCount;
					int removedCount = dataCount - e.NewDataLength;
					int modelCount = this.modelCount;
					if(removedCount < this.dataCount)
					{
						// Transform error buffers
						modelCount = this.ShiftErrorBuffers(removedCount, this.highData, this.lowData);
					}
					this.dataCount = dataCount;
					this.SetModelCount(modelCount);
					break;
				case PlotDataChangeCause.Clear:
					this.dataCount = DefaultDataCount;
					this.SetModelCount(DefaultModelCount);
					break;
				case PlotDataChangeCause.CapacityChanged:
					// Will be followed by a CapacityChanged message, so do nothing here.
					break;
			}
			this.OnPlotDataChanged(e);
		}

		private void SourceDataProvider_CapacityChanged(object sender, CapacityChangedEventArgs e)
		{
			this.SetLength(e.NewCapacity);
		}

		/// <summary>
		/// Changes the size of data buffers. New spaces will be made available at the end of the array
		/// </summary>
		/// <param name="newCapacity">new capacity to use for all buffers </param>
		private void SetLength(int newCapacity)
		{
			// Missing buffers stay null; they are created only when error results first arrive.
			double[] newHighData = (this.highData == null) ? null : new double[newCapacity];
			double[] newLowData = (this.lowData == null) ? null : new double[newCapacity];

			// If shrinking the buffer, adjust old data offsets accordingly
			if (newCapacity < this.dataCount)
			{
				this.modelCount = this.ShiftErrorBuffers(newCapacity, newHighData, newLowData); 
				this.dataCount = newCapacity;
			}
			// otherwise if there is room for old data, then copy over valid data it
			else if (this.modelCount > 0)
			{
				if (this.highData != null)
				{
					Array.Copy(this.highData, 0, newHighData, 0, this.modelCount);
				}
				if (this.lowData != null)
				{
					Array.Copy(this.lowData, 0, newLowData, 0, this.modelCount);
				}
			}
			this.highData = newHighData;
			this.lowData = newLowData;
		}

		/// <summary>
		/// Clones (shifts left, for Stack+ APIs, and latest at right) all the error buffers by a requested offset into new storage
		/// </summary>
		/// <param name="offset">index to left-most data in buffer to shift to zero index</param>
		/// <param name="newHighData">buffer already allocated of the right length for high error data</param>
		/// <param name="newLowData">buffer already allocated of the right length for low error data</param>
		/// <returns>current model count, since there was no new data added by anyone, just shifted</returns>
		private int ShiftErrorBuffers(int offset, double[] newHighData, double[] newLowData)
        {
            int newModelCount;
			// Example: dataCount 10 and offset 3 drop 7 points. With modelCount 9, the 2 converted
			// survivors move to index 0 and become the new modelCount.
			int removedHistoryCount = this.dataCount - offset;
			int modelCountOffset = this.modelCount - removedHistoryCount;
			if(modelCountOffset > 0)
			{
				if(this.highData != null)
				{
					Array.Copy(this.highData, removedHistoryCount, newHighData, 0, modelCountOffset);
				}
				if(this.lowData != null)
				{
					Array.Copy(this.lowData, removedHistoryCount, newLowData, 0, modelCountOffset);
				}		
				newModelCount = modelCountOffset;
			}
			else
			{
				newModelCount = 0;
			}
			return newModelCount;
		}
		#endregion

		#region Update Methods
		/// <summary>
		/// Calculates and syncs the error data.
		/// </summary>
		private void UpdateDataForErrorType()
		{
			// Only points from modelCount up to dataCount are requested and converted.
			int historyCount = this.dataCount - this.modelCount;
			double[] highErrorData;
			double[] lowErrorData;
			double[] xDataCopy = this.SourceDataProvider.GetXData(this.modelCount, historyCount);
			double[] yDataCopy = this.SourceDataProvider.GetYData(this.modelCount, historyCount);
			this.GetErrorData(xDataCopy, yDataCopy, out highErrorData, out lowErrorData);
			// An empty result is treated as no data for that side. Any other length must match the
			// requested count exactly.
			if(highErrorData != null)
			{
				if(highErrorData.Length == 0)
				{
					highErrorData = null;
				}
				else if(highErrorData.Length != historyCount)
				{
					throw ExceptionBuilderBase.InvalidArgument("highErrorData", "The error data returned from GetErrorData did not have the requested number of values.");
				}
			}
			if(lowErrorData != null)
			{
				if(lowErrorData.Length == 0)
				{
					lowErrorData = null;
				}
				else if(lowErrorData.Length != historyCount)
				{
					throw ExceptionBuilderBase.InvalidArgument("lowErrorData", "The error data returned from GetErrorData did not have the requested number of values.");
				}
			}
			// Buffers are sized to at least dataCount so every index written below fits.
			int historyCapacity = Math.Max(this.dataCount, this.SourceDataProvider.HistoryCapacity);

			this.UpdateDataForErrorType(ErrorDataType.High, highErrorData, historyCount, historyCapacity);
			this.UpdateDataForErrorType(ErrorDataType.Low, lowErrorData, historyCount, historyCapacity);
			// Called after both sides are updated, so IsDirty stays true if either update throws.
			this.PlotErrorDataInSync();
		}

		private void UpdateDataForErrorType(ErrorDataType errorType, double[] errorResults, int historyCount, int historyCapacity)
		{
			bool isHighError = errorType == ErrorDataType.High;
			double[] errorData = isHighError ? this.highData : this.lowData;
			if(errorData != null && errorData.Length < historyCapacity)
			{
				this.SetLength(historyCapacity);
				errorData = isHighError ? this.highData : this.lowData; // assigned to new buffer)
			}
			if(errorResults == null && errorData != null /*clear all, so only NaN data length*/ )
			{
				// With no results for this side, only the newly covered range is set to NaN.
				for(int i = this.modelCount + historyCount, iDataIndex = this.modelCount; iDataIndex < i; iDataIndex++)
				{
					errorData[iDataIndex] = double.NaN;
				}
			}
			else if(errorResults != null)
			{
				// We're initializing data
				if(errorData == null)
				{
					// A buffer created late has no values for the already converted prefix, so
					// that prefix is NaN.
					errorData = new double[historyCapacity];
					for(int i = 0; i < this.modelCount; i++)
					{
						errorData[i] = double.NaN;
					}
				}
				double[] sourceData = this.SourceDataProvider.PrimaryData;
				for(int i = 0; i < historyCount; i++)
				{
					int errorDataIndex = this.modelCount + i;
					//high error data add to y value, low error data subtract from y value
					double offset = isHighError ? Math.Abs(errorResults[i]) : -Math.Abs(errorResults[i]);
					errorData[errorDataIndex] = sourceData[errorDataIndex] + offset;
                }
            }
			if(isHighError)
			{
				this.highData = errorData;
			}
			else
			{
				this.lowData = errorData;
			}
		}


		/// <summary>
		/// Gets the error data points for the given X and Y points.
		/// </summary>
		/// <param name="xDataCopy">
		/// The x-axis data to get error for.
		/// </param>
		/// <param name="yDataCopy">
		/// The y-axis data to get error for.
		/// </param>
		/// <param name="highData">
		/// An array of higher-bound error data values corresponding to the given x and y points.
		/// </param>
        /// <param name="lowData">
        /// An array of lower-bound error data values corresponding to the given x and y points.
        /// </param>
		protected abstract void GetErrorData(double[] xDataCopy, double[] yDataCopy, out double[] highData, out double[] lowData);
		#endregion
		#endregion
		#endregion
	}
}
