using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Base class for deriving contextual ribbon tabs to be shown when a control is selected
    /// </summary>
    public abstract class ControlRibbonContext : IContextualRibbonTabGroup
    {
        /// <summary>
        /// The postfix appended to the end of all Selection Context tabs for ribbon controls
        /// </summary>
        public const string ControlRibbonPostfix = "SelectionContext";

        /// <summary>
        /// Prefix used to construct the name of contextual tabs -- MyPrefix$NamingPostfix
        /// </summary>
        public abstract string ControlPrefix { get; }

        /// <summary>
        /// <see cref="IContextualRibbonTabGroup.ContextWeight"/>
        /// </summary>
        public double ContextWeight
        {
            // Derived contexts change the weight by overriding RibbonContextWeight, which defaults
            // to 0.7; this property only forwards it.
            get { return RibbonContextWeight; }
        }

        /// <summary>
        /// <see cref="IContextualRibbonTabGroup.CreateEditingContext"/>
        /// </summary>
        public RibbonContextualTabGroup CreateEditingContext()
        {
            // The group name is prefix plus postfix, so it must match the string passed to
            // ExportContextualRibbonTabGroup and returned by GetEditingContexts. With prefix
            // "Control" it is "ControlSelectionContext".
            return new RibbonContextualTabGroup(ControlPrefix + ControlRibbonPostfix, ControlPrefix + " Tools", Color.FromArgb(255, 255, 233, 115));
        }

        /// <summary>
        /// <see cref="IContextualRibbonTabGroup.CreateTabs"/>
        /// </summary>
        public IEnumerable<RibbonTab> CreateTabs()
        {
            // Every call builds new tab objects, one per entry in TabNames and in the same order.
            // An empty TabNames gives no tabs.
            var newTabs = new List<RibbonTab>();
            foreach (var tabName in TabNames)
            {
                // The tab is matched only by its text, so a misspelt entry in TabNames yields a
                // tab that no content reaches.
                RibbonTab ribbonTab = new RibbonTab();
                //Set this to whatever (slash)Name(slash) is in the TabName list as defined (yes I realize this is a typo-prone & dependant method)
                ribbonTab.Text = tabName;
                newTabs.Add(ribbonTab);
            }
            return newTabs;
        }

        /// <summary>
        /// Tabs on the ribbon are named using these strings
        /// </summary>
        public virtual ReadOnlyCollection<string> TabNames { get { return _tabNames; } }

        /// <summary>
        /// Tab names shared by every control context unless a derived class overrides TabNames.
        /// </summary>
        private ReadOnlyCollection<string> _tabNames = new ReadOnlyCollection<string>(new[] {"Configuration", "Design"});

        /// <summary>
        /// Allows the default context weight to be changed in derived control selection contexts
        /// </summary>
        public virtual double RibbonContextWeight { get { return 0.7;} }
    }

    /// <summary>
    /// Defines the contents of contextual tabs shown when an arc is selected
    /// </summary>
    [ExportContextualRibbonTabGroup(ArcSelectionContext.ArcPrefix + ControlRibbonContext.ControlRibbonPostfix)]
    [WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    [WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    public class ArcSelectionContext : ControlRibbonContext
    {
        /// <summary>
        /// Prefix used to define relation to <see cref="ArcSelectionContext"/> in <see cref="IContextualRibbonTabGroup"/> methods
        /// </summary>
        public const string ArcPrefix = "Control";

        /// <summary>
        /// <see cref="ControlRibbonContext.ControlPrefix"/>
        /// </summary>
        public override string ControlPrefix { get { return ArcPrefix; } }
    }
}
