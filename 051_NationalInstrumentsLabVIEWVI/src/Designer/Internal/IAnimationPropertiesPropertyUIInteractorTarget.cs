using System.Collections.Generic;
using System.Windows;
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.LabVIEW.VI.Designer.Internal
{
    /// <summary>
    /// This interface is used to exposes functionality and properties of the AnimationPropertiesPropertyUI.
    /// </summary>
    internal interface IAnimationPropertiesPropertyUIInteractorTarget
    {
        /// <summary>
        /// Gets the currently selected item in the ListBox.
        /// </summary>
        FrameworkElement SelectedItem { get; }

        /// <summary>
        /// Gets or sets the AnimationsContainer that stores the animations for the selected FrameworkElement.
        /// </summary>
        AnimationsContainer AnimationProperties { get; set; }

        /// <summary>
        /// Adds the specified animaiton to the AnimationsContainer.
        /// </summary>
        /// <param name="animation">The animation to add.</param>
        void AddAnimation(GenericAnimation animation);

        /// <summary>
        /// Retrieves the ResourceDictionary for the current View.
        /// </summary>
        /// <returns>The ResourceDictionary for the current view.</returns>
        DictionaryModelElement GetResourceDictionary();

        /// <summary>
        /// Removes the specified animation from the AnimationsContainer.
        /// </summary>
        /// <param name="animation">The animation to remove.</param>
        void RemoveAnimation(GenericAnimation animation);
        /// <summary>
        /// Creates a collection of animations that can be listed in the AnimationProperties PropertyUI for the selected element.
        /// </summary>
        /// <param name="animationProperties">The animations for the currently selected element.</param>
        /// <returns>Returns the list of animations that will use the selected element as a target.</returns>
        List<GenericAnimation> CreateCollectionForEditing(AnimationsContainer animationProperties);
    }
}
