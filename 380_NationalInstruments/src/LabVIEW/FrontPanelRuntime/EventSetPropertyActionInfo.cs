using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
namespace NationalInstruments.LabVIEW.FrontPanelRuntime
{
    /// <summary>
    /// The event action information for the case where the action is taken by setting a property.
    /// </summary>
    public class EventSetPropertyActionInfo : INotifyPropertyChanged, IEquatable<EventSetPropertyActionInfo>
    {
        #region Constructors
        /// <summary>
        /// Create an EventPropertyActionInfo object
        /// </summary>
        public EventSetPropertyActionInfo()
        {
        }

        /// <summary>
        /// Copy an EventSetPropertyActionInfo object
        /// </summary>
        /// <param name="orig"></param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "orig", Justification = "TODO")]
        public EventSetPropertyActionInfo(EventSetPropertyActionInfo orig)
        {
            // The helpers must be set before TopLevelCanvas so that its setter can build the
            // control list.
            this.PanelEventHelpers = orig.PanelEventHelpers;
            // If the copy has no control name yet, the canvas setter may pick a default from the
            // control list.
            this.TopLevelCanvas = orig.TopLevelCanvas;
            // A null name is ignored, so any default picked by the canvas setter stays in that
            // case.
            this.ControlName = orig.ControlName;
            // The original's PropertyName, even null, replaces any default chosen while the
            // control name was resolved.
            this.PropertyName = orig.PropertyName;
            this.PropertyValue = orig.PropertyValue;
            // This goes through IsConstant or IsProperty, so the matching change notification is
            // raised.
            this.PropertyValueBehavior = orig.PropertyValueBehavior;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Determine equality with another EventSetPropertyActionInfo object
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(EventSetPropertyActionInfo other)
        {
            if (null == other)
            {
                return false;
            }

            // Strings compare by value. The canvas, the lists, IndentedControlName and the helpers
            // are not compared.
            if (this.PropertyName != other.PropertyName)
            {
                return false;
            }

            if (this.PropertyValue != other.PropertyValue)
            {
                return false;
            }
           
            if (this.PropertyValueBehavior != other.PropertyValueBehavior)
            {
                return false;
            }

            if (this.ControlName != other.ControlName)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Properties

        /// <summary>
        ///  Eventhandlers.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
#pragma warning disable 67
        public event PropertyChangedEventHandler PropertyChanged;
#pragma warning restore 67

        /// <summary>
        /// Gets or sets the PanelEventHelpers field. This field holds helper functions and data that vary from panel to panel.
        /// </summary>
        public IPanelEventHelpers PanelEventHelpers { get; set; }

        /// <summary>
        /// Gets or sets the TopLevelCanvas.
        /// </summary>
        public Canvas TopLevelCanvas
        {
            set
            {
                // Assigning the same canvas again does nothing, so the control list is not
                // rebuilt.
                if (value != this._topLevelCanvas)
                {
                    this._topLevelCanvas = value;
                    // Setting null only clears the canvas; the control list and names stay as they
                    // were.
                    if (null != this._topLevelCanvas)
                    {
                        if (null != this.PanelEventHelpers)
                        {
                            // Without helpers, the previous ControlList is kept.
                            this.ControlList = this.PanelEventHelpers.PopulateControlList(this.TopLevelCanvas);
                        }

                        // Clearing this makes the IndentedControlName assignment below count as a
                        // change. That setter skips values equal to the current one, so without
                        // this the control would not be looked up again in the new list.
                        this._indentedControlName = null;
                        // An existing control name is kept; a default is chosen only when it is
                        // null or empty.
                        if (string.IsNullOrEmpty(this.ControlName))
                        {
                            if ((null != this.ControlList) && (this.ControlList.Count > 0))
                            {
                                // A single entry is used as it is. With more than one entry, the
                                // default is the second entry, not the first.
                                if (1 == this.ControlList.Count)
                                {
                                    this.ControlName = this.ControlList[0];
                                }
                                else
                                {
                                    this.ControlName = this.ControlList[1];
                                }
                            }
                        }
                        
                        // Resolves the indented form and property list against the new canvas. A
                        // null ControlName leaves the indented name null.
                        this.IndentedControlName = this.ControlName;
                    }
                }
            }

            get
            {
                return this._topLevelCanvas;
            }
        }

        /// <summary>
        /// Gets or sets the list of control names.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<string> ControlList
        {
            get
            {
                return this._controlList;
            }
            set
            {
                this._controlList = value;
                this.NotifyPropertyChanged("ControlList");
            }
        }

        /// <summary>
        /// Gets or sets the control name with indentation included as in the user interface.
        /// </summary>
        public string IndentedControlName
        {
            get
            {
                return this._indentedControlName;
            }

            set
            {
                // Null is ignored, and so is a value equal to the current one.
                if (this._indentedControlName != value && null != value)
                {
                    char[] trimChars = new char[] { ' ' };
                    // The value itself is kept when no list entry matches it.
                    this._indentedControlName = value;
                    
                    // Find the full indented name 
                    if (null != this._controlList)
                    {
                        for (int i = 0; i < this._controlList.Count; i++)
                        {
                            string name = this._controlList[i];
                            // List entries carry leading spaces for nesting. Each entry is
                            // compared after trimming them and, when helpers exist, after mapping
                            // the display name to a control name. For example, the entry "
                            // Knob1" matches "Knob1" without helpers.
                            string trimmedName = ((null != this.PanelEventHelpers)) ?
                                                this.PanelEventHelpers.ControlNameFromDisplayName(this.TopLevelCanvas, name.TrimStart( trimChars )) :
                                                name.TrimStart(trimChars);
                            if (trimmedName == value)
                            {
                                this._indentedControlName = name;
                                // The first matching entry wins; later entries with the same name
                                // are never chosen.
                                break;
                            }
                        }
                    }

                    // Update the control name and property list
                    if (null != this._indentedControlName)
                    {
                        // Without a canvas, _controlName and the property list are left unchanged.
                        if (null != this.TopLevelCanvas)
                        {
                            if (null != this.PanelEventHelpers)
                            {
                                // _controlName is replaced by the name mapped from the display
                                // name, without raising a ControlName notification.
                                this._controlName = this.PanelEventHelpers.ControlNameFromDisplayName(this.TopLevelCanvas, this._indentedControlName.TrimStart( trimChars ) );
                                // The property list is rebuilt for every newly selected control.
                                this.PropertyList = this.PanelEventHelpers.PopulatePropertyNameList(this.TopLevelCanvas, this._controlName, null, true);
                            }
                            else
                            {
                                this._controlName = this._indentedControlName.TrimStart( trimChars );
                            }

                            // An existing PropertyName is kept even if the new control's list does
                            // not contain it.
                            if (string.IsNullOrEmpty(this.PropertyName))
                            {
                                if ((null != this.PropertyList) && (this.PropertyList.Count > 0))
                                {
                                    this.PropertyName = this.PropertyList[0];
                                }
                            }
                        }
                    }

                    // Only IndentedControlName is announced, although _controlName and
                    // PropertyList may also have changed.
                    this.NotifyPropertyChanged("IndentedControlName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the controlname
        /// </summary>
        public string ControlName
        {
            get
            {
                return this._controlName;
            }
            set
            {
                // Null is ignored, so ControlName cannot be cleared through this setter.
                if (null != value)
                {
                    this._controlName = value;
                    // With a canvas and helpers present, this can overwrite _controlName with the
                    // name mapped from the matching list entry.
                    this.IndentedControlName = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of properties associated with the selected control
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public List<string> PropertyList
        {
            get
            {
                return this._propertyList;
            }
            set
            {
                this._propertyList = value;
                this.NotifyPropertyChanged("PropertyList");
            }
        }

        /// <summary>
        /// The name of the chosen property
        /// </summary>
        public string PropertyName
        {
            get
            {
                return this._propertyName;
            }
            set
            {
                if (this._propertyName != value)
                {
                    this._propertyName = value;
                    this.NotifyPropertyChanged("PropertyName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the property to be set when the event occurs.
        /// </summary>
        public string PropertyValue
        {
            get
            {
                return this._propertyValue;
            }
            set
            {
                if (this._propertyValue != value)
                {
                    this._propertyValue = value;
                    this.NotifyPropertyChanged("PropertyValue");
                }
            }
        }
        
        /// <summary>
        /// Returns true if the value set is the constant given.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value", Justification = "TODO")]
        public bool IsConstant
        {
            get
            {
                return PropertyValueBehaviors.Constant == this._propertyValueBehavior;
            }

            set
            {
                this._propertyValueBehavior = PropertyValueBehaviors.Constant;
                this.NotifyPropertyChanged("IsConstant");
            }
        }

        /// <summary>
        /// Returns true if the value should be taken from the property value field.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value", Justification = "TODO")]
        public bool IsProperty
        {
            get
            {
                return PropertyValueBehaviors.Property == this._propertyValueBehavior;
            }

            set
            {
                this._propertyValueBehavior = PropertyValueBehaviors.Property;
                this.NotifyPropertyChanged("IsProperty");
            }
        }

        /// <summary>
        /// Gets or sets the PropertyValueBehavior field, which determines the value is set when the event occurs.
        /// </summary>
        public PropertyValueBehaviors PropertyValueBehavior
        {
            get
            {
                return this._propertyValueBehavior;
            }

            set
            {
                 // Routing through IsConstant and IsProperty raises their change notifications;
                 // none is raised under the name PropertyValueBehavior. Values other than Constant
                 // and Property leave the behavior unchanged.
                 switch (value)
                 {
                     case PropertyValueBehaviors.Constant:
                         {
                             this.IsConstant = true;
                             break;
                         }

                     case PropertyValueBehaviors.Property:
                         {
                             this.IsProperty = true;
                             break;
                         }
                 }
            }
        }
        #endregion

        #region Private helper methods

        /// <summary>
        /// Helper to notify that a property was changed.
        /// </summary>
        /// <param name="propname"></param>
        private void NotifyPropertyChanged(string propname)
        {
            if (null != this.PropertyChanged)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propname));
            }
        }
        #endregion

        #region Private attributes
        /// <summary>
        /// A field to save data on where the target Canvas of the immediate child of the canvas being displayed.
        /// </summary>
        private Canvas _topLevelCanvas;

        /// <summary>
        /// The list of all the controls.
        /// </summary>
        private List<string> _controlList;

        /// <summary>
        /// The name of the control
        /// </summary>
        private string _controlName;

        /// <summary>
        /// The name with indentation for display purposes.
        /// </summary>
        private string _indentedControlName;

        /// <summary>
        /// The list of names for the properties of the control
        /// </summary>
        private List<string> _propertyList;

        /// <summary>
        /// The name of the property
        /// </summary>
        private string _propertyName;

        /// <summary>
        /// The value to set the property to.
        /// </summary>
        private string _propertyValue;

        /// <summary>
        /// The value behavior
        /// </summary>
        private PropertyValueBehaviors _propertyValueBehavior;
        #endregion
    }
}
