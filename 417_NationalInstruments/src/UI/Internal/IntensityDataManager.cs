using System;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Manages fixed-size, three-dimensional data for plotting.
	/// </summary>
	internal class IntensityDataManager:IIntensityDataProvider
	{
		#region Constants
		private const int defaultHistoryCapacityX = 100;
        private const int defaultHistoryCapacityY = 100;
        private const int defaultHistoryCountX = 0;
        private const int defaultHistoryCountY = 0;
		private const double defaultZDataMinimum = Double.NaN;
		private const double defaultZDataMaximum = Double.NaN;
        private const int defaultExtremeMinimumIndex = -1;
        private const int defaultExtremeMaximumIndex = -1;
        private const double defaultIncrement = 1;
		#endregion

		#region Instance Variables
		// Instance variables for accessing plot data
		private int historyCapacityX;
		private int historyCapacityY;
        private int historyCountX;
        private int historyCountY;
		private double[] xData;
		private double[] yData;
		private double[,] zData;
		#region Intensity Data
		private double zDataMinimum;
		private double zDataMaximum;
        private int zExtremeMinimumXIndex;
        private int zExtremeMinimumYIndex;
        private int zExtremeMaximumXIndex;
        private int zExtremeMaximumYIndex;
		#endregion

        /// <summary>
        /// Increment between successive samples on each axis.
        /// </summary>
        private double xIncrement;
        private double yIncrement;

		//data provider events
		private EventHandler dataCleared = null;
		private EventHandler plotDataLoaded = null;
		private PlotDataChangedEventHandler plotDataChanged = null;
        private CapacityChangedEventHandler capacityChanged = null;
		#endregion

		/// <summary>
		/// Initializes a new instance of
		/// <see cref="IntensityDataManager">IntensityDataManager</see>
		/// and sets its history capacity to the default values,
		/// <see cref="defaultHistoryCapacityX">defaultHistoryCapacityX</see> and
		/// <see cref="defaultHistoryCapacityY">defaultHistoryCapacityY</see>.
		/// </summary>
		public IntensityDataManager():this(defaultHistoryCapacityX,defaultHistoryCapacityY)
		{
		}

		/// <summary>
		/// Initializes a new instance of
		/// <see cref="IntensityDataManager">IntensityDataManager</see>
		/// and sets its history capacity to a user-specified value.
		/// </summary>
		/// 
		/// <param name="historyCapacityX">
		/// The maximum number of elements (samples) per X channel that can be stored in this
		/// instance. That is, the history may extend this many elements backwards from the
		/// current location.
		/// </param>
		/// 
        /// <param name="historyCapacityY">
        /// The maximum number of elements (samples) per Y channel that can be stored in this
        /// instance. That is, the history may extend this many elements backwards from the
        /// current location.
        /// </param>
		public IntensityDataManager(int historyCapacityX,int historyCapacityY)
		{
			// History capacity for X
			this.historyCapacityX = historyCapacityX;
            // History capacity for Y
			this.historyCapacityY = historyCapacityY;
            // Dynamic count of history is 0 at this point since there is no data yet
            this.historyCountX = defaultHistoryCountX;
            this.historyCountY = defaultHistoryCountY;

            // Create the associated arrays: data arrays match the given history lengths
            this.xData = new double[historyCapacityX];
            this.yData = new double[historyCapacityY];
            // The z grid always starts with the X capacity as its first dimension and the Y
            // capacity as its second.
            this.zData = new double[historyCapacityX, historyCapacityY];
	
			// reset all the events just to be safe so no one is listening on an event
			//data provider events
			this.dataCleared = null;
			this.plotDataLoaded = null;
			this.plotDataChanged = null;
            this.capacityChanged = null;

            //initialize the increments for the samples value
            xIncrement = defaultIncrement;
            yIncrement = defaultIncrement;

            // no data has yet been introduced so set the min/max to initial values
            ResetMinimumMaximum();

   
		}

		#region Instance Properties
		/// <summary>
		/// Gets the array of x data associated with the plot.
		/// </summary>
		/// 
		/// <remarks>
		/// The length of this array is the first dimension
		/// of <see cref="ZData">ZData</see>.
		/// 
		/// Changes made to the values in this array are
		/// not reflected in the plot.
		/// </remarks>
		public double[] XData
		{
			get
			{
				return xData;
			}
		}

		/// <summary>
		/// Gets the array of y data associated with the plot.
		/// </summary>
		/// 
		/// <remarks>
		/// The length of this array is the second dimension
		/// of <see cref="ZData">ZData</see>.
		/// 
		/// Changes made to the values in this array are
		/// not reflected in the plot.
		/// </remarks>
		public double[] YData
		{
			get
			{
				return yData;
			}
		}

		/// <summary>
		/// Gets the array of z data associated with the plot.
		/// </summary>
		/// 
		/// <remarks>
		/// Changes made to the values in this array are
		/// not reflected in the plot.
		/// </remarks>
		public double[,] ZData
		{
			get
			{
				return zData;
			}
		}

		/// <summary>
		/// Gets or sets the maximum number of X elements that can be stored in this instance.
		/// </summary>
		public int HistoryCapacityX
		{
			get
			{
				return historyCapacityX;
			}
			set
			{
				// Setting the same value does nothing, so no resize happens and no event is
				// raised.
				if(historyCapacityX != value)
				{
					// The resize runs before the field is updated, because it relies on the old
					// count and the other axis's capacity. The event is raised afterwards, so it
					// reports the new total.
					PerformResizeX(value);
					historyCapacityX = value;
                    OnCapacityChanged(historyCapacityX * historyCapacityY);
				}
			}
		}

        /// <summary>
        /// Gets or sets the maximum number of Y elements that can be stored in this instance.
        /// </summary>
        public int HistoryCapacityY
        {
            get
            {
                return historyCapacityY;
            }
            set
            {
                if(historyCapacityY != value)
                {
                    PerformResizeY(value);
                    historyCapacityY = value;
                    OnCapacityChanged(historyCapacityX * historyCapacityY);
                }
            }
        }

		/// <summary>
		/// Gets the maximum number of elements that can be stored in this instance.
		/// </summary>
		public int HistoryCapacity
		{
			get
			{
				return historyCapacityX * historyCapacityY;
			}
		}

        /// <summary>
        /// Gets the number of X elements that have currently been stored in this
        /// instance.
        /// </summary>
        public int HistoryCountX
        {
            get
            {
                return historyCountX;
            }
        }

        /// <summary>
        /// Gets the number of Y elements that have currently been stored in this
        /// instance.
        /// </summary>
        public int HistoryCountY
        {
            get
            {
                return historyCountY;
            }
        }

		/// <summary>
		/// Gets the number of elements that have currently been stored in this
		/// instance.
		/// </summary>
		public int HistoryCount
		{
			get
			{
				return historyCountX * historyCountY;
			}
		}

		/// <summary>
		/// Gets the lowest value currently in the X data array.
		/// </summary>
		public double XDataMinimum
		{
			// This assumes that the X values are stored in ascending order, so the first element
			// is the lowest. An empty history gives NaN.
			get
			{
				if(historyCountX > 0)
					return xData[0];
				
				return Double.NaN;
			}
		}

		/// <summary>
		/// Gets the highest value currently in the X data array.
		/// </summary>
		public double XDataMaximum
		{
			get
			{
				// This assumes ascending order, so the last counted element is the highest.
				if(historyCountX > 0)
					return xData[historyCountX-1];
				
				return Double.NaN;
			}
		}

		/// <summary>
		/// Gets the lowest value currently in the Y data array.
		/// </summary>
		public double YDataMinimum
		{
			get
			{
				if(historyCountY > 0)
					return yData[0];
				
				return Double.NaN;
			}
		}

		/// <summary>
		/// Gets the highest value currently in the Y data array.
		/// </summary>
		public double YDataMaximum
		{
			get
			{
				if(historyCountY > 0)
					return yData[historyCountY-1];
				
				return Double.NaN;
			}
		}

        /// <summary>
        /// Gets the lowest value currently in the Z data array.
        /// </summary>
        public double ZDataMinimum
        {
            get
            {
                return zDataMinimum;
            }
        }

        /// <summary>
        /// Gets the highest value currently in the Z data array.
        /// </summary>
        public double ZDataMaximum
        {
            get
            {
                return zDataMaximum;
            }
        }

        #region Increments

        /// <summary>
        /// Returns the increment between each new sample on the X axis
        /// </summary>
        public double XIncrement
        {
            get
            {
                return xIncrement;
            }
        }

        /// <summary>
        /// Returns the increment between each new sample on the Y axis
        /// </summary>
        public double YIncrement
        {
            get
            {
                return yIncrement;
            }
        }

        #endregion
		#endregion

        #region Instance Events
		/// <summary>
		/// Called when the the plot data is cleared.
		/// </summary>
		public event EventHandler DataCleared
		{
			add
			{
				dataCleared += value;
			}
			remove
			{
				dataCleared -= value;
			}
		}

		/// <summary>
		/// Raises the <see cref="DataCleared">DataCleared</see> event.
		/// </summary>
		protected void OnDataCleared()
		{
			OnDataCleared(EventArgs.Empty);
		}

		/// <summary>
		/// Raises the <see cref="DataCleared">DataCleared</see> event using
		/// the specified values.
		/// </summary>
		/// 
		/// <param name="e">
		/// An <see cref="EventArgs"/> containing the event arguments.
		/// </param>
		protected void OnDataCleared(System.EventArgs e)
		{
			if(dataCleared != null)
				dataCleared(this,e);
		}

		/// <summary>
		/// Called when the the plot data is reset with a load operation.
		/// </summary>
		public event EventHandler PlotDataLoaded
		{
			add
			{
				plotDataLoaded += value;
			}
			remove
			{
				plotDataLoaded -= value;
			}
		}

		/// <summary>
		/// Raises the <see cref="PlotDataLoaded">PlotDataLoaded</see> event.
		/// </summary>
		protected void OnPlotDataLoaded()
		{
			OnPlotDataLoaded(EventArgs.Empty);
		}

		/// <summary>
		/// Raises the <see cref="PlotDataLoaded">PlotDataLoaded</see> event using
		/// the specified values.
		/// </summary>
		/// 
		/// <param name="e">
		/// An <see cref="EventArgs"/> containing the event arguments.
		/// </param>
		protected void OnPlotDataLoaded(System.EventArgs e)
		{
			if(plotDataLoaded != null)
				plotDataLoaded(this,e);
		}

		/// <summary>
		/// Called when the the plot data is changed for any reason.
		/// </summary>
		public event PlotDataChangedEventHandler PlotDataChanged
		{
			add
			{
				plotDataChanged += value;
			}
			remove
			{
				plotDataChanged -= value;
			}
		}

		/// <summary>
		/// Raises the <see cref="PlotDataChanged">PlotDataChanged</see> event using
		/// the specified values.
		/// </summary>
		/// 
		/// <param name="cause">
		/// A <see cref="PlotDataChangeCause"/> enumeration value specifying what action
		/// caused the plot data to change.
		/// </param>
        /// 
        /// <param name="newDataLength">
        /// The number of items in the new data.
        /// </param>
		protected void OnPlotDataChanged(PlotDataChangeCause cause, int newDataLength)
		{
			OnPlotDataChanged(new PlotDataChangedEventArgs(cause, newDataLength));
		}

        /// <summary>
        /// Called when the plot data is changed for any reason.
        /// </summary>
        /// 
        /// <param name="e">
        /// The <see cref="PlotDataChangedEventArgs"/> that contains
        /// the event data.
        /// </param>
        protected void OnPlotDataChanged(PlotDataChangedEventArgs e)
        {
            // A local copy is taken so that a handler removed on another thread between the check
            // and the call cannot cause a null invocation.
            PlotDataChangedEventHandler plotDataChanged = this.plotDataChanged;
            if (plotDataChanged != null)
            {
                plotDataChanged(this, e);
            }
        }

        /// <summary>
        /// Called when the the plot history capacity has changed.
        /// </summary>
        public event CapacityChangedEventHandler CapacityChanged
        {
            add
            {
                capacityChanged += value;
            }
            remove
            {
                capacityChanged -= value;
            }
        }

        /// <summary>
        /// Raises the <see cref="CapacityChanged">CapacityChanged</see> event using the
        /// specified values.
        /// </summary>
        /// 
        /// <param name="newCapacity">
        /// The new capacity of the plot.
        /// </param>
        protected void OnCapacityChanged(int newCapacity)
        {
            OnCapacityChanged(new CapacityChangedEventArgs(newCapacity));
        }

        /// <summary>
        /// Raises the <see cref="CapacityChanged">CapacityChanged</see> event using the
        /// specified values.
        /// </summary>
        /// 
        /// <param name="e">
        /// The <see cref="CapacityChangedEventArgs"/> that contains the event data.
        /// </param>
        protected void OnCapacityChanged(CapacityChangedEventArgs e)
        {
            CapacityChangedEventHandler eh = this.capacityChanged;
            if (eh != null)
            {
                eh(this, e);
            }
        }


		#endregion

        #region Public Instance Methods
        /// <summary>
        /// Removes all data from the instance.
        /// </summary>
        /// 
        /// <remarks>
        /// This method is equivalent to calling
        /// <see cref="ClearData(bool)"/> with
        /// <see langword="true">true</see>.
        /// </remarks>
        public void ClearData()
        {
            ClearData(true);
        }

        /// <summary>
        /// Removes all data from the instance.
        /// </summary>
        /// 
        /// <param name="raiseDataChanged">
        /// If <see langword="true"/>, raises the
        /// <see cref="PlotDataChanged">PlotDataChanged</see>
        /// event.
        /// </param>
        public void ClearData(bool raiseDataChanged)
        {
            bool changed = false;
            // Clearing an already empty manager changes nothing, so no PlotDataChanged event is
            // raised, but DataCleared is still always raised.
            if((HistoryCount > 0) && (zData.Length > 0))
            {
                Array.Clear(xData,0,xData.Length);
                Array.Clear(yData,0,yData.Length);
                Array.Clear(zData,0,zData.Length);
                ResetHistoryCount();
                ResetMinimumMaximum();
                changed = true;
            }

            if((raiseDataChanged == true) && (changed == true))
                OnPlotDataChanged(PlotDataChangeCause.Clear, 0);
            OnDataCleared();
        }

        /// <summary>
        /// Copies new intensity data into the manager.
        /// </summary>
        /// 
        /// <param name="zData">
        /// The array containing the new data to copy into the manager.
        /// </param>
        /// 
        /// <param name="xStart">
        /// The initial x-value for the specified data.
        /// </param>
        /// 
        /// <param name="xIncrement">
        /// The difference between each successive X value in the array.
        /// </param>
        /// 
        /// <param name="yStart">
        /// The initial y-value for the specified data.
        /// </param>
        /// 
        /// <param name="yIncrement">
        /// The difference between each successive Y value in the array.
        /// </param>
        public void CopyIntensityData(double[,] zData, double xStart, double xIncrement, double yStart, double yIncrement)
        {
            CopyIntensityData(zData, xStart, xIncrement, yStart, yIncrement, false, false, false);
        }
        /// <summary>
        /// Copy new intensity coordinate data into the manager.
        /// </summary>
        /// <param name="xData">
        /// The array containing the X plot data to copy into the manager.
        /// The number of values in this array must be equal to the first dimension of <paramref name="zData"/>.
        /// </param>
        /// <param name="yData">
        /// The array containing the Y plot data to copy into the manager.
        /// The number of values in this array must be equal to the second dimension of <paramref name="zData"/>.
        /// </param>
        /// <param name="zData">
        /// The array containing the ZPlot data to copy into the manager.
        /// This array must be two dimensional.
        /// </param>
        public void CopyIntensityData(double[] xData, double[] yData, double[,] zData)
        {
            CopyIntensityData(xData, yData, zData, false, false, false);
        }
        /// <summary>
        /// Copies new intensity data into the manager.
        /// </summary>
        /// <param name="zData">
        /// The array containing the new data to copy into the manager.
        /// </param>
        /// <param name="xStart">
        /// The initial x-value for the specified data.
        /// </param>
        /// <param name="xIncrement">
        /// The difference between each successive X value in the array.
        /// </param>
        /// <param name="yStart">
        /// The initial y-value for the specified data.
        /// </param>        
        /// <param name="yIncrement">
        /// The difference between each successive Y value in the array.
        /// </param>
        /// <param name="xAppend">
        /// Whether the x-axis data is appended.
        /// </param>
        /// <param name="yAppend">
        /// Whether the y-axis data is appended.
        /// </param>
        /// <param name="load">
        /// Whether we are performing a load as opposed to just a Plot,
        /// this will raise PlotDataLoaded instead of PlotDataChanged.
        /// </param>
        public void CopyIntensityData(double[,] zData, double xStart, double xIncrement, double yStart, double yIncrement,
                                bool xAppend, bool yAppend, bool load)
        {
            int zHistoryCountX = zData.GetLength(0);
            int zHistoryCountY = zData.GetLength(1);
            //we need a newXData and newYData
            double[] newXData;
            double[] newYData;
            //calculate the new x and y vectors from the start (if not appending) or
            //from the current highest and increment (if appending
            this.GetNewData(xStart, xIncrement, yStart, yIncrement, 
                zHistoryCountX, zHistoryCountY, 
                xAppend, yAppend, out newXData, out newYData);
            //note that a copyDataEvent may be generated in this function
            CopyIntensityData(newXData, newYData, zData, xAppend, yAppend, load);
        }

        /// <summary>
        /// Copies new intensity data into the manager.
        /// </summary>
        /// <param name="xData">
        /// The array containing the X plot data to copy into the manager.
        /// The number of values in this array must be equal to the first dimension of <paramref name="zData"/>.
        /// </param>
        /// <param name="yData">
        /// The array containing the Y plot data to copy into the manager.
        /// The number of values in this array must be equal to the second dimension of <paramref name="zData"/>.
        /// </param>
        /// <param name="zData">
        /// The 2D array containing the Z plot data to copy into the manager.
        /// </param>
        /// <param name="xAppend">
        /// Whether the x-axis data is appended.
        /// </param>
        /// <param name="yAppend">
        /// Whether the y-axis data is appended.
        /// </param>
        /// <param name="load">
        /// Whether we are performing a load as opposed to just a Plot,
        /// this will raise PlotDataLoaded instead of PlotDataChanged.
        /// </param>
        public void CopyIntensityData(double[] xData, double[] yData, double[,] zData,
                                        bool xAppend, bool yAppend, bool load)
        {        
            // If either axis is appended, the call counts as an append for clearing, reporting and
            // the event cause.
            bool append = xAppend | yAppend;

            // we report plot changed unless there is something wrong 
            bool reportPlotDataChanged = this.ShouldReportPlotDataChanged(append, zData.Length);
            
            // only clear if we are not appending so that we don't break our history
            if(!append && !load)
                ClearData(false);

            int totalLength = zData.Length; 
            // An empty zData leaves the stored data, the counts and the extremes untouched.
            if(totalLength > 0)
            {
                int zHistoryCountX = zData.GetLength(0); 
                int zHistoryCountY = zData.GetLength(1);
                // Keep a track of old variables before copy
                int newHistoryCountX = zHistoryCountX;                   
                int newHistoryCountY = zHistoryCountY;                   
                
                // The new data can be from first index: xDataIndex and yDataIndex
                int xDataIndex    = 0; // x index in source array that we copy from
                int yDataIndex    = 0; // y index in source array that we copy from
                
                // The copied data should be inserted starting from Appendindex
                int xAppendIndex  = 0; // x index in our internal array that we copy to    
                int yAppendIndex  = 0; // y index in our internal array that we copy to

                if(xAppend)
                {
                    int oldHistoryCountX = 0;
                    // See if we need to discard existing data as well as new data 
                    // because our history is full, and there isn't room for all
                    if(historyCountX+zHistoryCountX > historyCapacityX)
                    {
                        // A negative result means the new block fits within capacity but not
                        // beside all the old data, so old columns are shifted down instead. Zero
                        // or positive means the new block alone fills or overflows the history,
                        // and only its newest columns are kept.
                        int amountToRemoveFromNew = zHistoryCountX - historyCapacityX;
                        if(amountToRemoveFromNew >= 0)
                        {
                            //All of the new data needs to put in the history
                            xDataIndex     = amountToRemoveFromNew;
                            oldHistoryCountX = historyCountX;
                            zHistoryCountX-= amountToRemoveFromNew;  // z data from new array that we copy into old array later
                        }
                        else
                        {
                            //then we need to move our old data back
                            amountToRemoveFromNew = Math.Abs(amountToRemoveFromNew);
                            int amountToPreserveFromOld   = historyCountX - amountToRemoveFromNew;
                            // Copy to an offset
                            Array.Copy(this.xData, amountToPreserveFromOld, this.xData, 0, amountToRemoveFromNew);
                            // The z rows must shift together with xData so that each column keeps
                            // its axis value.
                            IntensityDataManager.CopyArray(this.zData, amountToPreserveFromOld, yDataIndex, 
                                this.zData, 0, 0, amountToRemoveFromNew, Math.Min(zHistoryCountY, historyCapacityY));
                            xAppendIndex = amountToRemoveFromNew; 
                            // This records how many old columns were discarded, which
                            // ApplyDynamicCount uses to shift or invalidate the stored extreme
                            // indexes.
                            oldHistoryCountX = amountToPreserveFromOld;
                        }         
                        // We are finally left with filling up the complete internal array.
                        newHistoryCountX = historyCapacityX;
                    }
                    else
                    {                        
                        // We are just appending into whatever free space we have
                        // so just calculate all the values again
                        xAppendIndex   = historyCountX;
                        newHistoryCountX = zHistoryCountX + historyCountX;
                    }

					// Drop the Y data that does not fit into the history
					if(zHistoryCountY > historyCapacityY)
					{
						int excessCountY = zHistoryCountY - historyCapacityY;
						yDataIndex = excessCountY;
						zHistoryCountY -= excessCountY;    // New Y length in source array
                        newHistoryCountY = historyCapacityY; // New Y length in our history that we wish to keep
					}

                    Array.Copy(xData, xDataIndex, this.xData, xAppendIndex, zHistoryCountX);

                    // Y values are written only when no Y history exists yet. Otherwise the stored
                    // Y axis is kept and the new columns are assumed to share it.
                    if(historyCountY == 0)
				        Array.Copy(yData, yDataIndex, this.yData, yAppendIndex, zHistoryCountY);
						
                    CopyArray(zData, xDataIndex, yDataIndex, this.zData, 
						xAppendIndex, yAppendIndex, zHistoryCountX, zHistoryCountY);
					
					this.SetHistoryCount(newHistoryCountX, newHistoryCountY);
                    
                    // Only the new columns from xAppendIndex onward are scanned, unless a
                    // discarded extreme forces a scan from the start.
                    this.ApplyDynamicCount(xAppendIndex, oldHistoryCountX, yAppendIndex, 0, 
                        true, false);
                }
                else if(yAppend)
                {
                    int oldHistoryCountY = 0;
                    // See if we need to discard existing data as well as new data 
                    // because our history is full, and there isn't room for all
                    if(historyCountY+zHistoryCountY > historyCapacityY)
                    {
                        // This mirrors the X append branch with the axes swapped. A negative value
                        // means old rows are shifted down. Zero or positive means only the newest
                        // rows of the new block are kept.
                        int amountToRemoveFromNew = zHistoryCountY - historyCapacityY;
                        if(amountToRemoveFromNew >= 0)
                        {
                            //All of the new data needs to put in the history
                            yDataIndex     = amountToRemoveFromNew;
                            oldHistoryCountY = historyCountY;
                            zHistoryCountY-= amountToRemoveFromNew;  // z data from new array that we copy into old array later
                        }
                        else
                        {
                            //then we need to move our old data back
                            amountToRemoveFromNew = Math.Abs(amountToRemoveFromNew);
                            // For example, with a capacity of 10, 8 stored and 4 new, the value is
                            // 6 and amountToPreserveFromOld is 2. Old rows 2 to 7 move to 0 to 5,
                            // and new rows start at 6.
                            int amountToPreserveFromOld   = historyCountY - amountToRemoveFromNew;
                            // Copy to an offset
                            Array.Copy(this.yData, amountToPreserveFromOld, this.yData, 0, amountToRemoveFromNew);
                            IntensityDataManager.CopyArray(this.zData, xDataIndex, amountToPreserveFromOld, this.zData, 
                                0, 0, Math.Min(zHistoryCountX, historyCapacityX), amountToRemoveFromNew);
                            yAppendIndex = amountToRemoveFromNew; 
                            oldHistoryCountY = amountToPreserveFromOld;
                        }   
                         
                        // We are finally left with filling up the complete internal array.
                        newHistoryCountY = historyCapacityY;
                    }
                    else
                    {                        
                        // We are just appending into whatever free space we have
                        // so just calculate all the values again
                        yAppendIndex   = historyCountY;
                        newHistoryCountY = zHistoryCountY + historyCountY;
                    }
					// Drop the X data that does not fit into the history
					if(zHistoryCountX > historyCapacityX)
					{
						int excessCount = zHistoryCountX - historyCapacityX;
						xDataIndex = excessCount;
						zHistoryCountX -= excessCount;    // New X length in source array
						newHistoryCountX = historyCapacityX; // New X length in our history that we wish to keep
					}

                    // X values are written only when no X history exists yet. Otherwise the stored
                    // X axis is kept.
                    if(historyCountX == 0)
					    Array.Copy(xData, xDataIndex, this.xData, xAppendIndex, zHistoryCountX);

                    Array.Copy(yData, yDataIndex, this.yData, yAppendIndex, zHistoryCountY);
                    CopyArray(zData, xDataIndex, yDataIndex, this.zData, 
						xAppendIndex, yAppendIndex, zHistoryCountX, zHistoryCountY);

					this.SetHistoryCount(newHistoryCountX, newHistoryCountY);                    
                    
                    this.ApplyDynamicCount(xAppendIndex, 0, yAppendIndex, oldHistoryCountY, 
                        xAppend, yAppend);
                }
                else
                {
					// This is a full replacement. Data is always written from index 0, and the
					// arrays are reallocated only when the new data is larger than the current
					// capacity.
					bool capacityWasChanged = false;                    
                    // Trash the older data and expand our history before copying in the new data
                    if(zHistoryCountX > historyCapacityX)
                    {
                        this.xData = new double[zHistoryCountX];
						capacityWasChanged = true;
                    }
                    
                    if(zHistoryCountY > historyCapacityY)
                    {
                        this.yData = new double[zHistoryCountY];
						capacityWasChanged = true;
                    }

					// zData must be at least as large as both axis arrays. Each dimension takes
					// the larger of the new length and the current capacity, so a grid that grows
					// on one axis keeps its size on the other.
					if(capacityWasChanged == true)
					{
						int maxX = Math.Max(zHistoryCountX,historyCapacityX);
						int maxY = Math.Max(zHistoryCountY,historyCapacityY);
						this.zData = new double[maxX,maxY];
					}
                    Array.Copy(xData, xDataIndex, this.xData, xAppendIndex, zHistoryCountX);
                    Array.Copy(yData, yDataIndex, this.yData, yAppendIndex, zHistoryCountY);
                    CopyArray(zData, xDataIndex, yDataIndex, this.zData, 
						xAppendIndex, yAppendIndex, zHistoryCountX, zHistoryCountY);
                    this.SetHistoryCount(newHistoryCountX, newHistoryCountY);
                    // A replacement invalidates every previous extreme, so the whole stored grid
                    // is rescanned.
                    this.ResetMinimumMaximum();
                    this.CalculateMinimumMaximumZData();
                }                 
            }

            //Fire the event that the plot data has changed according to the data we copied
            if(reportPlotDataChanged == true)
            {
                if(load)
                    OnPlotDataLoaded();
                else
                    OnPlotDataChanged(append ? PlotDataChangeCause.PlotAppend : PlotDataChangeCause.Plot, this.HistoryCount);
            }
        }

        /// <summary>
        /// Gets the intensity data at the specified index locations.
        /// </summary>
        /// 
        /// <param name="xIndex">
        /// The index where the X data is located.
        /// </param>
        /// 
        /// <param name="yIndex">
        /// The index where the Y data is located.
        /// </param>
        /// 
        /// <param name="xData">
        /// When this method returns, contains the X value at the index
        /// specified by <paramref name="xIndex">xIndex</paramref>.
        /// </param>         
        /// 
        /// <param name="yData">
        /// When this method returns, contains the Y value at the index
        /// specified by <paramref name="yIndex">yIndex</paramref>.
        /// </param>         
        /// 
        /// <param name="zData">
        /// When this method returns, contains the Z value at the indexes
        /// specified by <paramref name="xIndex">xIndex</paramref>
        /// and <paramref name="yIndex">yIndex</paramref>.
        /// </param>         
        public void GetDataPoint(int xIndex, int yIndex, out double xData, out double yData, out double zData)
        {
            xData = this.GetXData(xIndex);
            yData = this.GetYData(yIndex);
            zData = this.GetZData(xIndex, yIndex);
        }

        /// <summary>
        /// Gets all currently buffered z points.
        /// </summary>
        /// <returns>
        /// is a two-dimensional <see cref="Double"/> array
        /// that contains the z data.
        /// </returns>
        /// <remarks>
        /// Changes made to this array are not reflected
        /// in the intensity chart.
        /// </remarks>
        public double[,] GetZData()
        {
            // Only the counted part of the grid is copied, not the full capacity.
            double[,] history = new double[historyCountX,historyCountY];
            
            for(int i=0; i < historyCountX; i++)
            {
                for(int j = 0; j < historyCountY; j++)
                {
                    history[i,j] = zData[i,j];
                }
            }
            
            return history;
        }

        /// <summary>
        /// Provides the z data at a specific indexes.
        /// </summary>
        /// <param name="xIndex">The x index of the data.</param>
        /// <param name="yIndex">The y index of the data.</param>
        /// <returns>A double value representing the plot data.</returns>
        public double GetZData(int xIndex, int yIndex)
        {
            return this.zData[xIndex,yIndex];
        }

        /// <summary>
        /// Gets the y-axis data corresponding to all currently buffered z points.
        /// </summary>
        /// <returns>
        /// is a <see cref="Double"/> array
        /// that contains the y-axis data.
        /// </returns>
        /// <remarks>
        /// Changes made to this array are not reflected
        /// in the intensity chart.
        /// </remarks>
        public double[] GetYData()
        {
            // The result has the counted length, and the caller gets a copy rather than the
            // internal array.
            double[] history = new double[historyCountY];
            Array.Copy(this.yData, 0, history, 0, history.Length);

            return history;
        }

        /// <summary>
        /// Provides the y data at a specific index.
        /// </summary>
        /// <param name="index">The index of the data.</param>
        /// <returns>A double value representing the plot data.</returns>
        public double GetYData(int index)
        {
            return this.yData[index];
        }

        /// <summary>
        /// Gets the x-axis data corresponding to all currently buffered z points.
        /// </summary>
        /// <returns>
        /// is a <see cref="Double"/> array
        /// that contains the x-axis data.
        /// </returns>
        /// <remarks>
        /// Changes made to this array are not reflected
        /// in the intensity chart.
        /// </remarks>
        public double[] GetXData()
        {
            double[] history = new double[historyCountX];
            Array.Copy(this.xData, 0, history, 0, history.Length);

            return history;
        }

        /// <summary>
        /// Provides the x data at a specific index.
        /// </summary>
        /// <param name="index">The index of the data.</param>
        /// <returns>The x value of the index.</returns>
        public double GetXData(int index)
        {
            // The index is not checked against the count. Positions beyond the count but within
            // capacity return stale or zero values.
            return this.xData[index];
        }

        /// <summary>
        /// Generates sample data for the plot.
        /// </summary>
        /// 
        /// <param name="xMin">
        /// The value of the X coordinate at the chart's lower left corner.
        /// </param>
        /// 
        /// <param name="yMin">
        /// The value of the Y coordinate at the chart's lower left corner.
        /// </param>
        /// 
        /// <param name="zMin">
        /// The value of the Z coordinate at the chart's lower left corner.
        /// </param>
        /// 
        /// <param name="xMax">
        /// The value of the X coordinate at the chart's upper right corner.
        /// </param>
        /// 
        /// <param name="yMax">
        /// The value of the Y coordinate at the chart's upper right corner.
        /// </param>
        /// 
        /// <param name="zMax">
        /// The value of the Z coordinate at the chart's upper right corner.
        /// </param>
        public void GenerateSampleData(double xMin, double yMin, double zMin, double xMax, double yMax, double zMax)
        {
            // The sample grid is always 50 by 50, regardless of the capacity. It replaces the
            // arrays outright, and the capacity fields are left unchanged.
            var xDiff = xMax-xMin;
            var yDiff = yMax-yMin;
            var xSteps = 50;
            var ySteps = 50;

            this.xData = new double[xSteps];
            this.yData = new double[ySteps];
            this.zData = new double[xSteps,ySteps];

            //don't allow divide by zero
            //but only allow 0 if it's the diff is 0
            if((xSteps > 1) || (xDiff == 0))
				this.xIncrement = (xDiff)/((double)(xSteps-1));
            if((ySteps > 1) || (yDiff == 0))
				this.yIncrement = (yDiff)/((double)(ySteps-1));

            var xVal = xMin;
            var yVal = yMin;
            var zVal = zMin;

            // Half of the z range is spread over each axis, so the value reaches zMax only at the
            // far corner. For example, with zMin 0 and zMax 98, each step is 1, and index (49,49)
            // gives 49 + 49 = 98.
            var incrementZY = (zMax - zMin)/((ySteps-1)*2);
            var incrementZX = (zMax - zMin)/((xSteps-1)*2);

            for(int xIndex = 0; xIndex < xSteps; xIndex++)
            {
                this.xData[xIndex] = xVal;
                xVal+=this.xIncrement;
            }

            for(int yIndex = 0; yIndex < ySteps; yIndex++)
            {
                this.yData[yIndex] = yVal;
                yVal+=this.yIncrement;                
            }

            for(int xIndex = 0; xIndex < xSteps; xIndex++)
            {
                for(int yIndex = 0; yIndex < ySteps; yIndex++)
                {
                    this.zData[xIndex,yIndex] = zVal + (xIndex*incrementZX) + (yIndex*incrementZY);
                }
            }

            this.SetHistoryCount(xSteps,ySteps);
            // Unlike CopyIntensityData, this does not recalculate the z minimum and maximum.
            this.OnPlotDataChanged(PlotDataChangeCause.Plot, xSteps * ySteps);
        }
        /// <summary>
        /// Creates an exact copy of this object.
        /// </summary>
        /// <returns>The object this method creates.</returns>
        public IntensityDataManager Clone()
        {
            // Event subscriptions are not copied, so the clone starts with no listeners.
            IntensityDataManager copy = CreateClone();

            //all the scalars
            copy.historyCapacityX = this.historyCapacityX;                        
            copy.historyCapacityY = this.historyCapacityY;                        
            copy.historyCountX = this.historyCountX;        
            copy.historyCountY = this.historyCountY;        
			copy.zDataMinimum = this.zDataMinimum;
            copy.zDataMaximum = this.zDataMaximum;
            copy.zExtremeMinimumXIndex = this.zExtremeMinimumXIndex;
            copy.zExtremeMaximumXIndex = this.zExtremeMaximumXIndex;
            copy.zExtremeMinimumYIndex = this.zExtremeMinimumYIndex;
            copy.zExtremeMaximumYIndex = this.zExtremeMaximumYIndex;
            copy.xIncrement = xIncrement;
            copy.yIncrement = yIncrement;

            //all the arrays
            copy.xData = (double[]) xData.Clone();
            copy.yData = (double[]) yData.Clone();
            copy.zData = (double[,]) zData.Clone();
                        
            return copy;
        }

        /// <summary>
        /// Creates an new object of this type. This method should be
        /// overridden be derived classes in case they want an instance
        /// of the derived class instead of the base class.
        /// </summary>
        /// <returns>The newly created instance.</returns>
        protected virtual IntensityDataManager CreateClone( )
        {
            // Derived types override this so that Clone returns their own type. The default
            // constructor's arrays are replaced straight away by the copied ones.
            return new IntensityDataManager();
        }
        
        #region ResizeData

        /// <summary>
        /// Resizes the x-axis data of the intensity plot.
        /// </summary>
        /// 
        /// <remarks>
        /// This method preserves as much data as possible in the
        /// new x-axis data array.
        /// </remarks>
        /// 
        /// <param name="newCapacity">
        /// The maximum number of elements that can be stored in the new x-axis
        /// data array.
        /// </param>
        private void PerformResizeX(int newCapacity)
        {
            // The new z grid keeps the current Y capacity, so only the X dimension changes.
            double[] newXData = new double[newCapacity];
            
            // Create a new array with room for our new capacity
            double[,] newZData = new double[newCapacity, this.HistoryCapacityY];

            bool shouldReportPlotChanged = false;

            // If our data is smaller than our new capacity
            if(historyCountX <= newCapacity)
            {
                Array.Copy(this.xData, newXData, this.historyCountX);
                // The stored block is copied element by element, so each value keeps its
                // position in the new grid.
                IntensityDataManager.CopyArray(this.zData, 0, 0, newZData, 0, 0, this.historyCountX, this.historyCountY);
                this.xData = newXData;
                this.zData = newZData;
            }
            else
            {
                //Remove as many items from the top as we can
                int amountToRemove = historyCountX - newCapacity;
                
                Array.Copy(this.xData, amountToRemove, newXData, 0, newCapacity);
                IntensityDataManager.CopyArray(this.zData, amountToRemove, 0, newZData, 0, 0, newCapacity, this.historyCountY);

                this.xData = newXData;
                this.zData = newZData;
				
                this.SetHistoryCount(newCapacity, this.historyCountY);   

                // The extremes must be shifted or recalculated because the oldest columns were
                // removed.
                this.ApplyDynamicCount(0, amountToRemove, 0, 0, true, false);
                shouldReportPlotChanged = true;
            }
            
            if(shouldReportPlotChanged == true)
                OnPlotDataChanged(PlotDataChangeCause.CapacityChanged, 0);
        }
        #endregion

        #region ResizeData
		/// <summary>
		/// Resizes the y-axis data of the intensity plot.
		/// </summary>
		/// 
		/// <remarks>
		/// This method preserves as much data as possible in the
		/// new y-axis data array.
		/// </remarks>
		/// 
		/// <param name="newCapacity">
		/// The maximum number of elements that can be stored in the new y-axis
		/// data array.
		/// </param>
		private void PerformResizeY(int newCapacity)
		{
			// The new z grid keeps the current X capacity, so only the Y dimension changes.
			double[] newYData = new double[newCapacity];
			            
            // Create a new array with room for our new capacity
            double[,] newZData = new double[this.HistoryCapacityX, newCapacity];

            bool shouldReportPlotChanged = false;

			// If our data is smaller than our new capacity
			if(historyCountY <= newCapacity)
			{
				Array.Copy(this.yData, newYData, this.historyCountY);
                IntensityDataManager.CopyArray(this.zData, 0, 0, newZData, 0, 0, this.historyCountX, this.historyCountY);
                
                this.yData = newYData;
				this.zData = newZData;
			}
			else
			{
				//Remove as many items from the top as we can
				int amountToRemove = historyCountY - newCapacity;
                
				Array.Copy(this.yData, amountToRemove, newYData, 0, newCapacity);
				IntensityDataManager.CopyArray(this.zData, 0, amountToRemove, newZData, 0, 0, 
                    this.HistoryCountX, newCapacity);

                this.yData = newYData;
				this.zData = newZData;

                this.SetHistoryCount(HistoryCountX, newCapacity);            

                this.ApplyDynamicCount(0, 0, 0, amountToRemove, false, true);

				shouldReportPlotChanged = true;
			}
            
             if(shouldReportPlotChanged == true)
                OnPlotDataChanged(PlotDataChangeCause.CapacityChanged, 0);
		}

        /// <summary>
        /// Copies data from one 2 dimensional array to another.
        /// </summary>
        /// 
        /// <param name="source">
        /// The source array of data.
        /// </param>
        /// 
        /// <param name="sourceStartX">
        /// The starting index of the source array in the X channel.
        /// </param>
        /// 
        /// <param name="sourceStartY">
        /// The starting index of the source array in the Y channel.
        /// </param>
        /// 
        /// <param name="destination">
        /// The destination array of the data.
        /// </param>
        /// 
        /// <param name="destinationStartX">
        /// The starting index of the destination array in the X channel.
        /// </param>
        /// 
        /// <param name="destinationStartY">
        /// The starting index of the destination array in the Y channel.
        /// </param>
        /// 
        /// <param name="numberOfElementsX">
        /// The number of elements to copy in the X channel.
        /// </param>
        /// 
        /// <param name="numberOfElementsY">
        /// The number of elements to copy in the Y channel.
        /// </param>
        private static void CopyArray(double[,] source, int sourceStartX, int sourceStartY, double[,] destination,
            int destinationStartX, int destinationStartY, int numberOfElementsX, int numberOfElementsY)
        {
            int currentSourceX = sourceStartX;
            int currentDestinationX = destinationStartX;
            
            // There is no bounds handling here. The caller must make sure that both ranges lie
            // within their arrays. Overlapping copies within one array work when the destination
            // starts at or before the source, as in the shift-down cases, because each element is
            // read before it is overwritten.
            for(int i = 0; i < numberOfElementsX; i++)
            {
                int currentSourceY = sourceStartY;
                int currentDestinationY = destinationStartY;

                for(int j = 0; j < numberOfElementsY; j++)
                {
                    destination[currentDestinationX,currentDestinationY] = source[currentSourceX,currentSourceY];

                    currentSourceY++;
                    currentDestinationY++;
                }

                currentDestinationX++;
                currentSourceX++;         
            }
        }
		#endregion

		#region ResizeData

		private void ResetHistoryCount()
		{
			this.SetHistoryCount(0,0);
		}

		private void SetHistoryCount(int xCount, int yCount)
		{
			historyCountX = xCount;
			historyCountY = yCount;
		}

        /// <summary>
        /// Calculates the series of x or y data values depending on the input.
        /// This uses the start/increment input or creates a series of values
        /// starting from the last values in the series.
        /// They are assumed to be equally space (i.e. same increment between each sample)
        /// </summary>
        /// <param name="xStart">The value to start with when appending the X data.</param>
        /// <param name="xIncrement">The difference to use between each of the x-axis data.</param>
        /// <param name="yStart">The value to start with when appending the Y data.</param>
        /// <param name="yIncrement">The difference to use between each of the y-axis data.</param>
        /// <param name="historyCountX">The number of elements to add.</param>
        /// <param name="historyCountY">The number of elements to add.</param>
        /// <param name="xAppend">Whether the x-axis data is appended.</param>
        /// <param name="yAppend">Whether the y-axis data is appended.</param>
        /// <param name="xValues">The array with our new XData.</param>
        /// <param name="yValues">The array with our new YData.</param>
        private void GetNewData(double xStart, double xIncrement, 
            double yStart, double yIncrement,
            int historyCountX, int historyCountY,
            bool xAppend, bool yAppend,
            out double[] xValues, out double[] yValues)
        {
            // When appending to existing data, the caller's start and increment for the appended
            // axis are ignored. The series continues from the last stored value plus the stored
            // increment. For example, with a last x of 9, an increment of 1 and 3 new columns, the
            // values are 10, 11 and 12.
            if(xAppend)
            {
                // Grab the X increment from the already plotted data
                double start;
                if(this.HistoryCount > 0)
                {
                    start = this.XData[this.historyCountX-1] + this.xIncrement;
                    xIncrement = this.xIncrement;
                    // The other axis is reused as stored. The clone has the full capacity length,
                    // not just the counted part.
                    yValues = (double[])this.YData.Clone();
                }
                else
                {
                    start = xStart;
                    // With nothing stored yet, the append behaves like a fresh series from the
                    // caller's start and increment.
                    yValues = GetNewData(yStart, yIncrement, historyCountY);
                }                    
                         
                xValues = GetNewData(start, xIncrement, historyCountX);
            }
            else if(yAppend)
            {
                // Grab the Y increment from the already plotted data
                double start;
                if(this.HistoryCount > 0)
                {
                    start = this.YData[this.historyCountY-1] + this.yIncrement;
                    yIncrement = this.yIncrement;
                    xValues = (double[])this.XData.Clone();
                }
                else
                {
                    start = yStart;
                    xValues = GetNewData(xStart, xIncrement, historyCountX);
                }
                yValues = GetNewData(start, yIncrement, historyCountY);
            }
            else
            {
                // Just calculate all values without appending
                xValues =  GetNewData(xStart, xIncrement, historyCountX);
                yValues =  GetNewData(yStart, yIncrement, historyCountY);
            }

            //reset the increment to the new increment for future usage
            this.xIncrement = xIncrement;
            this.yIncrement = yIncrement;
        }
        /// <summary>
        /// Calculates the series of x or y data values depending on the input.
        /// This uses the start/increment input or creates a series of values
        /// starting from the last values in the series.
        /// </summary>
        /// <param name="start">The value to start with when appending the X data.</param>
        /// <param name="increment">The difference to use between each of the x-axis data.</param>
        /// <param name="count">The number of elements to add.</param>
        /// <returns>The array with our values in it.</returns>
        private static double[] GetNewData(double start, double increment, int count)
        {
            double[] newData = new double[count];
            
			// A count of zero yields an empty array, and start is never written.
			if(count > 0)
			{
				newData[0] = start;

				for(int i = 1; i < count; i++)
					newData[i] = newData[i-1] + increment;
			}

            return newData;
        }
        
        /// <summary>
        /// Shifts the stored extreme indexes by the amount of discarded old data and
        /// checks the new data against the current min/max. If a stored extreme is
        /// discarded, it is reset and the data is checked from the beginning.
        /// </summary>
        /// <param name="xAppendIndex">The x index of the first new element.</param>
        /// <param name="zXCountToRemoveFromOld">The number of old x elements discarded.</param>
        /// <param name="yAppendIndex">The y index of the first new element.</param>
        /// <param name="zYCountToRemoveFromOld">The number of old y elements discarded.</param>
        /// <param name="xAppend">Whether x-axis data is appended.</param>
        /// <param name="yAppend">Whether y-axis data is appended.</param>
        private void ApplyDynamicCount(int xAppendIndex, int zXCountToRemoveFromOld,
            int yAppendIndex, int zYCountToRemoveFromOld, 
            bool xAppend, bool yAppend)
        {    
            // By default, scanning starts at the first new element. It drops to 0 only when a
            // discarded region held the current minimum or maximum.
            int xCountToCheck = xAppendIndex;
            int yCountToCheck = yAppendIndex;
            
            if(xAppend == true && yAppend == false)
            {
                // An extreme whose index lies inside the discarded old data no longer exists. It
                // is reset, and the whole remaining grid is rescanned. A reset index of -1 is
                // always below any positive removal count.
                if(this.zExtremeMinimumXIndex < zXCountToRemoveFromOld)
                {
                    xCountToCheck = 0;
                    // We are going to lose where our minimum was, it's time to start over
                    ResetZDataMinimum();
                }
                else
                {
                    // Surviving extremes move down by the number of discarded elements, matching
                    // the shift done to zData.
                    this.zExtremeMinimumXIndex-= zXCountToRemoveFromOld;
                }
                
                if(this.zExtremeMaximumXIndex < zXCountToRemoveFromOld)
                {
                    xCountToCheck = 0;
                    ResetZDataMaximum();
                }
                else
                {
                    this.zExtremeMaximumXIndex-= zXCountToRemoveFromOld;
                }
            }
            else if(yAppend == true && xAppend == false)
            {
                // See if we are going to wipe out our old minimums and maximums
                if(this.zExtremeMinimumYIndex < zYCountToRemoveFromOld)
                {
                    yCountToCheck = 0;
                    ResetZDataMinimum();
                }
                else
                {
                    this.zExtremeMinimumYIndex-= zYCountToRemoveFromOld;
                }

                if(this.zExtremeMaximumYIndex < zYCountToRemoveFromOld)
                {
                    yCountToCheck = 0;
                    ResetZDataMaximum();
                }
                else
                {
                    this.zExtremeMaximumYIndex-= zYCountToRemoveFromOld;
                }
            }

            // With both flags false, CalculateMinimumMaximumZData does nothing, so the stored
            // extremes stay as they are.
            this.CalculateMinimumMaximumZData(xCountToCheck, yCountToCheck, xAppend, yAppend);
        }


        /// <summary>
        /// This one will check all of the data and recalculate all of the internal states.
        /// Should be called when a complete reset of the data happens
        /// </summary>
        private void CalculateMinimumMaximumZData()
        {            
            this.CalculateMinimumMaximumZData(0, 0, true, true);
        }

        /// <summary>
        /// Checks the data starting at the given indexes against the current min/max.
        /// </summary>
        /// <param name="xIndexToCheck">The xIndex to check for extremes.</param>
        /// <param name="yIndexToCheck">The yIndex to check for extremes.</param>
        /// <param name="xAppend">Whether x-axis data is appended.</param>
        /// <param name="yAppend">Whether y-axis data is appended.</param>
        private void CalculateMinimumMaximumZData(int xIndexToCheck, int yIndexToCheck,
            bool xAppend, bool yAppend)
        {
            double value;
            
            // Only the flag pair decides which region is scanned. In the X-only case, columns from
            // xIndexToCheck up to the count are scanned across all stored rows.
            if(xAppend == true && yAppend == false)
            {
                for(int i = xIndexToCheck; i < this.HistoryCountX; i++)
                {
                    for(int j = 0; j < this.HistoryCountY; j++)
                    {
                        value = this.zData[i,j];
                        this.zDataMinimum = MathInternal.Min(value,this.zDataMinimum);
                        
                        // The index is updated whenever the value equals the current minimum, so
                        // among equal values the last one scanned is recorded.
                        if(this.zDataMinimum == value)
                        {
                            this.zExtremeMinimumXIndex = i;
                            this.zExtremeMinimumYIndex = j;
                        }

                        this.zDataMaximum = MathInternal.Max(value,this.zDataMaximum);
                        
                        if(this.zDataMaximum == value)
                        {
                            this.zExtremeMaximumXIndex = i;
                            this.zExtremeMaximumYIndex = j;
                        }
                    }
                }
            }
            else if(yAppend == true && xAppend == false)
            {
                for(int i = 0; i < this.HistoryCountX; i++)
                {
                    for(int j = yIndexToCheck; j < this.HistoryCountY; j++)
                    {
                        value = this.zData[i,j];
                        this.zDataMinimum = MathInternal.Min(value,this.zDataMinimum);
                        
                        if(this.zDataMinimum == value)
                        {
                            this.zExtremeMinimumXIndex = i;
                            this.zExtremeMinimumYIndex = j;
                        }

                        this.zDataMaximum = MathInternal.Max(value,this.zDataMaximum);
                        
                        if(this.zDataMaximum == value)
                        {
                            this.zExtremeMaximumXIndex = i;
                            this.zExtremeMaximumYIndex = j;
                        }
                    }
                }
            }
            else if(xAppend == true && yAppend == true)
            {
                // When both flags are set, the whole stored grid is scanned and the index
                // arguments are ignored.
                for(int i = 0; i < this.HistoryCountX; i++)
                {
                    for(int j = 0; j < this.HistoryCountY; j++)
                    {
                        value = this.zData[i,j];
                        this.zDataMinimum = MathInternal.Min(value,this.zDataMinimum);
                        
                        if(this.zDataMinimum == value)
                        {
                            this.zExtremeMinimumXIndex = i;
                            this.zExtremeMinimumYIndex = j;
                        }

                        this.zDataMaximum = MathInternal.Max(value,this.zDataMaximum);
                        
                        if(this.zDataMaximum == value)
                        {
                            this.zExtremeMaximumXIndex = i;
                            this.zExtremeMaximumYIndex = j;
                        }
                    }
                }
            }
        }

        #region Private Methods
        /// <summary>
        /// This method resets min/max arrays and variables
        /// </summary>
        private void ResetMinimumMaximum()
        {
            ResetZDataMinimum();
            ResetZDataMaximum();
        }

        /// <summary>
        /// This method resets the ZData minimum and its indexes
        /// </summary>
        private void ResetZDataMinimum()
        {            
            this.zDataMinimum = Double.NaN;
            this.zExtremeMinimumXIndex = IntensityDataManager.defaultExtremeMinimumIndex;
            this.zExtremeMinimumYIndex = IntensityDataManager.defaultExtremeMinimumIndex;
        }

        /// <summary>
        /// This method resets the ZData maximum and its indexes
        /// </summary>
        private void ResetZDataMaximum()
        {           
            this.zDataMaximum = Double.NaN;
            this.zExtremeMaximumXIndex = IntensityDataManager.defaultExtremeMaximumIndex;
            this.zExtremeMaximumYIndex = IntensityDataManager.defaultExtremeMaximumIndex;
        }
        #endregion

		#endregion

        /// <summary>
        /// For a non-append call, a report is raised unless the new data is empty and nothing was
        /// stored, because replacing data with nothing still changes a non-empty plot. An append
        /// reports only when it carries data.
        /// </summary>
        private bool ShouldReportPlotDataChanged(bool append, int totalLength)
        {
            bool shouldReportPlotChanged;

            if(!append)
            {
                if(totalLength == 0 && HistoryCount == 0)
                    shouldReportPlotChanged = false;
                else
                    shouldReportPlotChanged = true;
            }
            else
            {
                if(totalLength == 0)
                    shouldReportPlotChanged = false;
                else
                    shouldReportPlotChanged = true;
            }

            return shouldReportPlotChanged;
        }
        #endregion
	}
}
