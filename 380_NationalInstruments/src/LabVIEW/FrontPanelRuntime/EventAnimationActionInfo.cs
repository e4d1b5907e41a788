/*
 * Holds one event action's target: which control on a canvas to animate, which of its animations,
 * and what operation to perform, with change notification for binding. Setting TopLevelCanvas
 * fills ControlList through the IPanelEventHelpers and picks a default control; setting
 * ControlName or IndentedControlName maps between the indented display entry and the plain control
 * name and refills AnimationList for that control. PanelEventHelpers has to be set before
 * TopLevelCanvas for the lists to be filled, and the canvas before a control name for the name to
 * be matched against the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace NationalInstruments.LabVIEW.FrontPanelRuntime
{
    public class EventAnimationActionInfo : INotifyPropertyChanged, IEquatable<EventAnimationActionInfo>
    {
        private Canvas _topLevelCanvas;
        private List<string> _controlList;
        private string _indentedControlName;
        private string _controlName;
        private List<string> _animationList;
        private string _animationName;
        private AnimationOperation _animOp;

        public EventAnimationActionInfo()
        {
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "orig", Justification = "TODO")]
        public EventAnimationActionInfo(EventAnimationActionInfo orig)
        {
            // Order matters: helpers first so the canvas setter can fill ControlList, and the
            // canvas before ControlName so the name is matched and AnimationList filled; the
            // canvas setter may pick a default control, which the copied ControlName then replaces
            // unless it is null.
            PanelEventHelpers = orig.PanelEventHelpers;
            TopLevelCanvas = orig.TopLevelCanvas;
            AnimationName = orig.AnimationName;
            AnimOp = orig.AnimOp;
            ControlName = orig.ControlName;
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propname));
            }
        }

        public IPanelEventHelpers PanelEventHelpers { get; set; }

        public Canvas TopLevelCanvas
        {
            get { return _topLevelCanvas; }
            set
            {
                // Setting the same canvas again does nothing; setting null only clears the field,
                // keeps the old lists and raises no notification for this property.
                if (value != _topLevelCanvas)
                {
                    _topLevelCanvas = value;
                    if (_topLevelCanvas != null)
                    {
                        if (PanelEventHelpers != null) {
                            ControlList = PanelEventHelpers.PopulateControlList(TopLevelCanvas);
                        }
                        // Cleared so the IndentedControlName assignment below always counts as a
                        // change and redoes the lookup against the new list.
                        _indentedControlName = null;
                        // With no name chosen, a one-entry list yields its only entry and a longer
                        // list yields the second entry, index 1.
                        if (string.IsNullOrEmpty(ControlName) && ControlList != null && ControlList.Count > 0)
                        {
                            if (ControlList.Count == 1) {
                                ControlName = ControlList[0];
                            } else {
                                ControlName = ControlList[1];
                            }
                        }
                        IndentedControlName = ControlName;
                    }
                   
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public List<string> AnimationList 
        {
            get { return _animationList; }
            set
            {
                _animationList = value;
                NotifyPropertyChanged("AnimationList");
            }
        }

        public string AnimationName 
        {
            get { return _animationName; }
            set
            {
                if (_animationName != value)
                {
                    _animationName = value;
                    NotifyPropertyChanged("AnimationName");
                }
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<string> ControlList
        {
            get { return _controlList; }
            set
            {
                _controlList = value;
                NotifyPropertyChanged("ControlList");
            }
        }

        /// <summary>
        /// This stores the value that is retrieved from the ControlList. This is the value retrieved from the
        /// ControlStateContainer in which all components are indented to show the ownership hierarchy
        /// </summary>
        public string IndentedControlName 
        {
            get { return _indentedControlName; }
            set
            {
                // Null and unchanged values are ignored, so nothing resets or notifies in those
                // cases.
                if (_indentedControlName != value && value != null)
                {
                    char[] delim = new char[] { ' ' };
                    // If we are inside of this setter, it is a change and we need to do a full lookup
                    _indentedControlName = value;
                    if (_controlList != null && TopLevelCanvas != null) {
                        // Mostly used on startup for auto linking
                        string tmp;
                        // Each entry is stripped of leading spaces and, when helpers exist, passed
                        // through ControlNameFromDisplayName; a match stores the indented entry,
                        // so both a plain name and a display entry resolve. E.g. with no helpers,
                        // entry "  Knob" trims to "Knob", and setting "Knob" stores "  Knob".
                        foreach (string ctrl in _controlList)
                        {
                            // Get the indentedname, this may be an indented string or not depending on if PanelEventHelpers is null or not
                            tmp = (PanelEventHelpers != null) ? PanelEventHelpers.ControlNameFromDisplayName(TopLevelCanvas, ctrl.TrimStart(delim)) : ctrl.TrimStart(delim);
                            if (tmp == value)
                            {
                                _indentedControlName = ctrl;
                                break;
                            }
                        }
                    }

                    // Without a canvas the value is kept as given and _controlName is left
                    // unchanged.
                    if (_indentedControlName != null && TopLevelCanvas != null) {
                        if (PanelEventHelpers != null)
                        {
                            // Writes the backing field, not ControlName, because that setter calls
                            // back into this one.
                            _controlName = PanelEventHelpers.ControlNameFromDisplayName(TopLevelCanvas, _indentedControlName.TrimStart(delim));
                            AnimationList = PanelEventHelpers.PopulateAnimationList(TopLevelCanvas, _controlName);
                            // Refresh call
                            string tmpAnimName = AnimationName;
                            // Setting null and then the old name raises two AnimationName
                            // notifications, so a bound selector picks the name again from the new
                            // AnimationList; if the name was null both assignments are no-ops.
                            AnimationName = null;
                            AnimationName = tmpAnimName;
                        }
                        else
                        {
                            _controlName = _indentedControlName.TrimStart(delim);
                        }
                    }
                    NotifyPropertyChanged("IndentedControlName");
                }
            }
        }

        /// <summary>
        /// This stores the actual control name of the Control
        /// </summary>
        public string ControlName 
        {
            get { return _controlName; }
            set
            {
                if (value != null)
                {
                    // The field is set first, then IndentedControlName may overwrite it with the
                    // name derived from the matched list entry; null is ignored, so a name cannot
                    // be cleared here.
                    _controlName = value;
                    // We call the master setter. The backing field is set, which is why this works
                    IndentedControlName = value;
                    NotifyPropertyChanged("ControlName");
                }
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Anim", Justification = "TODO")]
        public AnimationOperation AnimOp 
        {
            get { return _animOp; }
            set
            {
                // Enum.IsDefined rejects values outside the enum, such as (AnimationOperation)99,
                // with ArgumentException before any state changes.
                if (!Enum.IsDefined(typeof(AnimationOperation), value))
                {
                    throw new ArgumentException("Bad value for enum AnimationOperation");
                }
                if (_animOp != value)
                {
                    _animOp = value;
                    NotifyPropertyChanged("AnimOp");
                }
            }
        }

        /// <summary>
        /// Equal when animation name, operation and control name match, with strings compared
        /// ordinally; canvas, helpers and lists are ignored.
        /// </summary>
        public bool Equals(EventAnimationActionInfo other)
        {
            if (other == null)
            {
                return false;
            }

            if (AnimationName != other.AnimationName)
            {
                return false;
            }
            if (AnimOp != other.AnimOp)
            {
                return false;
            }
            if (ControlName != other.ControlName)
            {
                return false;
            }
            return true;
        }
    }
}
