/*
 * Defines an attached property that hangs an AnimationsContainer on any DependencyObject, so
 * markup can give an element a list of GenericAnimation objects. The static getter casts the
 * stored value back to the container, and the setter writes whatever it is given through the one
 * registered property.
 */
using System.Windows;

namespace NationalInstruments.LabVIEW.FrontPanelRuntime
{
    /// <summary>
    /// ContentProperty sends XAML child elements into Animations, so animations written inside the
    /// container tag are added to this list.
    /// </summary>
    [System.Windows.Markup.ContentProperty("Animations")]
    public class AnimationsContainer
    {
        public AnimationsContainer()
        {
            // Starts with an empty list so XAML content and callers can add to it at once; the
            // public setter can still swap in another list.
            Animations = new System.Collections.Generic.List<GenericAnimation>();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public System.Collections.Generic.List<NationalInstruments.LabVIEW.FrontPanelRuntime.GenericAnimation> Animations { get; set; }
    }

    public sealed class AnimationProperties
    {
        private AnimationProperties() { }

        public static NationalInstruments.LabVIEW.FrontPanelRuntime.AnimationsContainer GetAnimations(System.Windows.DependencyObject obj)
        {
            return (NationalInstruments.LabVIEW.FrontPanelRuntime.AnimationsContainer) obj.GetValue(AnimationsProperty);
        }

        public static void SetAnimations(System.Windows.DependencyObject obj, object value)
        {
            obj.SetValue(AnimationsProperty, value);
        }

        /// <summary>
        /// Registered with no metadata, so an element that never had a value set returns null from
        /// GetAnimations.
        /// </summary>
        public static readonly DependencyProperty AnimationsProperty = DependencyProperty.RegisterAttached("Animations", typeof(NationalInstruments.LabVIEW.FrontPanelRuntime.AnimationsContainer), typeof(NationalInstruments.LabVIEW.FrontPanelRuntime.AnimationProperties), null);
    }
}
