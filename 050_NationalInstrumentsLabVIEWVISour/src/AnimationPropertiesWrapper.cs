namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Media.Animation;
    using NationalInstruments.Composition;
    using NationalInstruments.LabVIEW.FrontPanelRuntime;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Designer;
    using NationalInstruments.SourceModel.Modeling.Proxy;
    /// <summary>
    /// Wrapper for animations
    /// </summary>
    public static class AnimationPropertiesWrapper
    {
        /// <summary>
        /// getter for animations
        /// </summary>
        /// <param name="obj">dependency object</param>
        /// <returns>the animation</returns>
        public static AnimationsContainer GetAnimations(DependencyObject obj)
        {
            // Returns null when the attached value is unset or is not an AnimationsContainer,
            // because the "as" cast does not throw.
            return obj.GetValue(AnimationProperties.AnimationsProperty) as AnimationsContainer;
        }

        /// <summary>
        /// setter for animations
        /// </summary>
        /// <param name="obj">dependency object</param>
        /// <param name="l">container with animations</param>
        [SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "l", Justification = "TODO")]
        public static void SetAnimations(DependencyObject obj, AnimationsContainer l)
        {
            // Writes the attached Animations property directly on the object. Passing null stores
            // null.
            obj.SetValue(AnimationProperties.AnimationsProperty, l);
        }

        /// <summary>
        /// And animation identifier
        /// </summary>       
        public static readonly PropertyIdentifier AnimationsIdentifier = new PropertyIdentifier("Animations", typeof(AnimationProperties));
    }
}
