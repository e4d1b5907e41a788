using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using NationalInstruments.UI.Internal;
using NationalInstruments.Restricted;
using ExceptionBuilder = NationalInstruments.UI.Internal.ExceptionBuilder;
using DivisionBase = NationalInstruments.UI.Internal.ScaleElement.DivisionBase;

namespace NationalInstruments.UI
{    
	/// <summary>Represents the major or minor divisions for the axis scale. </summary>
	[DebuggerDisplay("\\{Base={Base} Interval={Interval}}")]
	public class AxisDivisions : ScaleDivisions
	{
		/// <summary>
		/// Grid settings are stored on the same element built by the ScaleDivisions constructor;
		/// this type adds only the grid properties.
		/// </summary>
		internal AxisDivisions(Internal.ScaleElement element) : base(element)
		{
		}

		#region Properties
		/// <summary>Gets or sets whether to display the grid.</summary>
		/// <remarks>The tick mark divisions must be visible in order for GridVisible to show grid lines.</remarks>
		/// <value>true if the grid is displayed; otherwise false. The default is true.</value>
		[Category("Appearance"), NotifyParentProperty(true), Description("Determines whether to display the grid.")]
		public bool GridVisible
		{
			// Grid lines depend on tick visibility as well; this flag alone does not draw them.
			get { return Division.GridVisible; }
			set { Division.GridVisible = value; }
		}
		private bool ShouldSerializeGridVisible()
		{
			return Division.ShouldSerializeValue(DivisionBase.PropertyGridVisible);
		}
		private void ResetGridVisible()
		{
			Division.ResetValue(DivisionBase.PropertyGridVisible);
		}

		/// <summary>Gets or sets the color of the grid.</summary>
		/// <value>A Color structure that represents the color of the grid.</value>
		[Category("Appearance"), NotifyParentProperty(true), Description("The color of the grid."), RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Color GridColor
		{
			get { return Division.GridColor; }
			set { Division.GridColor = value; }
		}
		private bool ShouldSerializeGridColor()
		{
			return Division.ShouldSerializeValue(DivisionBase.PropertyGridColor);
		}
		private void ResetGridColor()
		{
			Division.ResetValue(DivisionBase.PropertyGridColor);
		}

		/// <summary>Gets or sets the line style of the grid.</summary>
		/// <value>A LineStyle. The default is LineStyle.Dash.</value>
		[Category("Appearance"), Editor("NationalInstruments.UI.Internal.Design.AxisDivisionsLineStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor)), Description("The line style of the grid."), NotifyParentProperty(true)]
		public LineStyle GridLineStyle
		{
			get { return Division.GridLineStyle; }
			set
			{ 
				// Null is refused so the grid always has a line style to draw with.
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
		    	Division.GridLineStyle = value;
			}
		}
		private bool ShouldSerializeGridLineStyle()
		{
			return Division.ShouldSerializeValue(DivisionBase.PropertyGridLineStyle);
		}
		private void ResetGridLineStyle()
		{
			Division.ResetValue(DivisionBase.PropertyGridLineStyle);
		}

		#endregion
	}
}
