/*
 * Wraps one Cursor model element for the graph designer and exposes its properties for binding.
 * Each getter reads the element through a static PropertyIdentifier. Each setter writes the
 * element inside its own model transaction and commits it right after the write. Change
 * notifications flow the other way: the constructor subscribes to the element's PropertyChanged
 * through the weak event manager, and ReceiveWeakEvent re-raises selected property names on this
 * view model, renaming some of them. CursorStyleCommand turns a style name into a pair of
 * crosshair lengths, which are written together in one transaction.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Expressions;
using NationalInstruments.Controls.Graphs;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    // The Design-time View-Model for the graph Cursor.
    public class CursorViewModel : XamlElementViewModel, IWeakEventListener
    {
        /// <summary>
        /// The collection and its owner are kept. _graphCusorsVM ends up null when the collection's
        /// owner is not a GraphCursorsViewModel. Verify rejects an element whose ReflectedType is
        /// not Cursor, so only cursor elements can be wrapped.
        /// </summary>
        public CursorViewModel(CursorViewModelCollection owner, XamlElement element)
            : base(element)
        {
            _owningCollection = owner;
            _graphCusorsVM = _owningCollection.Owner as GraphCursorsViewModel;
            Verifier.Verify(element, element.ReflectedType == typeof(Cursor), ExceptionGenerator.Argument, "element");

            // We listen directly because otherwise this class would listen to every PropertyChanged event in the
            // entire graph.
            PropertyChangedEventManager.RemoveListener(element, this, string.Empty);
            // An empty property name subscribes to changes of every property on this element.
            // Removing first means this listener is registered with the element at most once.
            PropertyChangedEventManager.AddListener(element, this, string.Empty);
        }
        private CursorViewModelCollection OwningCollection
        {
            get
            {
                return _owningCollection;
            }
        }
        protected override void RegisterForModelChanges()
        {
            base.RegisterForModelChanges();
        }
        /// <summary>
        /// The getter returns the stored object without a cast, so any value type stored as the
        /// label passes through unchanged.
        /// </summary>
        public object Label
        {
            get
            {
                return  Model.GetValueProperty(_labelPropIdentifier);
            }
            set
            {
                // Commit is reached only when SetValueProperty returns normally. If it throws, the
                // using block disposes the transaction without committing it.
                using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("editing cursor label", TransactionPurpose.Normal))
                {
                    Model.SetValueProperty(_labelPropIdentifier, value);
                    // This setter raises its own notification because "Label" is not among the
                    // names that ReceiveWeakEvent re-raises from the element.
                    RaisePropertyChanged("Label");
                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// The Target Size Of the Cursor
        /// </summary>
        public Size TargetSize
        {
            get
            {
                // This is an unboxing cast, so it throws if the stored value is null or is not a
                // Size. The brush getters use "as" instead and yield null in that case.
                return (Size)Model.GetValueProperty(_targetSizePropIdentifier);
            }
            set
            {
                // No notification is raised here. The view model's TargetSize change arrives later
                // through ReceiveWeakEvent, when the element reports the new value.
                using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("Begin transaction for changing cursor target size", TransactionPurpose.Normal))
                {
                    Model.SetValueProperty(_targetSizePropIdentifier, value);
                    transaction.Commit();
                }
            }
        }
        public Brush TargetBrush
        {
            get
            {
                return Model.GetValueProperty(_targetBrushPropIdentifier) as Brush;
            }
            set
            {
                using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("Begin transaction for changing cursor target brush color", TransactionPurpose.Normal))
                {
                    Model.SetValueProperty(_targetBrushPropIdentifier, value);
                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// A CrosshairBrush change on the element is not among the names ReceiveWeakEvent
        /// re-raises, so any update seen by bindings comes only from their own writes.
        /// </summary>
        public Brush CrosshairBrush
        {
            get
            {
                return Model.GetValueProperty(_crosshairBrushPropIdentifier) as Brush;
            }
            set
            {
                using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("Begin transaction for changing crosshair color", TransactionPurpose.Normal))
                {
                    Model.SetValueProperty(_crosshairBrushPropIdentifier, value);
                    transaction.Commit();
                }
            }
        }
        public double CrosshairThickness
        {
            get
            {
                // The stored value must be a boxed double; an int or a null makes this unboxing
                // throw.
                return (double)Model.GetValueProperty(_crosshairThicknessPropIdentifier);
            }
            set
            {
                using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("Begin transaction for changing crosshair thickness", TransactionPurpose.Normal))
                {
                    Model.SetValueProperty(_crosshairThicknessPropIdentifier, value);
                    transaction.Commit();
                }
            }
        }
        public double HorizontalCrosshairLength
        {
            get
            {
                return (double)Model.GetValueProperty(_horizontalCrosshairLengthPropIdentifier);
            }
            set
            {
                using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("Begin transaction for changing horizontal crosshair length", TransactionPurpose.Normal))
                {
                    Model.SetValueProperty(_horizontalCrosshairLengthPropIdentifier, value);
                    transaction.Commit();
                }
            }
        }
        public double VerticalCrosshairLength
        {
            get
            {
                // Reads back whatever length was last stored, including the 0.0, 10.0 or 5000.0
                // written by SetCursorStyle.
                return (double)Model.GetValueProperty(_verticalCrosshairLengthPropIdentifier);
            }
            set
            {
                using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("Begin transaction for changing vertical crosshair length", TransactionPurpose.Normal))
                {
                    Model.SetValueProperty(_verticalCrosshairLengthPropIdentifier, value);
                    transaction.Commit();
                }
            }
        }
        public DoubleCollection CrosshairDashArray
        {
            get
            {
                return Model.GetValueProperty(_crosshairDashArrayPropIdentifier) as DoubleCollection;
            }
            set
            {
                using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("Begin transaction for changing crosshair dash array", TransactionPurpose.Normal))
                {
                    Model.SetValueProperty(_crosshairDashArrayPropIdentifier, value);
                    transaction.Commit();
                }
            }
        }
        public bool SnapToData
        {
            get
            {
                // Unboxes to bool, so the element must hold a non-null boolean here.
                return (bool)Model.GetValueProperty(_snapToDataPropIdentifier);
            }
            set
            {
                using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("Begin transaction for changing cursor snap behavior", TransactionPurpose.Normal))
                {
                    Model.SetValueProperty(_snapToDataPropIdentifier, value);
                    transaction.Commit();
                }
            }
        }
        public PlotsToSearch AllowablePlots
        {
            get
            {
                // The stored value must be a boxed PlotsToSearch enum for this unboxing cast to
                // succeed.
                return (PlotsToSearch)Model.GetValueProperty(_allowablePlotsPropIdentifier);
            }
            set
            {
                using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("Begin transaction for changing cursor target plot", TransactionPurpose.Normal))
                {
                    Model.SetValueProperty(_allowablePlotsPropIdentifier, value);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Foreground brush for a cursor label.
        /// </summary>
        public Brush Foreground
        {
            get
            {
                // This is a direct cast: null passes through as null, but a non-Brush value throws
                // InvalidCastException. TargetBrush, by contrast, would return null for such a
                // value.
                return (Brush)Model.GetValueProperty(_foregroundPropIdentifier);
            }
            set
            {
                using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("Begin transaction for changing cursor label foreground", TransactionPurpose.Normal))
                {
                    Model.SetValueProperty(_foregroundPropIdentifier, value);
                    transaction.Commit();
                }
            }
        }
        public Brush Background
        {
            get
            {
                // Same direct-cast behaviour as Foreground: null stays null and any other
                // non-Brush type throws.
                return (Brush)Model.GetValueProperty(_backgroundPropIdentifier);
            }
            set
            {
                using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("Begin transaction for changing cursor label background", TransactionPurpose.Normal))
                {
                    Model.SetValueProperty(_backgroundPropIdentifier, value);
                    transaction.Commit();
                }
            }
        }

        #region Design Commands
        public System.Windows.Input.ICommand CursorStyleCommand
        {
            get
            {
                // The command is created on first access and then reused. CanExecute always
                // returns true. The parameter is cast to string, so a non-string parameter throws
                // InvalidCastException, while null reaches SetCursorStyle and matches no case.
                if (_cursorStyleCommand == null)
                    _cursorStyleCommand = new SimpleCommand(delegate { return true; }, delegate(object cursorStyle) { SetCursorStyle((string)cursorStyle); });
                return _cursorStyleCommand;
            }
        }

        /// <summary>
        /// Maps a style name to the two crosshair lengths: 0.0 hides a line, 10.0 gives a short one
        /// and 5000.0 a long one. For example, "LongVerticalShortHorizontal" sets
        /// HorizontalCrosshairLength to 10.0 and VerticalCrosshairLength to 5000.0. Matching is
        /// exact and case-sensitive. An unrecognized name leaves both lengths unchanged, but the
        /// transaction is still committed.
        /// </summary>
        private void SetCursorStyle(string style)
        {
            using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("Begin transaction for changing cursor mode", TransactionPurpose.Normal))
            {
                // As far as I can tell there isn't a survery way of distinguising between the different pre-defined visible states.
                switch (style)
                {
                    case "None":
                        {
                            // Both lengths are written inside the same transaction, so they are
                            // committed together by the single Commit at the end.
                            Model.SetValueProperty(_horizontalCrosshairLengthPropIdentifier, 0.0);
                            Model.SetValueProperty(_verticalCrosshairLengthPropIdentifier, 0.0);
                        }
                        break;

                    case "ShortVertical":
                        {
                            Model.SetValueProperty(_horizontalCrosshairLengthPropIdentifier, 0.0);
                            Model.SetValueProperty(_verticalCrosshairLengthPropIdentifier, 10.0);
                        }
                        break;

                    case "LongVertical":
                        {
                            Model.SetValueProperty(_horizontalCrosshairLengthPropIdentifier, 0.0);
                            Model.SetValueProperty(_verticalCrosshairLengthPropIdentifier, 5000.0);
                        }
                        break;

                    case "ShortHorizontal":
                        {
                            Model.SetValueProperty(_horizontalCrosshairLengthPropIdentifier, 10.0);
                            Model.SetValueProperty(_verticalCrosshairLengthPropIdentifier, 0.0);
                        }
                        break;

                    case "ShortVerticalShortHorizontal":
                        {
                            Model.SetValueProperty(_horizontalCrosshairLengthPropIdentifier, 10.0);
                            Model.SetValueProperty(_verticalCrosshairLengthPropIdentifier, 10.0);
                        }
                        break;

                    case "LongVerticalShortHorizontal":
                        {
                            Model.SetValueProperty(_horizontalCrosshairLengthPropIdentifier, 10.0);
                            Model.SetValueProperty(_verticalCrosshairLengthPropIdentifier, 5000.0);
                        }
                        break;

                    case "LongHorizontal":
                        {
                            Model.SetValueProperty(_horizontalCrosshairLengthPropIdentifier, 5000.0);
                            Model.SetValueProperty(_verticalCrosshairLengthPropIdentifier, 0.0);
                        }
                        break;

                    case "ShortVerticalLongHorizontal":
                        {
                            // 05000.0 is the same double value as 5000.0.
                            Model.SetValueProperty(_horizontalCrosshairLengthPropIdentifier, 05000.0);
                            Model.SetValueProperty(_verticalCrosshairLengthPropIdentifier, 10.0);
                        }
                        break;

                    case "LongVerticalLongHorizontal":
                        {
                            Model.SetValueProperty(_horizontalCrosshairLengthPropIdentifier, 5000.0);
                            Model.SetValueProperty(_verticalCrosshairLengthPropIdentifier, 5000.0);
                        }
                        break;
                }


                // Commit runs after the switch for every style string, whether or not any case
                // matched.
                transaction.Commit();
            }
        }
        #endregion
        /// <summary>
        /// These static identifiers are shared by all instances. Their strings must match the
        /// Cursor element's property names for the reads and writes to reach those properties.
        /// </summary>
        private static PropertyIdentifier _targetSizePropIdentifier = new PropertyIdentifier("TargetSize");
        private static PropertyIdentifier _snapToDataPropIdentifier = new PropertyIdentifier("SnapToData");
        private static PropertyIdentifier _allowablePlotsPropIdentifier = new PropertyIdentifier("AllowablePlots");
        private static PropertyIdentifier _horizontalCrosshairLengthPropIdentifier = new PropertyIdentifier("HorizontalCrosshairLength");
        private static PropertyIdentifier _verticalCrosshairLengthPropIdentifier = new PropertyIdentifier("VerticalCrosshairLength");
        private static PropertyIdentifier _targetBrushPropIdentifier = new PropertyIdentifier("TargetBrush");
        private static PropertyIdentifier _crosshairBrushPropIdentifier = new PropertyIdentifier("CrosshairBrush");
        private static PropertyIdentifier _foregroundPropIdentifier = new PropertyIdentifier("Foreground");
        private static PropertyIdentifier _backgroundPropIdentifier = new PropertyIdentifier("Background");
        private static PropertyIdentifier _crosshairThicknessPropIdentifier = new PropertyIdentifier("CrosshairThickness");
        private static PropertyIdentifier _crosshairDashArrayPropIdentifier = new PropertyIdentifier("CrosshairDashArray");

        private static PropertyIdentifier _labelPropIdentifier = new PropertyIdentifier("Label");

        private static PropertyIdentifier _geometryPropIdentifier = new PropertyIdentifier("Geometry");
        private GraphCursorsViewModel _graphCusorsVM;
        private CursorViewModelCollection _owningCollection;

        private SimpleCommand _cursorStyleCommand;

        /// <summary>
        /// PropertyChangedEventManager calls this for changes on the element subscribed in the
        /// constructor. A chain of exact, case-sensitive name checks decides which notification, if
        /// any, this view model raises.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            bool handled = false;
            if (managerType == typeof(PropertyChangedEventManager))
            {
                // The direct cast relies on this manager delivering PropertyChangedEventArgs.
                PropertyChangedEventArgs args = (PropertyChangedEventArgs)e;
                if (args.PropertyName == "TargetBrush")
                {
                    RaisePropertyChanged("TargetBrush");
                }
                else if (args.PropertyName == "HorizontalCrosshairLength")
                {
                    RaisePropertyChanged("HorizontalCrosshairLength");
                }
                else if (args.PropertyName == "VerticalCrosshairLength")
                {
                    RaisePropertyChanged("VerticalCrosshairLength");
                }
                else if (args.PropertyName == "SnapToData")
                {
                    RaisePropertyChanged("SnapToData");
                }
                else if (args.PropertyName == "TargetSize")
                {
                    RaisePropertyChanged("TargetSize");
                }
                else if (args.PropertyName == "LineStroke")
                {
                    RaisePropertyChanged("LineStroke");
                }
                else if (args.PropertyName == "StrokeDashArray")
                {
                    // The element's StrokeDashArray is re-raised under the name "LineStyle" and
                    // StrokeThickness under "LineWidth". Bindings must therefore listen for the
                    // new names, not the element's.
                    RaisePropertyChanged("LineStyle");
                }
                else if (args.PropertyName == "StrokeThickness")
                {
                    RaisePropertyChanged("LineWidth");
                }
                else if (args.PropertyName == "Mode")
                {
                    RaisePropertyChanged("Mode");
                }
                else if (args.PropertyName == "Name")
                {
                    RaisePropertyChanged("Name");
                }
                // Any event from PropertyChangedEventManager counts as handled, including names
                // that match no branch. Events from other manager types return false.
                handled = true;
            }

            return handled;
        }
    }
}
