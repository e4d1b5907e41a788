using System;
using System.Collections.Generic;
using Path = System.IO.Path;
using static System.FormattableString;
using Windows = System.Windows;
using System.ComponentModel.Composition;

namespace NationalInstruments.PanelRuntime
{
/// <summary>
/// Animation elements written directly inside this object in XAML are added to the Animations list,
/// because this attribute names it as the content property.
/// </summary>
[System.Windows.Markup.ContentProperty("Animations")]
public class AnimationsContainer 
{
    /// <summary>
    /// This class is strictly for usage in XAML. It is a placeholder to receive
    /// any animation objects that need to be written on an object.
    /// </summary>
    /// <remarks>
    /// It's important to note that the set of animations needs to be constant.
    /// Currently there is no way to update the list of animations once its set.
    /// </remarks>
    public AnimationsContainer() 
    {
        // Starts with an empty list so XAML content can be added without first assigning the
        // property.
        Animations = new System.Collections.Generic.List<GenericAnimation>();
    }

    /// <summary>
    /// A list of animations that have been set in the UI for a given object.
    /// </summary>
    public System.Collections.Generic.List<GenericAnimation> Animations { get; set; }
}
}
