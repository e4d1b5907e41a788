using System.Linq;
using System.Reflection;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Styles;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.UI.Common;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    /// <summary>
    /// Extends DevExpress.XtraBars.Ribbon.RibbonControl with IXRIDEX-specific behavior
    /// </summary>
    [ToolboxItem(true)]
    public class IxridexRibbonControl : RibbonControl, ICustomLocalizationProvider
    {
        /// <summary>
        /// These constants feed both the constructor and the DefaultValue attributes. They must
        /// match, or the designer serializes values that are really defaults.
        /// </summary>
        private const bool DefaultAutoHideEmptyItems = true;
        private const RibbonControlStyle DefaultRibbonStyle = RibbonControlStyle.Office2010;
        private const DefaultBoolean DefaultShowExpandCollapseButton = DefaultBoolean.False;
        private const RibbonQuickAccessToolbarLocation DefaultToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;

        /// <summary>
        /// Initializes this class
        /// </summary>
        static IxridexRibbonControl()
        {
            // IXRIDEX skin initialization
            if (ControlUtils.IsDesignTime)
            {
                // Design-time only...create a IXRIDEX version of each BarItem type prefixed with "IXRIDEX ".
                // (duplicates the caption, image and other properties, painter information)
                BarManagerPaintStyle paintStyle = BarAndDockingController.Default.PaintStyles["Skin"];
                // Design time only. This finds every BarItem subclass in this assembly and
                // registers it in the skin paint style under its own type name. It copies the info
                // of its direct base type and prefixes the caption with "IXRIDEX ".
                foreach (var barItemType in Assembly.GetExecutingAssembly().GetTypes().Where(type => type.IsSubclassOf(typeof(BarItem))))
                {
                    BarItemInfo barItemInfo = paintStyle.ItemInfoCollection[barItemType.BaseType.Name];
                    // Types whose direct base type has no entry in the paint style are skipped. So
                    // are names already registered, so no entry is added twice.
                    if (barItemInfo != null && !paintStyle.ItemInfoCollection.Contains(barItemType.Name))
                    {
                        paintStyle.ItemInfoCollection.Add(new BarItemInfo(barItemType.Name, "IXRIDEX " + barItemInfo.Caption, barItemInfo.ImageIndex,
                            barItemType, barItemInfo.LinkType, barItemInfo.ViewInfoType, barItemInfo.LinkPainter, barItemInfo.DesignTimeVisible, barItemInfo.SupportRibbon));
                    }
                }
            }
        }

        /// <summary>
        /// Initializes this IxridexRibbonControl
        /// </summary>
        public IxridexRibbonControl()
        {
            // Default values
            AutoHideEmptyItems = DefaultAutoHideEmptyItems;
            RibbonStyle = DefaultRibbonStyle;
            ShowExpandCollapseButton = DefaultShowExpandCollapseButton;
            ToolbarLocation = DefaultToolbarLocation;
        }
        /// <summary>
        /// Controls the behavior of hiding/showing pages based on the Visible state of child items.
        /// </summary>
        [DefaultValue( DefaultAutoHideEmptyItems )]
        public new bool AutoHideEmptyItems
        {
            get { return base.AutoHideEmptyItems; }
            set { base.AutoHideEmptyItems = value; }
        }

        /// <summary>
        /// Controls the appearance of the Ribbon Control
        /// </summary>
        [DefaultValue( DefaultRibbonStyle )]
        public new RibbonControlStyle RibbonStyle
        {
            get { return base.RibbonStyle; }
            set { base.RibbonStyle = value; }
        }
        
        /// <summary>
        /// Ribbon's expand/collapse button visibility
        /// </summary>
        [DefaultValue( DefaultShowExpandCollapseButton )]
        public new DefaultBoolean ShowExpandCollapseButton
        {
            get { return base.ShowExpandCollapseButton; }
            set { base.ShowExpandCollapseButton = value; }
        }

        /// <summary>
        /// Ribbon's quick access toolbar location
        /// </summary>
        [DefaultValue( DefaultToolbarLocation )]
        public new RibbonQuickAccessToolbarLocation ToolbarLocation
        {
            get { return base.ToolbarLocation; }
            set { base.ToolbarLocation = value; }
        }

        /// <summary>
        /// Indicates whether keyboard access (alt key, f10 key, key tips) is allowed
        /// </summary>
        [DefaultValue( true )]
        [Description("Indicates whether keyboard access is allowed")]
        public bool AllowKeyboardAccess
        {
            get
            {
                // The setter always changes these three flags together. The assertion flags any
                // code that changed one of them on its own. The getter reports true only when all
                // three are true.
                Logger.AssertTrue(Manager.UseAltKeyForMenu == Manager.UseF10KeyForMenu &&
                    Manager.UseF10KeyForMenu == this.AllowKeyTips,
                    "UseAltKeyForMenu, UseF10KeyForMenu, and AllowKeyTips should be in sync");
                return Manager.UseAltKeyForMenu && Manager.UseF10KeyForMenu && this.AllowKeyTips;
            }
            set
            {
                // UseAltKeyForMenu, UseF10KeyForMenu and AllowKeyTips are always set together to
                // keep the invariant that the getter asserts.
                Manager.UseAltKeyForMenu = value;
                Manager.UseF10KeyForMenu = value;
                this.AllowKeyTips = value;
            }
        }

        /// <summary>
        /// Indicates whether keyboard access is allowed
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool AllowKeyTips
        {
            get { return base.AllowKeyTips; }
            set { base.AllowKeyTips = value; }
        }

        /// <summary>
        /// Gets the ribbon's expand/collapse button
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new BarButtonItem ExpandCollapseItem
        {
            get { return base.ExpandCollapseItem; }
        }

        /// <summary>
        /// Localize resource lookup strings
        /// </summary>
        public void Localize()
        {
            // The typed foreach casts each element. Every page must be a IxridexRibbonPage and every
            // group a IxridexRibbonPageGroup, or an InvalidCastException is thrown.
            foreach (IxridexRibbonPage page in Pages)
            {
                page.Text = Localizer.GetString(page.ResourceLookupString);
                foreach (IxridexRibbonPageGroup group in page.Groups)
                {
                    group.Text = Localizer.GetString(group.ResourceLookupString);
                }
            }

            // Only items that implement ILocalizable get a new caption. Other items keep their
            // captions.
            foreach (BarItem item in this.Items.OfType<ILocalizable>())
            {
                item.Caption = Localizer.GetString(((ILocalizable)item).ResourceLookupString);
            }
        }

        protected override void OnPageAdded(RibbonPage page)
        {
            base.OnPageAdded(page);
        }

        protected override void OnGroupAdded(RibbonPageGroup group)
        {
            base.OnGroupAdded(group);
        }
    }
}
