/*
 * Builds the designer smart-tag list for legend controls. AddActionItems adds four general
 * entries, then a "Scroll Bars" header followed by five scroll-bar entries in that category, and
 * finally an "Edit Items ..." method entry. The typed properties relay to the target's properties
 * of the same names through GetPropertyValue and SetPropertyValue. Border and Caption are added by
 * literal name and have no relay property in this class. EditItems is the method behind the last
 * entry and opens the collection editor for the target's Items.
 */
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    internal class LegendDesignerActionList<TControl, TService> : ControlBaseDesignerActionList<TControl, TService>
        where TControl : class, ILegend
        where TService : IDesignerActionServiceProvider
    {
        #region Constants
        /// <summary>
        /// Serves both as the category key and as the header's display text in AddHeaderItem.
        /// </summary>
        protected const string CategoryScrollBars = "Scroll Bars";

        protected const string MemberNameItemSize = "ItemSize";
        protected const string DisplayNameItemSize = "Item Size";
        /// <summary>
        /// Not added as a property entry. It is used only to fetch the description shown on the
        /// Edit Items entry and to name the collection the editor opens.
        /// </summary>
        protected const string MemberNameItems = "Items";
        /// <summary>
        /// Equals the name of the EditItems method below, which the entry added with it stands for.
        /// </summary>
        protected const string MemberNameEditItems = "EditItems";
        protected const string DisplayNameEditItems = "Edit Items ...";

        protected const string MemberNameItemLayoutMode = "ItemLayoutMode";
        protected const string DisplayNameItemLayoutMode = "Item Layout Mode";

        protected const string MemberNameHorizontalScrollMode = "HorizontalScrollMode";
        protected const string DisplayNameHorizontalScrollMode = "Horizontal Scroll Mode";
        protected const string MemberNameVerticalScrollMode = "VerticalScrollMode";
        protected const string DisplayNameVerticalScrollMode = "Vertical Scroll Mode";
        protected const string MemberNameScrollBarStyle = "ScrollBarStyle";
        protected const string DisplayNameScrollBarStyle = "Scroll Bar Style";
        protected const string MemberNameScrollBarForeColor = "ScrollBarForeColor";
        protected const string DisplayNameScrollBarForeColor = "Scroll Bar Foreground Color";
        protected const string MemberNameScrollBarBackColor = "ScrollBarBackColor";
        protected const string DisplayNameScrollBarBackColor = "Scroll Bar Background Color";
        #endregion

        #region Constructor

        public LegendDesignerActionList(TControl target, TService designerService) :
            base(target, designerService)
        {
        }

        #endregion

        #region Base Class Overrides

        protected override void AddActionItems()
        {
            AddPropertyItem("Border", "Border");
            AddPropertyItem("Caption", "Caption");
            AddPropertyItem(MemberNameItemSize, DisplayNameItemSize);
            AddPropertyItem(MemberNameItemLayoutMode, DisplayNameItemLayoutMode);

            // The header shares CategoryScrollBars with the five entries that follow it. The
            // general entries above and the Edit Items entry use no category or CategoryDefault.
            AddHeaderItem(CategoryScrollBars, CategoryScrollBars);
            AddPropertyItem(MemberNameVerticalScrollMode, DisplayNameVerticalScrollMode, CategoryScrollBars);
            AddPropertyItem(MemberNameHorizontalScrollMode, DisplayNameHorizontalScrollMode, CategoryScrollBars);
            AddPropertyItem(MemberNameScrollBarStyle, DisplayNameScrollBarStyle, CategoryScrollBars);
            AddPropertyItem(MemberNameScrollBarForeColor, DisplayNameScrollBarForeColor, CategoryScrollBars);
            AddPropertyItem(MemberNameScrollBarBackColor, DisplayNameScrollBarBackColor, CategoryScrollBars);

            // The entry's description is looked up from the target's Items property each time the
            // list is built, rather than held as a constant.
            AddMethodItem(MemberNameEditItems, DisplayNameEditItems, CategoryDefault,
                GetPropertyDescription(MemberNameItems), false);
        }

        #endregion

        #region Public Members
        public Size ItemSize
        {
            get { return GetPropertyValue<Size>(MemberNameItemSize); }
            set { SetPropertyValue(MemberNameItemSize, value); }
        }

        public void EditItems()
        {
            // The list's own Items are cleared before the editor opens. Target must be an
            // IComponent here, because the explicit cast throws InvalidCastException otherwise.
            Items.Clear();
            DesignUtility.LaunchEditor((System.ComponentModel.IComponent)Target, MemberNameItems);
        }

        public LegendItemLayoutMode ItemLayoutMode
        {
            get { return GetPropertyValue<LegendItemLayoutMode>(MemberNameItemLayoutMode); }
            set { SetPropertyValue(MemberNameItemLayoutMode, value); }
        }

        public ScrollMode HorizontalScrollMode
        {
            get { return GetPropertyValue<ScrollMode>(MemberNameHorizontalScrollMode); }
            set { SetPropertyValue(MemberNameHorizontalScrollMode, value); }
        }

        public ScrollMode VerticalScrollMode
        {
            get { return GetPropertyValue<ScrollMode>(MemberNameVerticalScrollMode); }
            set { SetPropertyValue(MemberNameVerticalScrollMode, value); }
        }

        public ScrollBarStyle ScrollBarStyle
        {
            get { return GetPropertyValue<ScrollBarStyle>(MemberNameScrollBarStyle); }
            set { SetPropertyValue(MemberNameScrollBarStyle, value); }
        }

        public System.Drawing.Color ScrollBarForeColor
        {
            get { return GetPropertyValue<System.Drawing.Color>(MemberNameScrollBarForeColor); }
            set { SetPropertyValue(MemberNameScrollBarForeColor, value); }
        }

        public System.Drawing.Color ScrollBarBackColor
        {
            get { return GetPropertyValue<System.Drawing.Color>(MemberNameScrollBarBackColor); }
            set { SetPropertyValue(MemberNameScrollBarBackColor, value); }
        }
        #endregion
    }
}
