using System;
using System.ComponentModel;
using NationalInstruments;
using NationalInstruments.Restricted;
using Drawing = System.Drawing;
using NationalInstruments.UI.Converters;
using System.Drawing.Design;
using NationalInstruments.UI.Internal;
namespace NationalInstruments.UI
{
	/// <summary>
	/// A custom division that also carries its own grid line; the grid settings live on the shared
	/// Division object behind the base class.
	/// </summary>
	[
	System.Diagnostics.DebuggerDisplay("\\{Text={Text}}"),
	TypeConverter(typeof(AxisCustomDivisionConverter))
	]
	public class AxisCustomDivision : ScaleCustomDivision
	{
		/// <summary>
		/// Initializes a new instance of the AxisCustomDivision class.
		/// </summary>
		public AxisCustomDivision()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the AxisCustomDivision class.
		/// </summary>
		/// <param name="divisionValue">A divisionValue that is converted to a string representation that is displayed in the user interface</param>
		public AxisCustomDivision(double divisionValue) : base(divisionValue)
		{
		}

		/// <summary>
		/// Initializes a new instance of the AxisCustomDivision class.
		/// </summary>
		/// <param name="divisionValue"> Custom division graphical display location</param>
		/// <param name="text">The text that is displayed for this custom division</param>
		public AxisCustomDivision(double divisionValue, string text) : base(divisionValue, text)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the AxisCustomDivision class.
		/// </summary> 
        /// <param name="divisionValue">Custom division graphical display location</param>
		/// <param name="text">Text is the string to displayed at the position of the tick from DivisionValue</param>
		/// <param name="displayStyle">The display style of the custom division</param> 
		public AxisCustomDivision(double divisionValue, string text, CustomDivisionDisplayStyle displayStyle) : base(divisionValue, text, displayStyle)
		{
		}

		#region Properties

		/// <summary>
		/// Unlike Scale, these accessors make no disposal check and pass values straight to
		/// Division.
		/// </summary>
		[
		Description("Determines whether to display the grid."),
		Category("Appearance")
		]
		public bool GridVisible
		{
			get
			{
				return Division.GridVisible;
			}
			set
			{
				Division.GridVisible = value;
			}
		}
		
		/// <summary>
		/// Serialization state is kept per property in Division, under the keys defined on
		/// ScaleElement.DivisionBase.
		/// </summary>
		private bool ShouldSerializeGridVisible()
		{
			return Division.ShouldSerializeValue(ScaleElement.DivisionBase.PropertyGridVisible);
		}
		
		private void ResetGridVisible()
		{
			Division.ResetValue(ScaleElement.DivisionBase.PropertyGridVisible);
		}
		
		[
		Description("The color of the grid."),
		RefreshProperties(RefreshProperties.Repaint),
		Category("Appearance")
		]
		public Drawing.Color GridColor
		{
			get
			{
				return Division.GridColor;
			}
			set
			{
				Division.GridColor = value;
			}
		}
		
		private bool ShouldSerializeGridColor()
		{
			return Division.ShouldSerializeValue(ScaleElement.DivisionBase.PropertyGridColor);
		}
		
		private void ResetGridColor()
		{
			Division.ResetValue(ScaleElement.DivisionBase.PropertyGridColor);
		}
		
		[
		Editor("NationalInstruments.UI.Internal.Design.AxisCustomDivisionLineStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor)),
		Description("The line style of the grid."),
		Category("Appearance")
        ]
		public LineStyle GridLineStyle
		{
			get
			{
				return Division.GridLineStyle;
			}
			set
			{
                // Null is refused, so the grid always has a line style to draw with.
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }
				Division.GridLineStyle = value;
			}
		}
		
        private bool ShouldSerializeGridLineStyle()
		{
			return Division.ShouldSerializeValue(ScaleElement.DivisionBase.PropertyGridLineStyle);
		}
		
		private void ResetGridLineStyle()	
		{
			Division.ResetValue(ScaleElement.DivisionBase.PropertyGridLineStyle);
		}
		
		#endregion

		#region Methods
		/// <summary>
		/// Clones the AxisCustomDivision class.
		/// </summary>
		/// <returns>A cloned AxisCustomDivision object</returns>
		public override object Clone()
		{
            // The clone starts with default settings, and Division.Clone then copies this
            // division's state into the clone's own Division, so the two hold separate Division
            // objects.
            AxisCustomDivision clone = new AxisCustomDivision();
			Division.Clone(clone.Division);
            return clone;
		}

		#endregion
    }
}
