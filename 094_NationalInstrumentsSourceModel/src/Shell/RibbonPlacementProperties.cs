using System.Windows;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// Defines some attached DependencyProperty values for customizing the ribbon
    /// locations and weights for menu items. Use this class to customize which ribbon
    /// a RibbonGroup is displayed on, the weights for placing tabs and groups, and the contextual tab name.
    /// </summary>
    public static class RibbonPlacementProperties
    {
        /// <summary>
        /// Set to true to make a ribbon group get placed on the primary toolbox instead of the
        /// document specific tab.
        /// </summary>
        public static readonly DependencyProperty ForPrimaryTabProperty =
            DependencyProperty.RegisterAttached("ForPrimaryTab",
                typeof(bool), typeof(RibbonPlacementProperties),
                new FrameworkPropertyMetadata(true,
                    FrameworkPropertyMetadataOptions.None));
        /// <summary>
        /// Sets whether a ribbon group belongs to the primary document toolbox or 
        /// a specific document menu.
        /// </summary>
        public static void SetForPrimaryTab(DependencyObject element, bool forPrimaryTab)
        {
            element.SetValue(ForPrimaryTabProperty, forPrimaryTab);
        }
        /// <summary>
        /// True if this ribbon group belongs on the general submodule toolbox or False if it belongs on the ribbon
        /// for document tabs for a specific document type.
        /// </summary>
        public static bool GetForPrimaryTab(DependencyObject element)
        {
            // Unset elements read true, so groups go on the primary tab unless they opt out.
            return (bool)element.GetValue(ForPrimaryTabProperty);
        }

        /// <summary>
        /// Property for determining the relative weight each ribbon group should have within a ribbon tab. That determines
        /// the order in which ribbon groups appear in order.
        /// </summary>
        public static readonly DependencyProperty RibbonGroupWeightProperty =
            DependencyProperty.RegisterAttached("RibbonGroupWeight",
                typeof(double), typeof(RibbonPlacementProperties),
                new FrameworkPropertyMetadata(0.5,
                    FrameworkPropertyMetadataOptions.None));
        /// <summary>
        /// Set the weight of a ribbon group. The ribbon groups with the smallest weights appear
        /// first.
        /// </summary>
        public static void SetRibbonGroupWeight(DependencyObject element, double weight)
        {
            // Lower weights appear first; the default is 0.5, so 0.25 comes before any unset group
            // and 0.75 after.
            element.SetValue(RibbonGroupWeightProperty, weight);
        }
        /// <summary>
        /// Gets the current weight of the ribbon group.
        /// </summary>
        public static double GetRibbonGroupWeight(DependencyObject element)
        {
            return (double)element.GetValue(RibbonGroupWeightProperty);
        }

        /// <summary>
        /// Property for determining the relative ordering of ribbon tabs. 
        /// </summary>
        public static readonly DependencyProperty RibbonTabWeightProperty =
            DependencyProperty.RegisterAttached("RibbonTabWeight",
                typeof(double), typeof(RibbonPlacementProperties),
                new FrameworkPropertyMetadata(0.5,
                    FrameworkPropertyMetadataOptions.None));
        /// <summary>
        /// Sets the ribbon tab order weight.
        /// </summary>
        /// <param name="element">The element to set.</param>
        /// <param name="weight">The weight to apply</param>
        public static void SetRibbonTabWeight(DependencyObject element, double weight)
        {
            // Unset tabs read 0.5, so a tab needs a lower weight to come before them.
            element.SetValue(RibbonTabWeightProperty, weight);
        }
        /// <summary>
        /// Accesses the ribbon weiht value for the given ribbon tab element.
        /// </summary>
        public static double GetRibbonTabWeight(DependencyObject element)
        {
            return (double)element.GetValue(RibbonTabWeightProperty);
        }

        /// <summary>
        /// Property for setting the text of the context for the ribbon, e.g. "Statechart Tools."
        /// </summary>
        public static readonly DependencyProperty ContextualTabNameProperty =
            DependencyProperty.RegisterAttached("ContextualTabName",
                typeof(string), typeof(RibbonPlacementProperties),
                new FrameworkPropertyMetadata("SELECTED_ITEM_CONTEXT",
                    FrameworkPropertyMetadataOptions.None));
        /// <summary>
        /// Gets the name of the contextual tab the tool belongs to.
        /// </summary>
        public static string GetContextualTabName(DependencyObject element)
        {
            // Unset elements return the default key SELECTED_ITEM_CONTEXT rather than null.
            return (string)element.GetValue(ContextualTabNameProperty);
        }
        /// <summary>
        /// Sets the name of the tab.
        /// </summary>
        public static void SetContextualTabName(DependencyObject element, string name)
        {
            element.SetValue(ContextualTabNameProperty, name);
        }

        /// <summary>
        /// Property value for designating a non-context-specific tab.
        /// </summary>
        public static readonly DependencyProperty ContextualTabIndexProperty =
            DependencyProperty.RegisterAttached("ContextualTabIndex",
                typeof(int), typeof(RibbonPlacementProperties),
                new FrameworkPropertyMetadata(0,
                    FrameworkPropertyMetadataOptions.None));
        /// <summary>
        /// set to non-zero if this tab should show up in the main document tabs set of ribbon groups rather
        ///    than the contextual tabs set. This is context is specified in the ContextualTabName property.
        /// </summary>
        public static void SetContextualTabIndex(DependencyObject element, int index)
        {
            element.SetValue(ContextualTabIndexProperty, index);
        }
        /// <summary>
        /// Returns a zero if it's not good for a document specific tab
        ///          and non-zero if it could be a document specific tab.
        /// </summary>
        public static int GetContextualTabIndex(DependencyObject element)
        {
            // Unset elements read zero, meaning a contextual tab rather than a document tab.
            return (int)element.GetValue(ContextualTabIndexProperty);
        }
    }

}
