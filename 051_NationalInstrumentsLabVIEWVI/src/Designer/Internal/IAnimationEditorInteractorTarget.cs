using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using NationalInstruments.LabVIEW.VI.Design;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.Controls;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.LabVIEW.VI.Designer.Internal
{
    /// <summary>
    /// This interface is used to exposes functionality and properties of the AnimationEditor.
    /// </summary>
    internal interface IAnimationEditorInteractorTarget
    {
        /// <summary>
        /// Gets the currently selected FrameworkElement.
        /// </summary>
        FrameworkElement SelectedElement { get; }

        /// <summary>
        /// Gets or sets the current DataContext.
        /// </summary>
        object DataContext { get; set; }

        /// <summary>
        /// Gets or sets the storyboard that contains the timelines.
        /// </summary>
        Storyboard Storyboard { get; set; }

        /// <summary>
        /// Gets the list of properties that can be animated for the selected element.
        /// </summary>
        List<string> PropertyNameList { get; }

        /// <summary>
        /// Gets the dictionary that maps the input and output controls to the timeline controls.
        /// </summary>
        Dictionary<FrameworkElement, FrameworkElement> ButtonLookup { get; }

        /// <summary>
        /// Gets the timelines that are maintained in our target storyboard.
        /// </summary>
        ObservableCollection<TimelineData> Timelines { get; }

        /// <summary>
        /// Gets a list containing the selected thumb info for the timelines
        /// </summary>
        List<ThumbSelectedInfo> TimelineThumbSelections { get; }

        /// <summary>
        /// Gets the property list StackPanel.
        /// </summary>
        StackPanel PropertyList { get; }

        /// <summary>
        /// Gets the Dispatcher.
        /// </summary>
        System.Windows.Threading.Dispatcher Dispatcher { get; }

        /// <summary>
        /// Sets the property on the supplied Xaml object.
        /// </summary>
        /// <param name="xamlElement">The XamlElement to set the property on.</param>
        /// <param name="propertyNameIn">The property to set on the XamlElement.</param>
        /// <param name="value">The oprtion value used for the end frame on the property.</param>
        void SetProperty(XamlElement xamlElement, string propertyNameIn, object value);

        /// <summary>
        /// Retreives the last key frame value from the animation.
        /// </summary>
        /// <param name="animation">The current animation to examine.</param>
        /// <returns>The value of the key frame.</returns>
        object GetToValue(Timeline animation);

        /// <summary>
        /// Sets up a DoubleKeyFrame based animation.
        /// </summary>
        /// <param name="propertyName">The name of the property to animate.</param>
        /// <param name="targetName">The name of the target to animate.</param>
        void SetupDoubleAnimation(string propertyName, string targetName);

        /// <summary>
        /// Sets up a ColorKeyFrame based animation.
        /// </summary>
        /// <param name="propertyName">The name of the property to animate.</param>
        /// <param name="targetName">The name of the target to animate.</param>
        void SetupColorAnimation(string propertyName, string targetName);

        /// <summary>
        /// Refreshes the panel on the parent that displays the property list when the current
        /// frameworkElement is selected controls.
        /// </summary>
        void UpdateParentProperty();

        /// <summary>
        /// Updates the property list based on the type of frameworkElement provided.
        /// </summary>
        /// <param name="frameworkElement">The frameworkElement to use to update the property list.</param>
        void UpdatePropertyList(FrameworkElement frameworkElement);

        /// <summary>
        /// Adds a entry in the property list for the currently selected frameworkElement.
        /// </summary>
        /// <param name="animation">The animation that should be reflected in the property list.</param>
        /// <returns></returns>
        string AddPropertyItem(Timeline animation);

        /// <summary>
        /// Removes a property that has been animated.
        /// </summary>
        /// <param name="propName">The property to remove.</param>
        void RemoveProperty(string propName);

        /// <summary>
        /// Gets the starting value for an animation.
        /// </summary>
        /// <param name="animation">The animation to get the start value from.</param>
        /// <returns></returns>
        object GetFromValue(Timeline animation);
    }
}
