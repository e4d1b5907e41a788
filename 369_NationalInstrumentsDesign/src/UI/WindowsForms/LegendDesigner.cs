/*
 * Windows Forms designer for legends that seeds a new legend with one item and treats the items as
 * associated components. It adds snap lines around the item area and lets clicks on item symbols
 * reach the control. An "Edit Items ..." verb opens the Items property editor, and a legend
 * smart-tag list is built in InitializeDesignerActionList.
 */
namespace NationalInstruments.Design.UI.WindowsForms
{
	#region Using Directives

using System;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;

using NationalInstruments;
using NationalInstruments.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

	#endregion

	internal class LegendDesigner : ControlBaseDesigner
	{
		private const string PropertyNameItems = "Items";

        public LegendDesigner() : base() 
		{ 
			// Inserted at index 0 so it comes before any verbs added by the base constructor.
			this.Verbs.Insert(0, new DesignerVerb("Edit Items ...", new EventHandler(OnEditItemsClicked)));
		}

		protected override void InitializeNewComponentCore(IDictionary defaultValues)
		{
			base.InitializeNewComponentCore(defaultValues);
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			ILegend legend = Component as ILegend;

			// Seeds an item only when the new legend has none; the item is created through the
			// host so it is sited, and the Items change is reported before and after the add.
			if(host != null && (legend != null) && (legend.Items.Count == 0))
			{
				PropertyDescriptor pd = TypeDescriptor.GetProperties(legend)[LegendDesigner.PropertyNameItems];
				if(pd != null)
					RaiseComponentChanging(pd);

				LegendItem item = host.CreateComponent(typeof(LegendItem)) as LegendItem;
				
				PropertyDescriptor textDesc = TypeDescriptor.GetProperties(item)["Text"];
				if(textDesc != null)
					textDesc.SetValue(item, "Item 0");

				ComponentDesigner itemDesigner = host.GetDesigner(item) as ComponentDesigner;
                if (itemDesigner != null)
                    itemDesigner.InitializeNewComponent(defaultValues);

				legend.Items.Add(item);

				if(pd != null)
					RaiseComponentChanged(pd, null, item);

			}
		}

		public override System.Collections.ICollection AssociatedComponents
		{
			get
			{
				// Copies the base list and appends each item, so designer operations on associated
				// components include the legend's items.
				ArrayList list = new ArrayList(base.AssociatedComponents);
				ILegend legend = Component as ILegend;
				if(legend != null)
				{
					foreach(LegendItem item in legend.Items)
						list.Add(item);
				}

				return list;
			}
		}

		public override System.Collections.IList SnapLines
		{
			get
			{
				IList snapLines = base.SnapLines;
				ILegend legend = Control as ILegend;
				
				if(legend != null)
				{
					// Left and top lines follow the inner bounds; the bottom line follows the
					// lowest item.
					Rectangle innerBounds = legend.InnerBounds;
					snapLines.Add(new SnapLine(SnapLineType.Left, innerBounds.Left));
					snapLines.Add(new SnapLine(SnapLineType.Top, innerBounds.Top));
					snapLines.Add(new SnapLine(SnapLineType.Bottom, this.GetBottomSnapLineOffset(legend)));
				}
				
				return snapLines;
			}
		}

		/// <summary>
		/// Example: items with bottoms 20, 45 and 33 give 45; with no items, the inner bounds'
		/// bottom is used.
		/// </summary>
		private int GetBottomSnapLineOffset(ILegend legend)
		{
			int? bottomSnapLineOffset = null;	// get the important snap line info
			Rectangle ri;
			foreach(LegendItem item in legend.Items)
			{
				ri = item.GetBounds();
				if(!bottomSnapLineOffset.HasValue || (ri.Bottom > bottomSnapLineOffset.Value))
					bottomSnapLineOffset = ri.Bottom;
			}
			if(!bottomSnapLineOffset.HasValue)
				bottomSnapLineOffset = legend.InnerBounds.Bottom;

			return bottomSnapLineOffset.Value;
		}

		protected override DesignerActionList[] GetDesignerActionList()
		{
			return this.actionList;
		}

		protected override void InitializeDesignerActionList()
		{
			Legend c = Control as Legend;
			LegendDesignerActionList<Legend, LegendDesigner> designerActionList = new LegendDesignerActionList<Legend, LegendDesigner>(c, this);
			this.actionList = new DesignerActionList[] { designerActionList };
		}

		private void OnEditItemsClicked(object sender, EventArgs e)
		{
			this.LaunchModalPropertyEditor(LegendDesigner.PropertyNameItems);
		}

		protected override bool GetHitTest(Point point)
		{
			Legend legend = Control as Legend;

			// The point arrives in screen coordinates; returning true passes the mouse event to
			// the legend, so only item symbols respond at design time.
			point = legend.PointToClient(point);
			LegendHitTestInfo legendHitTestInfo = legend.HitTest(point.X, point.Y);

			return (legendHitTestInfo == LegendHitTestInfo.LegendItemSymbol || legendHitTestInfo == LegendHitTestInfo.LegendItemSymbolAndLabel);
		}
  
		/// <summary>
		/// Set by InitializeDesignerActionList and returned as is by GetDesignerActionList; null
		/// before that.
		/// </summary>
		DesignerActionList[] actionList;  // Stores ActionLists
	}
}
