using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;
using System.Globalization;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// One recorded data set: display settings, unit, source and the list of points with X as time
    /// and Y as value. Most setters enlist the change with the transaction framework so it can be
    /// undone.
    /// </summary>
    public class DatalogDataSet : NationalInstruments.SourceModel.Modeling.Content
    {
        /// <summary>
        /// Fixed prefix of every ID built by CreateCurveFitID.
        /// </summary>
        public const string CurveFitGUID = "0b7f2326-70c5-4ac2-81a1-c761205d6568";
        public const string HardwareIconPathPropertyName = "HardwareIconPath";
        public const string UnitsPropertyName = "Units";
        public const string SelectedUnitPropertyName = "SelectedUnit";
        public const string IDPropertyName = "ID";
        public const string NamePropertyName = "Name";
        public const string PortPropertyName = "Port";
        public const string SensorPropertyName = "Sensor";
        public const string SensorModePropertyName = "SensorMode";
        public const string BaseColorPropertyName = "BaseColor";
        public const string ColorPropertyName = "Color";
        public const string IsColorManuallyConfiguredPropertyName = "IsColorManuallyConfigured";
        public const string PlotVisibilityPropertyName = "PlotVisibility";
        public const string IsSelectedPropertyName = "IsSelected";
        public const string UnitPropertyName = "Unit";
        public const string StartTimePropertyName = "StartTime";
        public const string SourcePropertyName = "Source";
        public const string VerticalAxisIDPropertyName = "VerticalAxisID";
        public const string FormulaPropertyName = "Formula";
        public const string DataPointsPropertyName = "DataPoints";        
        public const string ConstantValuePropertyName = "ConstantValue";
        public const string CurveFitPropertyName = "CurveFit";
        public const string PlotPointShapePropertyName = "PlotPointShape";
        public const string PencilPredictionIndexPropertyName = "PencilPredictionIndex";
        public const string OscilloscopeIndexPropertyName = "OscilloscopeIndex";
        public const string AddDataPointPropertyName = "AddDataPoint";
        public const string ReplaceDataPointsPropertyName = "ReplaceDataPoints";
        
        string _hardwareIconPath;
        List<string> _units;
        string _selectedUnit;
        string _name;
        string _baseColor;
        string _color;
        bool _isColorManuallyConfigured;
        bool _plotVisibility;
        bool _isSelected;
        string _unit;
        double _duration;
        double _rate;
        string _verticalAxisID;
        string _formula;        
        DatalogCurveFit _curveFit;
        DatalogPointShape _plotPointShape;
        int _pencilPredictionIndex;
        int _oscilloscopeIndex;

        public string HardwareIconPath
        {
            get { return _hardwareIconPath; }
            set
            {
                if (_hardwareIconPath != value)
                {
                    _hardwareIconPath = value;
                    OnPropertyChanged(HardwareIconPathPropertyName);
                }
            }
        }

        public List<string> Units
        {
            get { return _units; }
            set
            {
                // Compared by reference, so changing items inside the same list raises no change
                // notification.
                if (!object.ReferenceEquals(_units, value))
                {
                    _units = value;
                    OnPropertyChanged(UnitsPropertyName);
                }
            }
        }

        public string SelectedUnit
        {
            get { return _selectedUnit; }
            set
            {
                if (value != _selectedUnit)
                {
                    string oldSelectedUnit = _selectedUnit;
                    _selectedUnit = value;
                    // The field is set before enlisting; the undo and redo callback only writes
                    // the field back and does not call the setter again.
                    TransactionRecruiter.EnlistPropertyItem(this, SelectedUnitPropertyName, oldSelectedUnit, _selectedUnit,
                                                           (item, reason) =>
                                                           {
                                                               _selectedUnit = item;
                                                           });
                }
            }
        }
        
        /// <summary>
        /// ID used to identify dataset during serialization. Every dataset is given a unique identifier when it is
        /// created. That id is never changed. This id is not the same as the name. The user can change the name freely;
        /// something calls ID, which users can't see, needs to be internally consistent to ensure that things aren't completely messed 
        /// if the user changes the name of a dataset.
        /// </summary>
        public string ID { get; set; }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (value != _name)
                {
                    string oldName = _name;
                    _name = value;
                    TransactionRecruiter.EnlistPropertyItem(this, NamePropertyName, oldName, _name,
                                                           (item, reason) =>
                                                           {
                                                               _name = item;
                                                           });
                }
                else
                {
                    // Setting the same name again still raises a change notification, unlike the
                    // other setters.
                    OnPropertyChanged(NamePropertyName);
                }
            }
        }

        public string Port { get; set; }

        public string Sensor  { get; set; }

        public byte SensorMode { get; set; }

        public string BaseColor
        {
            get
            {
                return _baseColor;
            }
            set
            {
                if (value != _baseColor)
                {
                    // BaseColor itself is not enlisted for undo, but Color is, so undo restores
                    // Color while BaseColor keeps its new value.
                    _baseColor = value;
                    //Only raise the notifiers here since the Color property is taken care of within the Transaction framework
                    OnPropertyChanged(BaseColorPropertyName);
                    Color = value;
                }
            }
        }

        public string Color
        {
            get { return _color; }
            set
            {
                if (value != _color)
                {
                    string oldColor = _color;
                    _color = value;
                    TransactionRecruiter.EnlistPropertyItem(this, ColorPropertyName, oldColor, _color,
                                           (item, reason) =>
                                           {
                                               _color = item;
                                           });
                }
            }
        }

        public bool IsColorManuallyConfigured
        {
            get { return _isColorManuallyConfigured; }
            set
            {
                if (value != _isColorManuallyConfigured)
                {
                    bool oldIsColorManuallyConfigured = _isColorManuallyConfigured;
                    _isColorManuallyConfigured = value;
                    TransactionRecruiter.EnlistPropertyItem(this, IsColorManuallyConfiguredPropertyName, oldIsColorManuallyConfigured, _isColorManuallyConfigured,
                                           (item, reason) =>
                                           {
                                               _isColorManuallyConfigured = item;
                                           });
                }
            }
        }       

        public bool PlotVisibility
        {
            get { return _plotVisibility; }
            set
            {
                if (value != _plotVisibility)
                {
                    bool oldPlotVisibility = _plotVisibility;
                    _plotVisibility = value;
                    TransactionRecruiter.EnlistPropertyItem(this, PlotVisibilityPropertyName, oldPlotVisibility, _plotVisibility,
                                           (item, reason) =>
                                           {
                                               _plotVisibility = item;
                                           });
                }
            }
        }

        /// <summary>
        /// Not transacted, and the notification is raised even when the value does not change.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                OnPropertyChanged(IsSelectedPropertyName);
            }
        }

        public string Unit
        {
            get { return _unit; }
            set
            {
                if (value != _unit)
                {
                    string oldUnit = _unit;
                    _unit = value;
                    TransactionRecruiter.EnlistPropertyItem(this, UnitPropertyName, oldUnit, _unit,
                                           (item, reason) =>
                                           {
                                               _unit = item;
                                           });
                }
            }
        }

        public string StartTime { get; set; }

        public double Duration
        {
            get { return _duration; }
            set
            {
                _duration = value;
                // Changing Duration throws away all recorded points and sizes the new list from
                // Rate and Duration.
                DataPoints = new List<Point>(Capacity);
            }
        }

        public double Rate
        {
            get { return _rate; }
            set
            {
                _rate = value;
                // Changing Rate also discards the points;
                // Mutation_SetRateWithoutCreatingNewDataPoints sets the rate and keeps them.
                DataPoints = new List<Point>(Capacity);
            }
        }

        public int Capacity
        {
            // One point per sample plus the one at time zero, truncated; for example Rate 10 and
            // Duration 2.5 give 26.
            get { return (int)(Rate * Duration + 1); }
        }

        public DataSetSource Source { get; set; }

        public string VerticalAxisID
        {
            get
            {
                return _verticalAxisID;
            }
            set
            {
                if (value != _verticalAxisID)
                {
                    string oldVerticalAxisID = _verticalAxisID ;
                    _verticalAxisID = value;
                    TransactionRecruiter.EnlistPropertyItem(this, VerticalAxisIDPropertyName, oldVerticalAxisID, _verticalAxisID,
                                           (item, reason) =>
                                           {
                                               _verticalAxisID = item;
                                           });
                }
            }
        }

        public string Formula
        {
            get { return _formula; }
            set
            {
                if (value != _formula)
                {
                    string oldFormula = _formula;
                    _formula = value;
                    TransactionRecruiter.EnlistPropertyItem(this, FormulaPropertyName, oldFormula, _formula,
                                           (item, reason) =>
                                           {
                                               _formula = item;
                                           });
                }
            }
        }

        /// <summary>
        /// Replaced as a new list by Rate, Duration and ReplaceAllPoints, so a caller holding the
        /// old reference sees stale data.
        /// </summary>
        public List<Point> DataPoints { get; private set; }
        public double ConstantValue { get; set; }

        public DatalogCurveFit CurveFit
        {
            get { return _curveFit; }
            set
            {
                if (value != _curveFit)
                {
                    _curveFit = value;
                    OnPropertyChanged(CurveFitPropertyName);
                }
            }
        }

        public DatalogPointShape PlotPointShape
        {
            get { return _plotPointShape; }
            set
            {
                if (value != _plotPointShape)
                {
                    DatalogPointShape oldPlotPointShape = _plotPointShape;
                    _plotPointShape = value;
                    TransactionRecruiter.EnlistPropertyItem(this, PlotPointShapePropertyName, oldPlotPointShape, _plotPointShape,
                                           (item, reason) =>
                                           {
                                               _plotPointShape = item;
                                           });
                }
            }
        }

        public int PencilPredictionIndex
        {
            get
            {
                return _pencilPredictionIndex;
            }
            set
            {
                if (value != _pencilPredictionIndex)
                {
                    int oldPrediction = _pencilPredictionIndex;
                    _pencilPredictionIndex = value;
                    TransactionRecruiter.EnlistPropertyItem(this, PencilPredictionIndexPropertyName, oldPrediction, _pencilPredictionIndex,
                                           (item, reason) =>
                                           {
                                               _pencilPredictionIndex = item;
                                           });
                }
            }
        }

        public int OscilloscopeIndex
        {
            get { return _oscilloscopeIndex; }
            set
            {
                // Not transacted and raises no notification.
                if (value != _oscilloscopeIndex)
                {
                    _oscilloscopeIndex = value;
                }
            }
        }

        public string ToolTipDisplayName { get; set; }

        /// <summary>
        /// Returns the minimum Y value in the collection of data points for this dataset.
        /// </summary>
        public double MinDataPoint
        {
            get
            {
                // Returns 0 for an empty set; GetMinValue returns NaN in that case and also skips
                // NaN as a starting value.
                double minDataPoint = 0;
                if (DataPoints.Count > 0)
                {
                    minDataPoint = DataPoints[0].Y;
                }
                foreach (Point point in DataPoints)
                {
                    if (point.Y < minDataPoint)
                    {
                        minDataPoint = point.Y;
                    }
                }

                return minDataPoint;
            }
        }

        /// <summary>
        /// Returns the maximum Y value in the collection of data points for this dataset.
        /// </summary>
        public double MaxDataPoint
        {
            get
            {
                double maxDataPoint = 0;
                if (DataPoints.Count > 0)
                {
                    maxDataPoint = DataPoints[0].Y;
                }
                foreach (Point point in DataPoints)
                {
                    if (point.Y > maxDataPoint)
                    {
                        maxDataPoint = point.Y;
                    }
                }

                return maxDataPoint;
            }
        }

        public bool SupportsUnitConversion
        {
            get
            {
                // Throws if Units has been set to null.
                return Units.Count > 1;
            }
        }

        public int PlotColorFadeStep { get; set; }

        public DatalogDataSet()
        {
            // A new ID on each construction; it is kept separate from Name so references survive
            // renames.
            ID = System.Guid.NewGuid().ToString();
            PlotColorFadeStep = 0;
            _isColorManuallyConfigured = false;
            this.PlotVisibility = true;
            this.IsSelected = false;
            this.StartTime = string.Format(CultureInfo.InvariantCulture, "{0:h:mm:ss tt M/d/yyyy}", DateTime.Now);
            this.HardwareIconPath = string.Empty;
            this.Units = new List<string>();
            this.SelectedUnit = string.Empty;
            this.Name = string.Empty;
            this.Port = string.Empty;
            this.Sensor = string.Empty;
            this.SensorMode = 0;
            // BaseColor also sets Color, so the next line finds Color unchanged and does nothing.
            this.BaseColor = "#FF000000";
            this.Color = "#FF000000";
            this.PlotPointShape = DatalogPointShape.NoStyle;
            this.Unit = string.Empty;
            // Rate resets DataPoints here; the assignment at the end of the constructor replaces
            // that list again.
            this.Rate = 0;
            this.Source = DataSetSource.NotConfigured;
            this.VerticalAxisID = string.Empty;
            this.Formula = string.Empty;
            this.PencilPredictionIndex = -1;
            this.ConstantValue = 0;
            this.DataPoints = new List<Point>();
        }

        public DatalogDataSet(DatalogDataSet dataset, bool copyDataPoints)
        {
            // Start off by generating a new ID -- this is never copied.
			ID = Guid.NewGuid().ToString();

            this.PlotVisibility = true;
            this.IsSelected = false;
            this.StartTime = string.Format(CultureInfo.InvariantCulture, "{0:h:mm:ss tt M/d/yyyy}", DateTime.Now);
            this.HardwareIconPath = dataset.HardwareIconPath;
            // The Units list is shared with the source data set, not copied.
            this.Units = dataset.Units;
            this.SelectedUnit = dataset.SelectedUnit;
            this.Name = dataset.Name;
            this.Port = dataset.Port;
            this.Sensor = dataset.Sensor;
            this.SensorMode = dataset.SensorMode;
            this.BaseColor = dataset.BaseColor;
            this.Color = dataset.Color;
            this.PlotPointShape = dataset.PlotPointShape;
            // Copied after BaseColor and Color, whose setters do not touch this flag.
            this.IsColorManuallyConfigured = dataset.IsColorManuallyConfigured;
            this.Unit = dataset.Unit;
            this.Rate = dataset.Rate;
            this.Source = dataset.Source;
            this.VerticalAxisID = dataset.VerticalAxisID;
            this.Formula = dataset.Formula;
            this.PencilPredictionIndex = dataset.PencilPredictionIndex;
            this.ConstantValue = dataset.ConstantValue;
            this.ToolTipDisplayName = dataset.ToolTipDisplayName;
            // The points are copied only on request; without them the new list is empty but has
            // the same capacity.
            this.DataPoints = new List<Point>(dataset.DataPoints.Capacity);
            if (copyDataPoints)
            {
                this.DataPoints.AddRange(dataset.DataPoints);
            }
        }

        /// <summary>
        /// Add the specified data point to the back of this dataset and fire the required
        /// OnPropertyChanged() event.
        /// </summary>
        /// <param name="point">Data value pair. The 'x' value is the current time and the
        /// 'y' value is the data point value.</param>
        public void AddDataPoint(Point point)
        {
            // Add data point
            this.DataPoints.Add(point);

            // New point was added to the dataset which caused the chart to update
            OnPropertyChanged(AddDataPointPropertyName);
        }
        
        /// <summary>
        /// Replace the point at the specified index in the data set with the new point.
        /// </summary>
        /// <param name="index">The index of the point to replace.</param>
        /// <param name="newPoint">The new point value to replace the existing point with.</param>
        public void ReplaceSinglePoint(int index, Point newPoint)
        {
            if (index >= 0 && index < this.DataPoints.Count)
            {
                // Only a change in Y counts; a point with a new X and the same Y is not stored.
                if (newPoint.Y != DataPoints[index].Y)
                {
                    // Enlisted before the write so the undo entry holds the old point.
                    EnlistReplacePoints(index, new List<Point> {DataPoints[index]}, new List<Point> { newPoint });
                    this.DataPoints[index] = newPoint;
                }
            }            
        }

        /// <summary>
        /// Replaces the entire contents of DataPoints with newPoints.
        /// </summary>
        /// <param name="newPoints">List of points to replace the data set with. This can be null</param>
        public void ReplaceAllPoints(List<Point> newPoints)
        {
            if (newPoints != null)
            {
                // The old points are snapshotted into a new list, because the live list is
                // replaced or cleared later.
                EnlistReplaceAllPoints(0, new List<Point>(DataPoints), newPoints);

                this.DataPoints = new List<Point>(newPoints.Capacity);
                this.DataPoints.AddRange(newPoints);
            }
            else
            {
                // Clearing a null replacement is not enlisted, so it cannot be undone.
                this.DataPoints.Clear();
                OnPropertyChanged(ReplaceDataPointsPropertyName);
            }
        }

        private void EnlistReplacePoints(int index, List<Point> oldPoints, List<Point> newPoints)
        {
            UndoRedoPointsPolicy undoPolicy = new UndoRedoPointsPolicy(index, oldPoints);
            UndoRedoPointsPolicy redoPolicy = new UndoRedoPointsPolicy(index, newPoints);
            TransactionRecruiter.EnlistPropertyItem<ReplacePointsPolicy>(this, ReplaceDataPointsPropertyName, undoPolicy, redoPolicy,
                                                   (item, reason) =>
                                                   {
                                                       // Undo and redo both replay the stored points
                                                       // through the policy instead of assigning a field.
                                                       item.Apply(this);
                                                   });
        }

        private void EnlistReplaceAllPoints(int index, List<Point> oldPoints, List<Point> newPoints)
        {
            UndoRedoAllPointsPolicy undoPolicy = new UndoRedoAllPointsPolicy(index, oldPoints);
            UndoRedoAllPointsPolicy redoPolicy = new UndoRedoAllPointsPolicy(index, newPoints);
            TransactionRecruiter.EnlistPropertyItem<ReplacePointsPolicy>(this, ReplaceDataPointsPropertyName, undoPolicy, redoPolicy,
                                                   (item, reason) =>
                                                   {
                                                       item.Apply(this);
                                                   });
        }

        /// <summary>
        /// Sets the sample rate without creating a new point list.
        /// </summary>
        /// <param name="rate">The new sample rate</param>
        public void Mutation_SetRateWithoutCreatingNewDataPoints(double rate) {
            // Writes the field directly, so DataPoints and the recorded points are left as they
            // are.
            this._rate = rate;
        }

        /// <summary>
        /// Get the Y value of the data point that occured at the given time stamp.
        /// </summary>
        /// <param name="x">Value of data point at the x coordinate</param>
        /// <returns>The data point at the given timestamp</returns>
        public double GetDataPointYValueFromXValue(double x)
        {
            if (this.DataPoints.Count > 0)
            {
                int pointIndex = GetDataPointIndexFromXValue(x);
                // BinarySearch returns a negative complement when there is no exact X match, so
                // only an exact timestamp gives a value.
                if (pointIndex >= 0 && pointIndex < this.DataPoints.Count)
                {
                    return this.DataPoints[pointIndex].Y;
                }
            }
            return double.NaN;
        }

        /// <summary>
        /// Gets the index of the data point whose X value matches the given value by binary search.
        /// Returns a negative number when no data point matches.
        /// </summary>        
        public int GetDataPointIndexFromXValue(double x)
        {
            int pointIndex = -1;
            if (this.DataPoints.Count > 0)
            {
                // Needs DataPoints sorted by X in ascending order; only X is compared, so Y 0 in
                // the probe point has no effect.
                pointIndex = this.DataPoints.BinarySearch(new Point(x, 0), new CompareXComparer());
            }

            return pointIndex;
        }

        /// <summary>
        /// Returns the Y value of the indexed element in the data set.
        /// </summary>
        public double GetDataPointYValueFromIndex(int index)
        {
            // Return the constant value when the dataset source is constant.
            if (Source == DataSetSource.Constant)
            {
                // A constant source ignores the index and any stored points.
                return ConstantValue;
            }

            // Return the y value from the data point otherwise.
            if (index < this.DataPoints.Count)
            {
                return this.DataPoints[index].Y;
            }

            return double.NaN;
        }

        /// <summary>
        /// Calculates the minimum recorded value for this <see cref="DatalogDataSet"/>.
        /// </summary>
        /// <returns>The minimum recorded data point value.</returns>
        public double GetMinValue()
        {
            double minimumValue = double.NaN;
            if (DataPoints.Count > 0)
            {
                minimumValue = DataPoints[0].Y;
                foreach (Point point in DataPoints)
                {
                    // Skips a leading NaN: if the first Y is NaN, the first value that is not NaN
                    // replaces it, because comparisons with NaN are always false.
                    if (point.Y < minimumValue || (double.IsNaN(minimumValue) && !double.IsNaN(point.Y)))
                    {
                        minimumValue = point.Y;
                    }
                }
            }
            return minimumValue;
        }

        /// <summary>
        /// Calculates the maximum recorded value for this <see cref="DatalogDataSet"/>.
        /// </summary>
        /// <returns>The maximum recorded data point value.</returns>
        public double GetMaxValue()
        {
            double maximumValue = double.NaN;
            if (DataPoints.Count > 0)
            {
                maximumValue = DataPoints[0].Y;
                foreach (Point point in DataPoints)
                {
                    // Same NaN handling as GetMinValue; NaN is returned only when the set is empty
                    // or every Y is NaN.
                    if (point.Y > maximumValue || (double.IsNaN(maximumValue) && !double.IsNaN(point.Y)))
                    {
                        maximumValue = point.Y;
                    }
                }
            }
            return maximumValue;
        }

        /// <summary>
        /// Fade the color of this instance's plot 1 step closer to the background. The plot is not faded when its color
        /// was manually configured, when it is a curve fit, or when it has already been faded 3 steps.
        /// </summary>
        public void FadePlotColor()
        {
            if (Source != DataSetSource.CurveFit && !_isColorManuallyConfigured && PlotColorFadeStep < 3)
            {
                // The step counter goes up even when the color write below is not enlisted, and it
                // is never reset here.
                PlotColorFadeStep++;
                // A transaction is begun only when the manager allows one; otherwise the variable
                // is null and the color change joins whatever transaction is already open.
                using (IActiveTransaction transaction = (TransactionManager != null && TransactionManager.ShouldBeginTransaction() == global::NationalInstruments.SourceModel.Modeling.BeginTransactionState.BeginTransactionAllowed) ? TransactionManager.BeginTransaction("Fade plot color", TransactionPurpose.UserInitiated) : null)
                {
                    Color = DatalogPlotColor.GetColorFromIndex(DatalogPlotColor.GetIndexFromColor(this.Color) + 1);
                    // CheckNullCommit is called on the transaction reference even when it is null.
                    transaction.CheckNullCommit();
                }
            }
        }

        /// <summary>
        /// Generate a unique ID for the curve fit data set based on the source data set's id and graph
        /// child id.
        /// </summary>
        /// <returns>A unique ID.</returns>
        public static string CreateCurveFitID (string sourceDatasetID, string graphChildID)
        {
            // A null graph child ID becomes empty, so the ID still has three parts, for example
            // "<guid>:abc:" with two colons.
            if(object.ReferenceEquals(graphChildID, null))
            {
                graphChildID = String.Empty;
            }
            string curveFitID = DatalogDataSet.CurveFitGUID + ":" + sourceDatasetID + ":" + graphChildID;
            return curveFitID;
        }
    }

    /// <summary>
    /// Stored by the transaction framework as the undo or redo value for point edits; Apply writes
    /// Points into the data set.
    /// </summary>
    public abstract class ReplacePointsPolicy
    {
        /// <summary>
        /// The index of where the operations for inserting a vector of points will start relative to the dataset.
        /// </summary>
        public int Index { get; set; } 

        /// <summary>
        /// A list of points used to replace or insert from at the Index of the destination data set.
        /// </summary>
        public List<Point> Points { get; set; }

        protected ReplacePointsPolicy()
        {
        }

        public abstract void Apply(DatalogDataSet dataset);
    }

    /// <summary>
    /// A helper Policy for Index-based Undo and Redo.
    /// </summary>
    public class UndoRedoPointsPolicy : ReplacePointsPolicy
    {
        public UndoRedoPointsPolicy(int index, List<Point> points) {
            Index = index;
            Points = points;            
        }
        
        public override void Apply(DatalogDataSet dataset)
        {
            if (Points != null)
            {
                // An empty point list clears the whole data set, whatever Index is.
                if (Points.Count == 0)
                {
                    dataset.DataPoints.Clear();
                }
                else
                {
                    // Removes as many points as will be replaced, limited to what the data set
                    // holds after Index, then inserts. For example, with 5 points, Index 1 and 2
                    // new points, indices 1 and 2 are replaced.
                    if (Points.Count - Index <= dataset.DataPoints.Count)
                    {
                        dataset.DataPoints.RemoveRange(Index, Points.Count);
                    }
                    else
                    {
                        dataset.DataPoints.RemoveRange(Index, (dataset.DataPoints.Count - Index));
                    }
                    dataset.DataPoints.InsertRange(Index, Points);
                }
            }
        }
    }

    /// <summary>
    /// A helper Policy for Undo and Redo that will allow for a complete vector replacement of points in the destination
    /// DataSet.
    /// </summary>
    public class UndoRedoAllPointsPolicy : ReplacePointsPolicy
    {
        public UndoRedoAllPointsPolicy(int index, List<Point> points)
        {
            Index = index;
            Points = points;
        }
        
        /// <summary>
        /// Index is ignored here; the whole list is replaced. A null Points list leaves the data
        /// set unchanged.
        /// </summary>
        public override void Apply(DatalogDataSet dataset)
        {
            if (Points != null)
            {
                dataset.DataPoints.Clear();
                if (Points.Count > 0)
                {
                    dataset.DataPoints.AddRange(Points);
                }
            }
        }
    }
    
    /// <summary>
    /// Orders points by X only, for the binary search in GetDataPointIndexFromXValue.
    /// </summary>
    public class CompareXComparer : IComparer<Point>
    {
        public int Compare(Point first, Point second)
        {
            return first.X.CompareTo(second.X);
        }
    }
}
