using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Core.Localization.Restricted;
using Divelements.SandRibbon;
using System.Collections;
using System.Windows.Markup;

namespace NationalInstruments.ShellControls.Ribbon
{
    /// <summary>
    /// Description for RibbonTab.
    /// </summary>
    public class RibbonTab : Divelements.SandRibbon.RibbonTab
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RibbonTab()
        {
            // Applies the theme style of the SandRibbon base type.
            Style = ThemeHelpers.GetThemeStyle(typeof(Divelements.SandRibbon.RibbonTab));
            Loaded += RibbonTab_Loaded;
        }

        /// <summary>
        /// Returns true if the tab is empty
        /// </summary>
        public bool IsEmpty()
        {
            // Counts every item, not only RibbonGroup instances.
            return Items.Count == 0;
        }

        /// <summary>
        /// Removes all the groups.
        /// </summary>
        public void ClearGroups()
        {
            // Removes every item, including ones that are not RibbonGroup instances.
            Items.Clear();
        }

        public IEnumerable<RibbonGroup> Groups
        {
            get
            {
                // Yields only this namespace's RibbonGroup items. The query is lazy, so it
                // reflects Items at the time it is enumerated.
                return Items.OfType<RibbonGroup>();
            }
        }

        /// <summary>
        /// Adds the following ribbon group
        /// </summary>
        public void AddGroup(RibbonGroup group)
        {
            Items.Add(group);
        }
        
        public void InsertGroup(int index, RibbonGroup group)
        {
            // The index must lie from 0 to Items.Count inclusive, as for any list insert.
            Items.Insert(index, group);
        }

        /// <summary>
        /// Removes a group.
        /// </summary>
        public void RemoveGroup(RibbonGroup group)
        {
            Items.Remove(group);
        }

        /// <summary>
        /// The header of the ribbon tab is based on the text vs name in the underlying object model.
        /// </summary>
        public string Header
        {
            get
            {
                return Text;
            }
            set
            {
                // The header is stored in the base Text property.
                Text = value;
            }
        }

        /// <summary>
        /// Sets the name of the RibbonTab
        /// </summary>
        public void SetName(string name)
        {
            Header = name;
        }

        /// <summary>
        /// Sets the ribbon tab to the following
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Common class for WPF / SL")]
        public void SetContext(RibbonContextualTabGroup context)
        {
            // Copies the group's Reference once, and a later change to it is not followed. A null
            // context throws.
            EditingContextReference = context.Reference;
        }

        /// <summary>
        /// Removes the following tab from the context
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO")]
        public static void RemoveFromContext(RibbonContextualTabGroup context)
        {
            // do nothing
        }

        /// <summary>
        /// The header is set here from the type based on the localized string.
        /// </summary>
        private void RibbonTab_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs once; a localized string replaces any header set earlier through Header or
            // SetName.
            Loaded -= RibbonTab_Loaded;
            // if we have a localized string for the type, then set the header based on that
            string localizedString = LocalizationHelpers.GetLocalizedString(GetType());
            if (localizedString != null)
            {
                Header = localizedString;
            }
        }
    }
}
