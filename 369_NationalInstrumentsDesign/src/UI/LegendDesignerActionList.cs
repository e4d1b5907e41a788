using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using NationalInstruments.UI;
using NationalInstruments.Restricted;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Design.UI
{
	/// <summary>
    /// Declares the legend DesignerActionListBase for smart tags.
    /// </summary>
    /// <typeparam name="TControl"></typeparam>
    /// <typeparam name="TService"></typeparam>
    internal class LegendDesignerActionList<TControl, TService> : ControlBaseDesignerActionList<TControl, TService>
        where TControl : class, ILegend
        where TService : IDesignerActionServiceProvider
    {
        /// <summary>
        /// Scroll Bars category name that appears in the Common property grid.
        /// </summary>
        protected const string CategoryScrollBars = "Scroll Bars";
        //
        // Legend Member, Display, and Category Names
        //
        /// <summary>
        /// Member name for the ItemSize property of the graph.
        /// </summary>
        protected const string MemberNameItemSize = "ItemSize";
        /// <summary>
        /// Display name for the ItemSize property of the graph.
        /// </summary>
        protected const string DisplayNameItemSize = "Item Size";
        /// <summary>
        /// Member name for the Items property of the legend.
        /// </summary>
        protected const string MemberNameItems = "Items";
        /// <summary>
        /// Member name for the EditItems task alias.
        /// </summary>
        protected const string MemberNameItemsAlias = "EditItems";
        /// <summary>
        /// Display name for the EditItems action item.
        /// </summary>
        protected const string DisplayNameItems = "Edit Items ...";
        /// <summary>
        /// Member name for the ItemLayoutMode property of the legend.
        /// </summary>
        protected const string MemberNameItemLayoutMode = "ItemLayoutMode";
        /// <summary>
        /// Display name for the ItemLayoutMode property of the legend.
        /// </summary>
        protected const string DisplayNameItemLayoutMode = "Item Layout Mode";
        /// <summary>
        /// Member name for the HorizontalScrollMode property of the legend.
        /// </summary>
        protected const string MemberNameHorizontalScrollMode = "HorizontalScrollMode";
        /// <summary>
        /// Display name for the HorizontalScrollMode property of the legend.
        /// </summary>
        protected const string DisplayNameHorizontalScrollMode = "Horizontal Scroll Mode";
        /// <summary>
        /// Member name for the VerticalScrollMode property of the legend.
        /// </summary>
        protected const string MemberNameVerticalScrollMode = "VerticalScrollMode";
        /// <summary>
        /// Display name for the VerticalScrollMode property of the legend.
        /// </summary>
        protected const string DisplayNameVerticalScrollMode = "Vertical Scroll Mode";
        /// <summary>
        /// Member name for the ScrollBarStyle property of the legend.
        /// </summary>
        protected const string MemberNameScrollBarStyle = "ScrollBarStyle";
        /// <summary>
        /// Display name for the ScrollBarStyle property of the legend.
        /// </summary>
        protected const string DisplayNameScrollBarStyle = "Scroll Bar Style";
        /// <summary>
        /// Member name for the ScrollBarForeColor property of the legend.
        /// </summary>
        protected const string MemberNameScrollBarForeColor = "ScrollBarForeColor";
        /// <summary>
        /// Display name for the ScrollBarForeColor property of the legend.
        /// </summary>
        protected const string DisplayNameScrollBarForeColor = "Scroll Bar Foreground Color";
        /// <summary>
        /// Member name for the ScrollBarBackColor property of the legend.
        /// </summary>
        protected const string MemberNameScrollBarBackColor = "ScrollBarBackColor";
        /// <summary>
        /// Display name for the ScrollBarBackColor property of the legend.
        /// </summary>
        protected const string DisplayNameScrollBarBackColor = "Scroll Bar Background Color";
                
        /// <summary>
        /// Initializes a new instance of the LegendDesignerActionList class.
        /// </summary>
        /// <param name="target">
        /// Specifies the component the DesignerActionList targets.
        /// </param>
        /// <param name="designerService">
        /// Specifies the service used to apply DesignerActionItems to the target.
        /// </param>       
        public LegendDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }

        /// <summary>
        /// Creates a collection of DesignerActionItems based on the type of the target.
        /// </summary>        
        protected override void AddActionItems()
        {
            // These items pass no category, so they go in the default group ahead of the Scroll
            // Bars header.
            AddPropertyItem(
                "Border",
                "Border");
            AddPropertyItem(
                "Caption",
                "Caption");
            AddPropertyItem(
                MemberNameItemSize,
                DisplayNameItemSize);
            AddPropertyItem(
                MemberNameItemLayoutMode,
                DisplayNameItemLayoutMode);

            AddHeaderItem(
                CategoryScrollBars, 
                CategoryScrollBars);
            AddPropertyItem(
                MemberNameVerticalScrollMode,
                DisplayNameVerticalScrollMode,
                CategoryScrollBars);
            AddPropertyItem(
                MemberNameHorizontalScrollMode,
                DisplayNameHorizontalScrollMode,
                CategoryScrollBars);
            AddPropertyItem(
                MemberNameScrollBarStyle,
                DisplayNameScrollBarStyle,
                CategoryScrollBars);
            AddPropertyItem(
                MemberNameScrollBarForeColor,
                DisplayNameScrollBarForeColor,
                CategoryScrollBars);
            AddPropertyItem(
                MemberNameScrollBarBackColor,
                DisplayNameScrollBarBackColor,
                CategoryScrollBars);

            // The Edit Items verb is added last, so it shows after the scroll bar section.
            AddMethodItem(
                MemberNameItemsAlias, 
                DisplayNameItems, 
                CategoryDefault as string, 
                GetPropertyDescription(MemberNameItems), 
                false);
        }

        /// <summary>
        /// Gets and sets the ItemSize of the Legend. Intended only for use
        /// in the designer.
        /// </summary>
        public Size ItemSize
        {
            get
            {
                // Border and Caption have no wrapper property here, unlike ItemSize and the
                // members below.
                return GetPropertyValue<Size>(MemberNameItemSize);
            }
            set
            {
                SetPropertyValue(MemberNameItemSize, value);
            }
        }

        /// <summary>
        /// Launches the property grid to allow editing of the items.
        /// </summary>
        public void EditItems()
        {
            // The panel's items are cleared before the items collection editor opens, so the panel
            // is rebuilt to reflect any edits.
            Items.Clear();
            DesignUtility.LaunchEditor(Target, MemberNameItems);
        }

        /// <summary>
        /// Gets and sets the ItemLayoutMode of the Legend. Intended only for use
        /// in the designer.
        /// </summary>
        public LegendItemLayoutMode ItemLayoutMode
        {
            get
            {
                return GetPropertyValue<LegendItemLayoutMode>(MemberNameItemLayoutMode);
            }
            set
            {
                SetPropertyValue(MemberNameItemLayoutMode, value);
            }
        }

        /// <summary>
        /// Gets and sets the HorizontalScrollMode of the Legend. Intended only for use
        /// in the designer.
        /// </summary>
        public ScrollMode HorizontalScrollMode
        {
            get
            {
                return GetPropertyValue<ScrollMode>(MemberNameHorizontalScrollMode);
            }
            set
            {
                SetPropertyValue(MemberNameHorizontalScrollMode, value);
            }
        }

        /// <summary>
        /// Gets and sets the VerticalScrollMode of the Legend. Intended only for use
        /// in the designer.
        /// </summary>
        public ScrollMode VerticalScrollMode
        {
            get
            {
                return GetPropertyValue<ScrollMode>(MemberNameVerticalScrollMode);
            }
            set
            {
                SetPropertyValue(MemberNameVerticalScrollMode, value);
            }
        }

        /// <summary>
        /// Gets and sets the ScrollBarStyle of the Legend. Intended only for use
        /// in the designer.
        /// </summary>
        public ScrollBarStyle ScrollBarStyle
        {
            get
            {
                return GetPropertyValue<ScrollBarStyle>(MemberNameScrollBarStyle);
            }
            set
            {
                SetPropertyValue(MemberNameScrollBarStyle, value);
            }
        }
        
        /// <summary>
        /// Gets and sets the ScrollBarForeColor of the Legend. Intended only for use
        /// in the designer.
        /// </summary>
        public Color ScrollBarForeColor
        {
            get
            {
                return GetPropertyValue<Color>(MemberNameScrollBarForeColor);
            }
            set
            {
                SetPropertyValue(MemberNameScrollBarForeColor, value);
            }
        }

        /// <summary>
        /// Gets and sets the ScrollBarBackColor of the Legend. Intended only for use
        /// in the designer.
        /// </summary>
        public Color ScrollBarBackColor
        {
            get
            {
                return GetPropertyValue<Color>(MemberNameScrollBarBackColor);
            }
            set
            {
                SetPropertyValue(MemberNameScrollBarBackColor, value);
            }
        }
    }
}
