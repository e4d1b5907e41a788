/*
 * Designs a legend control. It adds an Edit Items verb, seeds a newly dropped legend with one
 * item, and reports the legend's items and geometry to the design surface.
 * InitializeNewComponentCore creates the first LegendItem through the designer host and wraps the
 * addition in component-changing and component-changed notifications. AssociatedComponents adds
 * every item to the base set. SnapLines adds left and top lines from the inner bounds and a bottom
 * line from the lowest item, and GetHitTest gives the mouse to the control only over its right and
 * bottom hit areas.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
	internal class LegendDesigner : ControlBaseDesigner 
	{		
		private const string PropertyNameItems = "Items";

		private DesignerActionList [] _actionList;
		
		public LegendDesigner()
		{
			// The base constructor runs first, so inserting at index 0 puts this verb ahead of any
			// verbs the base designer already added.
			Verbs.Insert(0, new DesignerVerb("Edit Items ...", OnEditItemsClicked));
		}

		protected override void InitializeNewComponentCore(IDictionary defaultValues)
		{			
			base.InitializeNewComponentCore(defaultValues);

			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			ILegend legend = Component as ILegend;
			// Only a legend with no items is seeded; a legend that already holds items gets
			// nothing added.
			if (host != null && legend != null && legend.Items.Count == 0)
			{
				// Register the property as being changed before the default item is added.
				PropertyDescriptor changingProp1 = TypeDescriptor.GetProperties(legend)[PropertyNameItems];
				if (changingProp1 != null)
				{
					RaiseComponentChanging(changingProp1);
				}
			
				// Creating the item through the host sites it in the designer's container, so it
				// is named and handled like any designer-created component.
				LegendItem item = host.CreateComponent(typeof(LegendItem)) as LegendItem;
				PropertyDescriptor property = TypeDescriptor.GetProperties(item)["Text"];
				if (property != null)
				{
					property.SetValue(item, "Item 0");
				}

				// The item's own designer receives the same default values, so the item goes
				// through its new-component setup too.
				ComponentDesigner designer = host.GetDesigner(item) as ComponentDesigner;
				if (designer != null)
				{
					designer.InitializeNewComponent(defaultValues);
				}

				legend.Items.Add(item);

				if (changingProp1 != null)
				{
					// Reports a change from null to the new item, pairing with the changing
					// notification raised before the add.
					RaiseComponentChanged(changingProp1, null, item);
				}
			}
		}

		#region Overrides
        public override ICollection AssociatedComponents
        {
            get
            {
                // The base components are copied into a new list before the items are appended, so
                // this getter leaves the base collection untouched.
                ArrayList items = new ArrayList(base.AssociatedComponents);
               
                ILegend legend = Component as ILegend;
                if (legend != null)
                {
                    foreach (LegendItem item in legend.Items)
                    {
                        items.Add(item);
                    }
                }

                return items;
            }
        }

		public override IList SnapLines
		{
			get
			{
				// The legend-specific lines are appended to the list the base returned.
				IList snapLines = base.SnapLines;

				ILegend legend = Control as ILegend;
				if (legend != null)
				{
					// Top left snap lines are based off the inner bounds.
					Rectangle innerBounds = legend.InnerBounds;

					snapLines.Add(new SnapLine(SnapLineType.Left, innerBounds.Left));
					snapLines.Add(new SnapLine(SnapLineType.Top, innerBounds.Top));

					// Bottom snap edge needs to be based off the contents.
					snapLines.Add(new SnapLine(SnapLineType.Bottom, GetBottomSnapLineOffset(legend)));
				}

				return snapLines;
			}
		}

		protected override DesignerActionList[] GetDesignerActionList()
		{
			return _actionList;
		}

		protected override void InitializeDesignerActionList()
		{
            Legend legend = Control as Legend;
            LegendDesignerActionList<Legend,LegendDesigner> actionList = 
                new LegendDesignerActionList<Legend,LegendDesigner>(legend,this);
            _actionList = new DesignerActionList[] { actionList };
		}
		#endregion

		#region Event Handlers
		private void OnEditItemsClicked(object sender, EventArgs e)
		{
            LaunchModalPropertyEditor(PropertyNameItems);
		}
		#endregion 

		protected override bool GetHitTest(Point point)
		{
            Legend legend = Control as Legend;
			// The designer supplies the point in screen coordinates, and HitTest needs client
			// coordinates.
			point = legend.PointToClient(point);

			LegendHitTestInfo hitTestInfo = legend.HitTest(point.X, point.Y);
			// True means the control itself gets the mouse at that point, so only its right and
			// bottom areas respond at design time; everywhere else the designer handles selection
			// and dragging.
			return hitTestInfo == LegendHitTestInfo.Right ||
			       hitTestInfo == LegendHitTestInfo.Bottom;
		}

		/// <summary>
		/// Finds the greatest item bottom; for example, items whose bounds end at 20, 45 and 30
		/// give 45. With no items, it falls back to the bottom of the inner bounds.
		/// </summary>
		private static int GetBottomSnapLineOffset(ILegend legend)
		{
			int? bottomMost = null;
			foreach (LegendItem item in legend.Items)
			{
				Rectangle itemBounds = item.GetBounds();
				if (!bottomMost.HasValue || itemBounds.Bottom > bottomMost.Value)
				{
					bottomMost = itemBounds.Bottom;
				}
			}

			if (!bottomMost.HasValue)
				bottomMost = legend.InnerBounds.Bottom;

			return bottomMost.Value;
		}
	}
}
