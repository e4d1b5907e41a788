using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows;

namespace NationalInstruments.LabVIEW.FrontPanelRuntime
{
    /// <summary>
    /// Interface to provide support for the FrontPanel User Interface code.   All these functions are utility functions which
    /// help the AnimationEditor code work, written by the host app.
    /// </summary>
    public interface IPanelEventHelpers
    {
        /// <summary>
        /// Find the top-level canvas.
        /// </summary>
        /// <param name="el">The current element to start looking.</param>
        /// <returns>A reference to the top-level canvas's canvas.</returns>
        Canvas FindFrontPanelCanvas(FrameworkElement el);

        /// <summary>
        /// Provide a list of animations that exist beneath the top-level canvas.
        /// </summary>
        /// <param name="parent">The top-level canvas's canvas.</param>
        /// <param name="controlName">the name of the control.</param>
        /// <returns>A list of GenericAnimations.</returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        List<String> PopulateAnimationList(Canvas parent, string controlName);

        /// <summary>
        /// Populate a list of property names for a target control with a certain type and no conversion requirement.
        /// </summary>
        /// <param name="parent">The parent canvas of the top-level canvas.</param>
        /// <param name="controlName">the name of the control to find.</param>
        /// <param name="typeMatch">the type of property to showcase.</param>
        /// <returns>a list of names of properties that meet the requirements.</returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        List<String> PopulatePropertyNameList(Canvas parent, string controlName, Type typeMatch);

        /// <summary>
        /// Populate a list of property names for a target control with a certain type and conversion requirement.
        /// </summary>
        /// <param name="parent">The parent canvas of the top-level canvas.</param>
        /// <param name="controlName">the name of the control to find.</param>
        /// <param name="typeMatch">the type of property to showcase.</param>
        /// <param name="mustConvertFromString">whether the showcase the properties that must be converted.</param>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        List<String> PopulatePropertyNameList(Canvas parent, string controlName, Type typeMatch, bool mustConvertFromString);

        /// <summary>
        /// Populate a list of names of controls underneath the root parented canvas (skipping the top-level canvas).
        /// </summary>
        /// <param name="parent">The root canvas.</param>
        /// <returns>a list of names of controls.</returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        List<String> PopulateControlList(Canvas parent);

        /// <summary>
        /// Appraise whether conversion from a string to a property value is possible in a proper control.
        /// </summary>
        /// <param name="element">the element containing the property in question.</param>
        /// <param name="name">the name of the property in question.</param>
        /// <param name="value">the value to convert.</param>
        /// <returns>true if converting value from a string is possible, false otherwise.  This is intentionally not specific
        /// about the number convert from error/exception, since these are supposed to be value changes that will occur while
        /// someone is typing.</returns>
        bool CanConvertString(FrameworkElement element, string name, string value);

        /// <summary>
        /// Takes a control name, provided by a user, and determines a namespace check 'safe' internalized name.
        /// </summary>
        /// <param name="parent">The top-level canvas.</param>
        /// <param name="displayName">The display name, e.g. user-inputted name, for a control.</param>
        /// <returns>A safe, legally formatted control name.</returns>
        string ControlNameFromDisplayName(Panel parent, string displayName);
    
    }

    /// <summary>
    /// Enum that represents the different resize modes a FrontPanel may be in.  FixedSize 
    /// causes the FrontPanel not to resize.  However in ResizeToParent mode the actual displayed 
    /// width/height changes to accomodate the window.  In ScaleToFit mode, the displayed size 
    /// stays the same, but the inside controls are scaled along with the whole FrontPanel.
    /// </summary>
    public enum FrontPanelResizeMode
    {
        /// <summary>
        /// FixedSize is the first member, value 0, so it is the default for an unset field of this
        /// type. Reordering the members changes any value stored as a number.
        /// </summary>
        FixedSize,
        /// <summary>
        /// The displayed width and height follow the parent window while the controls inside keep
        /// their size.
        /// </summary>
        ResizeToParent,
        /// <summary>
        /// The displayed size stays fixed and the controls inside are scaled with the whole panel.
        /// </summary>
        ScaleToFit
    }

    /// <summary>
    /// Enum that describes how a property will be set with the Lookup-Table based script setter.  Either a
    /// a constant can be used or a property lookup.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", 
        Justification = "TODO")]
    public enum PropertyValueBehaviors
    {
        /// <summary>
        /// Constant is value 0, the default when a behavior is never assigned.
        /// </summary>
        Constant,
        /// <summary>
        /// New members belong at the end so existing numeric values stay the same.
        /// </summary>
        Property,
    }

    /// <summary>
    /// Enum that describes errors for the Lookup-table based script setter + table builder code.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames",
        Justification = "TODO")]
    public enum ScriptErrors
    {
        /// <summary>
        /// NoError is value 0, so default(ScriptErrors) means success.
        /// </summary>
        NoError,
        /// <summary>
        /// The control name was not given.
        /// </summary>
        MissingControlName,
        /// <summary>
        /// The property name was not given.
        /// </summary>
        MissingPropertyName,
        /// <summary>
        /// Any other failure in the setter or table builder.
        /// </summary>
        ScriptError
    }

}
