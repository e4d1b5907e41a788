/*
 * Backs ribbon controls that edit the mechanical action, arrow direction and content texts of one
 * or more selected button-like XAML elements at once. The constructor wraps each editable property
 * of the selection in a PropertyIdentifierDataModel and registers each element's default DataItem,
 * whose IsLatched flag is the latch half of the mechanical action. Reads are lazy: change
 * notifications only mark cached values dirty and raise PropertyChanged for all derived
 * properties, and getters recompute on demand. Writes open a transaction on the first source
 * element and set _inUpdate so echoed change events are not re-broadcast, then mark dirty and
 * raise every property once.
 */
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.SourceModel.Shell;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Data model that supports setting NationalInstruments.Controls.NIButton and NationalInstruments.Controls.LED based items
    /// </summary>
    public class ButtonDataModel : INotifyPropertyChanged, IWeakEventListener
    {
        /// <summary>
        /// Cached combined action of the whole selection; null means the sources disagree or the
        /// settings match no known action, so no ribbon option shows as selected.
        /// </summary>
        private Nullable<ButtonMechanicalAction> _mechanicalAction;
        /// <summary>
        /// Maps each source element to its default DataItem; elements without one are absent, which
        /// disables the latch actions in IsLatchModeAndBound and keeps ComputeLatched from ever
        /// returning true.
        /// </summary>
        private readonly Dictionary<XamlElement, DataItem> _dataItems = new Dictionary<XamlElement, DataItem>();
        private readonly PropertyIdentifierDataModel _isMomentaryDataModel;
        private readonly PropertyIdentifierDataModel _clickModeDataModel;
        private readonly PropertyIdentifierDataModel _directionDataModel;
        private readonly PropertyIdentifierDataModel _contentDataModel;
        private readonly PropertyIdentifierDataModel _trueContentDataModel;
        private readonly PropertyIdentifierDataModel _falseContentDataModel;
        /// <summary>
        /// Starts true so the first getter call computes the mechanical action instead of returning
        /// the default null.
        /// </summary>
        private bool _valuesDirty = true;
        private XamlElement[] _sources;
        /// <summary>
        /// Set while this class writes to the source models, so the change events those writes echo
        /// back only mark values dirty instead of raising every property per echo.
        /// </summary>
        private bool _inUpdate;
        private static readonly PropertyIdentifier _isMomentaryIdentifier = new PropertyIdentifier("IsMomentary");
        private static readonly PropertyIdentifier _clickModeIdentifier = new PropertyIdentifier("ClickMode");
        private static readonly PropertyIdentifier _directionIdentifier = new PropertyIdentifier("Direction");
        private static readonly PropertyIdentifier _contentIdentifier = new PropertyIdentifier("Content");
        private static readonly PropertyIdentifier _trueContentIdentifier = new PropertyIdentifier("TrueContent");
        private static readonly PropertyIdentifier _falseContentIdentifier = new PropertyIdentifier("FalseContent");
        private SimpleCommand _setMechanicalAction;
        private Visibility _directionVisibility;
        private Nullable<ArrowDirection> _buttonArrowDirection;
        private Visibility _buttonContentVisibility;
        private object _buttonContent;
        private Visibility _buttonTrueContentVisibility;
        private object _buttonTrueContent;
        private Visibility _buttonFalseContentVisibility;
        private object _buttonFalseContent;

        /// <summary>
        /// Create a ButtonDataModel from a collection of elements. This collection is assumed to have already been qualified.
        /// </summary>
        public ButtonDataModel(IEnumerable<XamlElement> elements)
        {
            // Materialised once because _sources.Length is compared with the latched count and
            // _sources.First() supplies the transaction manager for every write.
            _sources = elements.ToArray();

            if (_sources.Where(x => typeof(NIButton).IsAssignableFrom(x.ReflectedType)).Count() != _sources.Count())
            {
                _mechanicalAction = null;
            }
            
            // IsMomentary and ClickMode are wrapped for the whole selection;
            // EnsureMechanicalActionUpdated reads their IsMixed flag to detect disagreeing
            // elements.
            _isMomentaryDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(elements, _isMomentaryIdentifier, OnSourcePropertyChanged, false);
            _clickModeDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(elements, _clickModeIdentifier, OnSourcePropertyChanged, false);
            // Only elements whose reflected type is exactly ArrowButton take part, so a selection
            // without one leaves this model to whatever AttemptToCreate yields for an empty set,
            // and the direction accessors check it for null.
            _directionDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(elements.Where(x => x.ReflectedType == typeof(ArrowButton)), _directionIdentifier, OnSourcePropertyChanged, false);

            // Content is edited only on NIButton-derived elements that are not RoundLED-derived
            // and that expose a Content property; the same query drives ButtonContentVisibility
            // below and is re-evaluated by Count().
            var items = elements.Where(x => typeof(NIButton).IsAssignableFrom(x.ReflectedType) && !(typeof(RoundLED).IsAssignableFrom(x.ReflectedType)) && x.Properties.Where(p => p.PropertyName == "Content").FirstOrDefault() != null);
            _contentDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(items, _contentIdentifier, OnSourcePropertyChanged, false);

            // True and false content apply to RoundLED-derived elements only, while the visibility
            // test below also accepts SquareLED, RoundSwitch and SliderSwitch by exact type.
            _trueContentDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(elements.Where(x => typeof(RoundLED).IsAssignableFrom(x.ReflectedType)), _trueContentIdentifier, OnSourcePropertyChanged, false);
            _falseContentDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(elements.Where(x => typeof(RoundLED).IsAssignableFrom(x.ReflectedType)), _falseContentIdentifier, OnSourcePropertyChanged, false);

            // A Bindings change on an element arrives in ReceiveWeakEvent, which re-registers that
            // element's DataItem; weak listeners keep the elements from holding this model alive.
            elements.ForEach(element => PropertyChangedEventManager.AddListener(element, this, "Bindings"));
            elements.ForEach(element => RegisterElementDataItem(element));

            // this is put in to hide the second ribbon group before we need to populate anything
            if (elements.Any(e => e.ReflectedType == typeof(ArrowButton)))
            {
                DirectionVisibility = Visibility.Visible;
            }
            else
            {
                DirectionVisibility = Visibility.Collapsed;
            }

            // Shows the content group when at least one element passed the Content filter above,
            // for example one NIButton with a Content property among three selected LEDs.
            if (items.Count() > 0)
            {
                ButtonContentVisibility = Visibility.Visible;
            }
            else
            {
                ButtonContentVisibility = Visibility.Collapsed;
            }

            // Exact type matches, so a type derived from one of these four does not make the true
            // and false content groups visible.
            if (elements.Any(e => e.ReflectedType == typeof(RoundLED) 
                || e.ReflectedType == typeof(SquareLED)
                || e.ReflectedType == typeof(RoundSwitch)
                || e.ReflectedType == typeof(SliderSwitch)))
            {
                ButtonTrueContentVisibility = Visibility.Visible;
                ButtonFalseContentVisibility = Visibility.Visible;
            }
            else
            {
                ButtonTrueContentVisibility = Visibility.Collapsed;
                ButtonFalseContentVisibility = Visibility.Collapsed;
            }
        }

        private void RegisterElementDataItem(XamlElement element)
        {
            // Unregistering first removes the old item's IsLatched listener and keeps
            // Dictionary.Add from throwing on an element that is registered twice, such as after a
            // Bindings change.
            UnregisterElementDataItem(element);
            DataItem di = NationalInstruments.LabVIEW.VI.SourceModel.DataItemHelpers.GetDefaultPropertyDataItem(element);
            if (di != null)
            {
                _dataItems.Add(element, di);
                if (di != null)
                {
                    // IsLatched changes reach ReceiveWeakEvent, which marks the cached action
                    // dirty so the latch state is read again.
                    PropertyChangedEventManager.AddListener(di, this, "IsLatched");
                }
            }
        }

        private void UnregisterElementDataItem(XamlElement element)
        {
            DataItem di;
            if (_dataItems.TryGetValue(element, out di))
            {
                PropertyChangedEventManager.RemoveListener(di, this, "IsLatched");
                _dataItems.Remove(element);
            }
        }

        /// <summary>
        /// Callback given to every PropertyIdentifierDataModel; it only invalidates the cache, and
        /// the actual recomputation happens in the next getter.
        /// </summary>
        private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _valuesDirty = true;

            // During this class's own writes the setter raises all properties once after the
            // transaction, so the echoed events are not forwarded here.
            if (!_inUpdate)
            {
                RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Action to set values
        /// </summary>
        public Nullable<ButtonMechanicalAction> MechanicalAction
        {
            get
            {
                EnsureMechanicalActionUpdated();

                return _mechanicalAction;
            }
            set
            {
                // Compares against the getter, not the field, so a stale cache is refreshed before
                // deciding whether anything changed.
                if (value != this.MechanicalAction)
                {
                    _inUpdate = true;

                    try
                    {
                        // One transaction on the first source covers the click mode and momentary
                        // writes for all elements; First() needs at least one source element.
                        using (var transaction = _sources.First().TransactionManager.BeginTransaction("update mechanical action"))
                        {
                            SetMechanicalActionCore(value.Value);
                            transaction.Commit();
                        }
                    }
                    catch (ArgumentException)
                    {
                        // XPathItemProveder on the PropertyDataModel can freak out if we're trying to read something while in a transaction
                        // we just ignore the exception, a prop change will have been raised, and the value will revert to what it was.
                    }

                    finally
                    {
                        _inUpdate = false;
                    }

                    // Marked dirty after the write, or after a swallowed ArgumentException, so the
                    // next read reflects what the sources actually hold.
                    _valuesDirty = true;
                    RaiseAllPropertiesChanged();
                }
            }
        }

        /// <summary>
        /// Each action is a combination of three settings: latch flag on the DataItems, ClickMode,
        /// and IsMomentary. For example LatchWhenReleased sets latched true, ClickMode.Release and
        /// IsMomentary false; any other enum value changes nothing.
        /// </summary>
        private void SetMechanicalActionCore(ButtonMechanicalAction action)
        {
            switch (action)
            {
                case ButtonMechanicalAction.SwitchWhenPressed:
                    SetLatchMode(false);
                    _clickModeDataModel.Value = ClickMode.Press;
                    _isMomentaryDataModel.Value = false;
                    break;
                case ButtonMechanicalAction.SwitchWhenReleased:
                    SetLatchMode(false);
                    _clickModeDataModel.Value = ClickMode.Release;
                    _isMomentaryDataModel.Value = false;
                    break;
                // Switch until released is the only action that sets IsMomentary true;
                // EnsureMechanicalActionUpdated checks it first and ignores ClickMode then.
                case ButtonMechanicalAction.SwitchUntilReleased:
                    SetLatchMode(false);
                    _clickModeDataModel.Value = ClickMode.Release;
                    _isMomentaryDataModel.Value = true;
                    break;
                case ButtonMechanicalAction.LatchWhenPressed:
                    SetLatchMode(true);
                    _clickModeDataModel.Value = ClickMode.Press;
                    _isMomentaryDataModel.Value = false;
                    break;
                case ButtonMechanicalAction.LatchWhenReleased:
                    SetLatchMode(true);
                    _clickModeDataModel.Value = ClickMode.Release;
                    _isMomentaryDataModel.Value = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Each DataItem gets its own transaction from its own TransactionManager, so the latch
        /// flag is written for every registered element, not only the first source.
        /// </summary>
        private void SetLatchMode(bool isLatched)
        {
            foreach (DataItem di in _dataItems.Values)
            {
                using (var transaction = di.TransactionManager.BeginTransaction("setting latched"))
                {
                    di.IsLatched = isLatched;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Three-state result over the selection: with three sources, three latched items give
        /// true, none gives false, and two give null, which makes the action mixed.
        /// </summary>
        private Nullable<bool> ComputeLatched()
        {
            // Counts only registered data items, so if any source lacks one the count can never
            // equal _sources.Length and the result is false or null.
            var x = _dataItems.Values.Count(di => di.IsLatched);
            if (x == 0)
            {
                return false;
            }
            else if (x == _sources.Length)
            {
                return true;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Turns the three settings back into one action, only when something has changed since the
        /// last computation.
        /// </summary>
        private void EnsureMechanicalActionUpdated()
        {
            if (_valuesDirty)
            {
                Nullable<ButtonMechanicalAction> action;
                var latched = ComputeLatched();
                // Any disagreement among sources, in IsMomentary, ClickMode or the latch flag,
                // yields a null action rather than a guess.
                if (!_isMomentaryDataModel.IsMixed && !_clickModeDataModel.IsMixed && latched.HasValue)
                {

                    // The casts rely on IsMixed being false, meaning every source holds the same
                    // value.
                    bool isMomentary = (bool)_isMomentaryDataModel.Value;
                    bool isLatched = latched.Value;

                    // Momentary wins regardless of ClickMode or latch, so IsMomentary true with
                    // ClickMode.Press still reads as SwitchUntilReleased.
                    if (isMomentary)
                    {
                        action = ButtonMechanicalAction.SwitchUntilReleased;
                    }
                    else if ((ClickMode)_clickModeDataModel.Value == ClickMode.Press)
                    {
                        if (isLatched)
                        {
                            action = ButtonMechanicalAction.LatchWhenPressed;
                        }
                        else
                        {
                            action = ButtonMechanicalAction.SwitchWhenPressed;
                        }
                    }
                    else if ((ClickMode)_clickModeDataModel.Value == ClickMode.Release)
                    {
                        if (isLatched)
                        {
                            action = ButtonMechanicalAction.LatchWhenReleased;
                        }
                        else
                        {
                            action = ButtonMechanicalAction.SwitchWhenReleased;
                        }
                    }
                    else
                    {
                        action = null;
                    }
                }
                else
                {
                    action = null;
                }

                // Only the field is updated here; notification is left to the callers that already
                // raise every property.
                if (_mechanicalAction != action)
                {
                    _mechanicalAction = action;
                }

                _valuesDirty = false;
            }
        }

        /// <summary>
        /// Raises every value derived from the sources, while the visibility properties are fixed
        /// in the constructor and raised only by their own setters.
        /// </summary>
        private void RaiseAllPropertiesChanged()
        {
            RaisePropertyChanged("IsSwitchWhenReleased");
            RaisePropertyChanged("IsSwitchWhenPressed");
            RaisePropertyChanged("IsSwitchUntilReleased");
            RaisePropertyChanged("IsLatchWhenReleased");
            RaisePropertyChanged("IsLatchWhenPressed");
            RaisePropertyChanged("MechanicalAction");
            RaisePropertyChanged("ButtonArrowDirection");
            RaisePropertyChanged("ButtonContent");
            RaisePropertyChanged("ButtonTrueContent");
            RaisePropertyChanged("ButtonFalseContent");
        }

        /// <summary>
        /// Gets IsSwitchWhenPressed
        /// </summary>
        public bool IsSwitchWhenPressed
        {
            get
            {
                EnsureMechanicalActionUpdated();
                return this.MechanicalAction == ButtonMechanicalAction.SwitchWhenPressed;
            }
        }

        /// <summary>
        /// Gets IsSwitchWhenReleased
        /// </summary>
        public bool IsSwitchWhenReleased
        {
            get
            {
                EnsureMechanicalActionUpdated();
                return this.MechanicalAction == ButtonMechanicalAction.SwitchWhenReleased;
            }
        }

        /// <summary>
        /// Gets IsSwitchUntilReleased
        /// </summary>
        public bool IsSwitchUntilReleased
        {
            get
            {
                EnsureMechanicalActionUpdated();
                return this.MechanicalAction == ButtonMechanicalAction.SwitchUntilReleased;
            }
        }

        /// <summary>
        /// Gets IsLatchWhenPressed
        /// </summary>
        public bool IsLatchWhenPressed
        {
            get
            {
                EnsureMechanicalActionUpdated();
                return this.MechanicalAction == ButtonMechanicalAction.LatchWhenPressed;
            }
        }

        /// <summary>
        /// Gets IsLatchWhenReleased
        /// </summary>
        public bool IsLatchWhenReleased
        {
            get
            {
                EnsureMechanicalActionUpdated();
                return this.MechanicalAction == ButtonMechanicalAction.LatchWhenReleased;
            }
        }

        /// <summary>
        /// Used as CanExecute for SetMechanicalAction: switch actions are always allowed, while
        /// latch actions need a registered DataItem for every source element, since the latch flag
        /// lives there.
        /// </summary>
        private bool IsLatchModeAndBound(ButtonMechanicalAction action)
        {
            bool canSetAction = true;
            switch (action)
            {
                case ButtonMechanicalAction.LatchWhenPressed:
                case ButtonMechanicalAction.LatchWhenReleased:
                    // An empty dictionary disables latching even when _sources is empty too, where
                    // the loop below would find nothing missing.
                    if (_dataItems.Keys.Count == 0)
                    {
                        canSetAction = false;
                    }
                    // One source without a data item is enough to disable the latch buttons for
                    // the whole selection.
                    foreach (XamlElement element in _sources)
                    {
                        if (!_dataItems.ContainsKey(element))
                        {
                            canSetAction = false;
                            break;
                        }
                    }
                    break;
                case ButtonMechanicalAction.SwitchWhenPressed:
                case ButtonMechanicalAction.SwitchWhenReleased:
                case ButtonMechanicalAction.SwitchUntilReleased:
                    break;
            }
            return canSetAction;
        }

        /// <summary>
        /// Command to set the mechanical value
        /// </summary>
        public ICommand SetMechanicalAction
        {
            get
            {
                if (_setMechanicalAction == null)
                {
                    // Created on first access and reused; the command parameter must be a
                    // ButtonMechanicalAction, since both delegates cast it directly.
                    _setMechanicalAction = new SimpleCommand(
                        parameter => { return IsLatchModeAndBound((ButtonMechanicalAction)parameter); },
                        parameter => { this.MechanicalAction = (ButtonMechanicalAction)parameter; });
                }
                return _setMechanicalAction;
            }
        }

        /// <summary>
        /// ReceiveWeakEvent method for IWeakEventListener
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Handles the Bindings events from elements and the IsLatched events from data items;
            // both mark the cache dirty.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                PropertyChangedEventArgs a = (PropertyChangedEventArgs)e;
                // Only a Bindings change can replace an element's default DataItem; IsLatched
                // events come from the DataItem itself and need no re-registration.
                if (a.PropertyName == "Bindings")
                {
                    RegisterElementDataItem((XamlElement)sender);
                }
                _valuesDirty = true;

                if (!_inUpdate)
                {
                    RaiseAllPropertiesChanged();
                }
                // Returning true tells the weak event manager this listener handled the event;
                // events from other managers return false.
                return true;
            }
            return false;
        }

        /// <summary>
        /// DirectionVisibility for the first ribbon group
        /// </summary>
        public Visibility DirectionVisibility
        {
            get { return _directionVisibility; }
            set
            {
                _directionVisibility = value;
                RaisePropertyChanged("DirectionVisibility");
            }
        }

        private void EnsureDirectionUpdated()
        {
            if (_directionDataModel != null)
            {
                // Read on every get, so the direction is always current with the source; the cast
                // assumes the model value is an ArrowDirection or null.
                _buttonArrowDirection = (ArrowDirection?)_directionDataModel.Value;
            }
        }

        /// <summary>
        /// Gets and sets the ArrowDirection for the ArrowButton
        /// </summary>
        public Nullable<ArrowDirection> ButtonArrowDirection
        {
            get
            {
                EnsureDirectionUpdated();
                return _buttonArrowDirection;
            }
            set
            {
                // With no direction model the value is silently ignored and the cached field keeps
                // its old value.
                if ((value != _buttonArrowDirection) && (_directionDataModel != null))
                {
                    _buttonArrowDirection = value;
                    // The cached field is set before the write so a getter called during the
                    // transaction already returns the new value.
                    _inUpdate = true;
                    try
                    {
                        using (var transaction = _sources.First().TransactionManager.BeginTransaction("update direction"))
                        {
                            _directionDataModel.Value = value;
                            transaction.Commit();
                        }
                    }
                    finally
                    {
                        _inUpdate = false;
                    }
                    _valuesDirty = true;
                    RaiseAllPropertiesChanged();
                }
            }
        }

        /// <summary>
        /// ButtonContentVisibility for second ribbon group
        /// </summary>
        public Visibility ButtonContentVisibility
        {
            get { return _buttonContentVisibility; }
            set
            {
                _buttonContentVisibility = value;
                RaisePropertyChanged("ButtonContentVisibility");
            }
        }

        /// <summary>
        /// Reads Content on every get; non-string content, and null, which is not a string, is
        /// shown as the literal text {object} so the ribbon text box always has something to
        /// display.
        /// </summary>
        private void EnsureButtonContentUpdated()
        {
            if (_contentDataModel != null)
            {
                if (_contentDataModel.Value is string)
                {
                    _buttonContent = _contentDataModel.Value;
                }
                else
                {
                    // For example, a button whose Content is a nested panel shows {object} instead
                    // of the panel's type name.
                    _buttonContent = "{object}";
                }
            }
        }

        /// <summary>
        /// Gets and sets the Content for NIButton-derived controls
        /// </summary>
        public object ButtonContent
        {
            get
            {
                EnsureButtonContentUpdated();
                return  _buttonContent;
            }
            set
            {
                // object != compares references, so an equal string from a different instance
                // still counts as a change and triggers a write to every selected element.
                if ((value != _buttonContent) && (_contentDataModel != null))
                {
                    _buttonContent = value;
                    _inUpdate = true;
                    try
                    {
                        using (var transaction = _sources.First().TransactionManager.BeginTransaction("update Content"))
                        {
                            _contentDataModel.Value = value;
                            transaction.Commit();
                        }
                    }
                    finally
                    {
                        _inUpdate = false;
                    }
                    _valuesDirty = true;
                    RaiseAllPropertiesChanged();
                }
            }
        }
    
        /// <summary>
        /// ButtonTrueContentVisibility for third ribbon group
        /// </summary>
       public Visibility ButtonTrueContentVisibility
        {
            get { return _buttonTrueContentVisibility; }
            set 
            {
                _buttonTrueContentVisibility = value;
                RaisePropertyChanged("ButtonTrueContentVisibility"); 
            }
        }
        
        private void EnsureButtonTrueContentUpdated()
        {
            if (_trueContentDataModel != null)
            {
                _buttonTrueContent = _trueContentDataModel.Value;
            }
        }
        
        /// <summary>
        /// Gets and sets the TrueContent for LED-derived controls
        /// </summary>
        public object ButtonTrueContent
        {
            get
            {
                EnsureButtonTrueContentUpdated();
                return _buttonTrueContent;
            }
            set
            {
                // Same flow as ButtonContent: cache the value, write it in one transaction on the
                // first source, then mark dirty and raise every property once.
                if ((value != _buttonTrueContent) && (_trueContentDataModel != null))
                {
                    _buttonTrueContent = value;
                    _inUpdate = true;
                    try
                    {
                        using (var transaction = _sources.First().TransactionManager.BeginTransaction("update true Content"))
                        {
                            _trueContentDataModel.Value = value;
                            transaction.Commit();
                        }
                    }
                    finally
                    {
                        _inUpdate = false;
                    }
                    _valuesDirty = true;
                    RaiseAllPropertiesChanged();
                }
            }
        }
        
        /// <summary>
        /// ButtonFalseContentVisibility for fourth ribbon group
        /// </summary>
        public Visibility ButtonFalseContentVisibility
        {
            get { return _buttonFalseContentVisibility; }
            set 
            {
                _buttonFalseContentVisibility = value;
                RaisePropertyChanged("ButtonFalseContentVisibility"); 
            }
        }
        
        private void EnsureButtonFalseContentUpdated()
        {
            if (_falseContentDataModel != null)
            {
                 _buttonFalseContent = _falseContentDataModel.Value;
            }
        }
        
        /// <summary>
        /// Gets and sets the FalseContent for LED-derived controls
        /// </summary>
        public object ButtonFalseContent
        {
            get
            {
                EnsureButtonFalseContentUpdated();
                return _buttonFalseContent;
            }
            set
            {
                // Same flow as ButtonTrueContent, for the FalseContent property of
                // RoundLED-derived elements.
                if ((value != _buttonFalseContent) && (_falseContentDataModel != null))
                {
                    _buttonFalseContent = value;
                    _inUpdate = true;
                    try
                    {
                        using (var transaction = _sources.First().TransactionManager.BeginTransaction("update false Content"))
                        {
                            _falseContentDataModel.Value = value;
                            transaction.Commit();
                        }
                    }
                    finally
                    {
                        _inUpdate = false;
                    }
                    _valuesDirty = true;
                    RaiseAllPropertiesChanged();
                }
            }
        }

        /// <summary>
        /// PropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string property)
        {
            // Copying the delegate to a local keeps an unsubscribe between the null check and the
            // call from leaving a null handler to invoke.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(property));
            }
        }
        
    }
}
