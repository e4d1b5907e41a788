/*
 * Holds the shared state of a datalog graph child window: its type, a generated ID, new-ness
 * flags, title, collapsed state, and relative position and size. The title, collapse, position and
 * size setters return early on an unchanged value and otherwise enlist old and new values with
 * TransactionRecruiter. The two positioning methods differ: SetWindowLeftTop goes through those
 * enlisting setters, while InitializeModel writes the backing fields directly and so enlists
 * nothing.
 */
using System;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    public class DatalogGraphChild : Content
    {
        #region Properties

        /// <summary>
        /// Set to None by this constructor; DatalogAnnotation replaces it with Annotation.
        /// </summary>
        public DatalogGraphChildType GraphChildType { get; set; }

        /// <summary>
        /// Filled with a fresh GUID string in the constructor, so each instance gets its own ID
        /// unless it is reassigned.
        /// </summary>
        public string ID { get; set; }

        public bool IsNew { get; set; }

        /// <summary>
        /// Starts true and is cleared by both SetWindowLeftTop and InitializeModel.
        /// </summary>
        public bool IsNewWindowPosition { get; set; }

        public const string IsWindowCollapsedPropertyName = "IsWindowCollapsed";
        private bool _isWindowCollapsed;
        public bool IsWindowCollapsed
        {
            get { return _isWindowCollapsed; }
            set
            {
                if (value == _isWindowCollapsed) return;
                var oldValue = _isWindowCollapsed;
                _isWindowCollapsed = value;
                // Passes old and new values plus a lambda that writes the field directly, without
                // repeating this setter's check or enlistment.
                TransactionRecruiter.EnlistPropertyItem(this, IsWindowCollapsedPropertyName, oldValue, _isWindowCollapsed, (v, _) => _isWindowCollapsed = v); 
            }
        }

        public const string TitlePropertyName = "Title";
        private string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                if (value == _title) return;
                var oldValue = _title;
                _title = value;
                TransactionRecruiter.EnlistPropertyItem(this, TitlePropertyName, oldValue, _title, (v, _) => _title = v); 
            }
        }

        public const string WindowTopRelativePropertyName = "WindowTopRelative";
        private double _windowTop;
        public double WindowTopRelative
        {
            get { return _windowTop; }
            set
            {
                // Exact double comparison; NaN never equals itself, so assigning NaN always
                // enlists a change.
                if (value == _windowTop) return;
                var oldValue = _windowTop;
                _windowTop = value;
                TransactionRecruiter.EnlistPropertyItem(this, WindowTopRelativePropertyName, oldValue, _windowTop, (v, _) => _windowTop = v); 
            }
        }

        public const string WindowLeftRelativePropertyName = "WindowLeftRelative";
        private double _windowLeft;
        public double WindowLeftRelative
        {
            get { return _windowLeft; }
            set
            {
                if (value == _windowLeft) return;
                var oldValue = _windowLeft;
                _windowLeft = value;
                TransactionRecruiter.EnlistPropertyItem(this, WindowLeftRelativePropertyName, oldValue, _windowLeft, (v, _) => _windowLeft = v); 
            }
        }

        public const string WindowWidthPropertyName = "WindowWidth";
        private double _windowWidth;
        public double WindowWidth
        {
            get { return _windowWidth; }
            set
            {
                if (value == _windowWidth) return;
                var oldValue = _windowWidth;
                _windowWidth = value;
                TransactionRecruiter.EnlistPropertyItem(this, WindowWidthPropertyName, oldValue, _windowWidth, (v, _) => _windowWidth = v); 
            }
        }

        public const string WindowHeightPropertyName = "WindowHeight";
        private double _windowHeight;
        public double WindowHeight
        {
            get { return _windowHeight; }
            set
            {
                if (value == _windowHeight) return;
                var oldValue = _windowHeight;
                _windowHeight = value;
                TransactionRecruiter.EnlistPropertyItem(this, WindowHeightPropertyName, oldValue, _windowHeight, (v, _) => _windowHeight = v); 
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Writes the fields directly, so construction enlists nothing; width and height stay 0
        /// until set.
        /// </summary>
        public DatalogGraphChild(double windowTop, double windowLeft)
        {
            GraphChildType = DatalogGraphChildType.None;
            ID = Guid.NewGuid().ToString();
            IsNew = true;
            IsNewWindowPosition = true;
            _windowTop = windowTop;
            _windowLeft = windowLeft;
            _isWindowCollapsed = false;
        }
        #endregion

        public void SetWindowLeftTop(double left, double top)
        {
            // A NaN in either coordinate leaves the position and the flag untouched. Otherwise
            // left and top are enlisted as two separate property items, left first.
            if (Double.IsNaN(left) || Double.IsNaN(top)) return;
            WindowLeftRelative = left;
            WindowTopRelative = top;
            IsNewWindowPosition = false;
        }

        public void InitializeModel(double left, double top, double width, double height)
        {
            // Only left and top are checked for NaN; width and height are stored as given. Direct
            // field writes skip both the equality checks and the enlistment.
            if (Double.IsNaN(left) || Double.IsNaN(top)) return;
            _windowLeft = left;
            _windowTop = top;
            _windowWidth = width;
            _windowHeight = height;
            IsNewWindowPosition = false;
        }
    }
}
