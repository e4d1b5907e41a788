#region Using directives

using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using NationalInstruments.UI;
using NationalInstruments.Restricted;

#endregion

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// CursorDesigner class which handles Design-time editing of Complex Cursors.
	/// </summary>
	/// <remarks>This class is responsible for exposing the Plot and Position properties as well as
	/// hiding the XPosition and YPosition properties.</remarks>
	internal class ComplexCursorDesigner : CursorDesigner
	{		
		/// <summary>
		/// Property name constant for the Position property of a ComplexCursor.
		/// </summary>
		private const string PositionProperty = "Position";
		/// <summary>
		/// Property name constant for the Plot property of a ComplexCursor.
		/// </summary>
		private const string PlotProperty = "Plot";

		/// <summary>
		/// Gets/sets the Plot reference held in Shadow Properties.
		/// </summary>
		public ComplexPlot Plot
		{
			get { return (ComplexPlot) this.ShadowProperties[PlotProperty]; }
			set { this.ShadowProperties[PlotProperty] = value; }
		}

		/// <summary>
		/// Gets/sets the Position held in Shadow Properties.
		/// </summary>		
		public ComplexDouble Position
		{
			get { return (ComplexDouble)this.ShadowProperties[PositionProperty]; }
			set	{ this.ShadowProperties[PositionProperty] = value; 	}
		}

		/// <inheritdoc/>
		public override void Initialize(IComponent component)
		{
			// The base designer must be set up before the shadow properties are written.
			base.Initialize(component);

			// The cast is not checked, so this designer must only be attached to ComplexCursor
			// components.
			ComplexCursor cursor = component as ComplexCursor;

			// Copy the current values into shadow properties so the property grid reads and writes
			// the designer's copies.
			this.Plot = cursor.Plot;
			this.Position = cursor.Position;
		}

		/// <inheritdoc/>
		protected override void PostFilterProperties(IDictionary properties)
		{
			PropertyDescriptor plotPropertyDescriptor = properties[PlotProperty] as PropertyDescriptor;
			PropertyDescriptor positionPropertyDescriptor = properties[PositionProperty] as PropertyDescriptor;

			// Both descriptors must exist; if either was filtered out, neither is replaced.
			if (plotPropertyDescriptor != null && positionPropertyDescriptor != null)
			{                
				// Rebinding to the designer type routes the property through the shadow accessors
				// above and gives it a default value so it is not serialized when unchanged.
				properties[PositionProperty] = TypeDescriptor.CreateProperty(typeof(ComplexCursorDesigner), positionPropertyDescriptor, 
					new DefaultValueAttribute(ComplexGraphManager.DefaultPosition));
                // A null default means an unassigned plot is treated as the default and not
                // persisted.
                properties[PlotProperty] = TypeDescriptor.CreateProperty(typeof(ComplexCursorDesigner), plotPropertyDescriptor, 
                    new DefaultValueAttribute((string)null));
			}

			base.PostFilterProperties(properties);
		}
	}
}
