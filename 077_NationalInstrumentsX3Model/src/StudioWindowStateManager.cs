using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// Provides attached properties for setting the state of the window.
    /// </summary>
    public class StudioWindowStateManager : DependencyObject
    {
        /// <summary>
        /// The attached property for the activity window mode.
        /// </summary>
        public static readonly DependencyProperty ActivityWindowModeProperty = DependencyProperty.RegisterAttached(
            "ActivityWindowMode", typeof(string), typeof(StudioWindowStateManager), 
            new PropertyMetadata((s, e) => VisualStateManager.GoToState(s as Control, (string) e.NewValue, true)));

        /// <summary>
        /// Gets the current Activity Window mode.
        /// </summary>
        /// <param name="obj">The UI element to get the attached property from.</param>
        /// <returns>The Activity Window mode.</returns>
        public static string GetActivityWindowMode(DependencyObject obj)
        {
            // Returns null when the property was never set on obj.
            return (string)obj.GetValue(ActivityWindowModeProperty);
        }

        /// <summary>
        /// Sets the Activity Window mode attached property.
        /// </summary>
        /// <param name="obj">The UI element to set the attached property on.</param>
        /// <param name="value">The new Activity Window mode.</param>
        public static void SetActivityWindowMode(DependencyObject obj, string value)
        {
            // A changed value runs the registered callback, which moves obj to the visual state of
            // that name with transitions. Setting the same value again runs nothing.
            obj.SetValue(ActivityWindowModeProperty, value);
        }

        /// <summary>
        /// The attached property for the activity window state.
        /// </summary>
        public static readonly DependencyProperty ActivityWindowStateProperty = DependencyProperty.RegisterAttached(
            "ActivityWindowState", typeof(string), typeof(StudioWindowStateManager),
            new PropertyMetadata((s, e) => VisualStateManager.GoToState(s as Control, (string)e.NewValue, true)));

        /// <summary>
        /// Gets the current Activity Window state.
        /// </summary>
        /// <param name="obj">The UI element to get the attached property from.</param>
        /// <returns>The Activity Window state.</returns>
        public static string GetActivityWindowState(DependencyObject obj)
        {
            // Holds the name of the visual state last requested, not necessarily the state the
            // control is in.
            return (string)obj.GetValue(ActivityWindowStateProperty);
        }

        /// <summary>
        /// Sets the Activity Window state attached property.
        /// </summary>
        /// <param name="obj">The UI element to set the attached property on.</param>
        /// <param name="value">The new Activity Window state.</param>
        public static void SetActivityWindowState(DependencyObject obj, string value)
        {
            // The value must name a visual state in the control's template. GoToState returns
            // false for an unknown name and the result is ignored, so the control keeps its
            // current state.
            obj.SetValue(ActivityWindowStateProperty, value);
        }

        /// <summary>
        /// The attached property for the section content.
        /// </summary>
        public static readonly DependencyProperty SectionContentProperty = DependencyProperty.RegisterAttached(
            "SectionContent", typeof(string), typeof(StudioWindowStateManager),
            new PropertyMetadata((s, e) => VisualStateManager.GoToState(s as Control, (string)e.NewValue, true)));

        /// <summary>
        /// Gets the current section content state.
        /// </summary>
        /// <param name="obj">The UI element to get the attached property from.</param>
        /// <returns>The section content state.</returns>
        public static string GetSectionContentProperty(DependencyObject obj)
        {
            return (string)obj.GetValue(SectionContentProperty);
        }

        /// <summary>
        /// Sets the section content attached property.
        /// </summary>
        /// <param name="obj">The UI element to set the attached property on.</param>
        /// <param name="value">The new section content state.</param>
        public static void SetSectionContentProperty(DependencyObject obj, string value)
        {
            // As with the other properties here, only a change of value triggers GoToState. To
            // re-enter a state, the value has to change first.
            obj.SetValue(SectionContentProperty, value);
        }

        /// <summary>
        /// The attached property for the connection center state.
        /// </summary>
        public static readonly DependencyProperty ConnectionCenterStateProperty = DependencyProperty.RegisterAttached(
            "ConnectionCenterState", typeof(string), typeof(StudioWindowStateManager),
            new PropertyMetadata((s, e) => VisualStateManager.GoToState(s as Control, (string)e.NewValue, true)));

        /// <summary>
        /// Gets the current connection center state.
        /// </summary>
        /// <param name="obj">The UI element to get the attached property from.</param>
        /// <returns>The connection center state.</returns>
        public static string GetConnectionCenterStateProperty(DependencyObject obj)
        {
            return (string)obj.GetValue(ConnectionCenterStateProperty);
        }

        /// <summary>
        /// Sets the connection center state attached property.
        /// </summary>
        /// <param name="obj">The UI element to set the attached property on.</param>
        /// <param name="value">The new connection center state.</param>
        public static void SetConnectionCenterStateProperty(DependencyObject obj, string value)
        {
            // Moves obj to the connection center visual state named by value, animating the
            // transition.
            obj.SetValue(ConnectionCenterStateProperty, value);
        }

        /// <summary>
        /// The attached property for the palette state.
        /// </summary>
        public static readonly DependencyProperty PaletteStateExpandedCollapsedProperty = DependencyProperty.RegisterAttached(
            "PaletteStateExpandedCollapsed", typeof(string), typeof(StudioWindowStateManager),
            new PropertyMetadata((s, e) => VisualStateManager.GoToState(s as Control, (string)e.NewValue, true)));

        /// <summary>
        /// Gets the current palette state.
        /// </summary>
        /// <param name="obj">The UI element to get the attached property from.</param>
        /// <returns>The palette state.</returns>
        public static string GetPaletteStateExpandedCollapsedProperty(DependencyObject obj)
        {
            return (string)obj.GetValue(PaletteStateExpandedCollapsedProperty);
        }

        /// <summary>
        /// Sets the palette state attached property.
        /// </summary>
        /// <param name="obj">The UI element to set the attached property on.</param>
        /// <param name="value">The new palette state.</param>
        public static void SetPaletteStateExpandedCollapsedProperty(DependencyObject obj, string value)
        {
            // The value is the name of the palette's expanded or collapsed visual state in the
            // target control's template.
            obj.SetValue(PaletteStateExpandedCollapsedProperty, value);
        }

        /// <summary>
        /// The attached property for the ribbon state.
        /// </summary>
        public static readonly DependencyProperty RibbonStateProperty = DependencyProperty.RegisterAttached(
            "RibbonState", typeof(string), typeof(StudioWindowStateManager),
            new PropertyMetadata((s, e) => VisualStateManager.GoToState(s as Control, (string)e.NewValue, true)));

        /// <summary>
        /// Gets the current ribbon state.
        /// </summary>
        /// <param name="obj">The UI element to get the attached property from.</param>
        /// <returns>The ribbon state.</returns>
        public static string GetRibbonStateProperty(DependencyObject obj)
        {
            return (string)obj.GetValue(RibbonStateProperty);
        }

        /// <summary>
        /// Sets the ribbon state attached property.
        /// </summary>
        /// <param name="obj">The UI element to set the attached property on.</param>
        /// <param name="value">The new ribbon state.</param>
        public static void SetRibbonStateProperty(DependencyObject obj, string value)
        {
            // Plain string, separate from StudioWindowModel.RibbonState. The value passed here
            // must be the visual state name itself.
            obj.SetValue(RibbonStateProperty, value);
        }
    }
}
