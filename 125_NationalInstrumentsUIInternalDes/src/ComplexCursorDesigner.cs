/*
 * Supplies the designer for complex cursors and shadows their Plot and Position properties.
 * Initialize copies the cursor's current values into the shadow store. PostFilterProperties then
 * redirects both properties to this designer's accessors, each with its own default value.
 * Auto-format adds the ComplexCursor appearance properties.
 */
using NationalInstruments.Restricted;
using System.Collections;
using System.ComponentModel;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// A Complex Cursor designer.
	/// </summary>
	internal class ComplexCursorDesigner : CursorDesigner
	{
		private const string PropertyNamePosition = "Position";
		private const string PropertyNamePlot = "Plot";
		
		
		/// <summary>
		/// The plot on which the ComplexCursor is situated.
		/// </summary>
		public ComplexPlot Plot
		{
			get 
			{ 
				// Reads the designer's shadow copy rather than the cursor's property, so
				// design-time edits are stored here.
				return (ComplexPlot)this.ShadowProperties[PropertyNamePlot];
			}
			set 
			{ 
				this.ShadowProperties[PropertyNamePlot] = value;
			}
		}
		
		/// <summary>
		/// The Complex Position of the ComplexCursor.
		/// </summary>
		public ComplexDouble Position
		{
			get 
			{ 
				return (ComplexDouble)this.ShadowProperties[PropertyNamePosition];
			}
			set 
			{ 
				this.ShadowProperties[PropertyNamePosition] = value;
			}
		}
		
		/// <inheritdoc />
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);

			ComplexCursor complexCursor = component as ComplexCursor;
			// The shadow values can only be filled after base.Initialize has run, which is why
			// these assignments follow that call.
			this.Plot = complexCursor.Plot;
			this.Position = complexCursor.Position;
		}
		
		/// <inheritdoc />
		protected override void PostFilterProperties(IDictionary properties)
		{
			PropertyDescriptor pdPlot = properties[PropertyNamePlot] as PropertyDescriptor;
			PropertyDescriptor pdPosition = properties[PropertyNamePosition] as PropertyDescriptor;
			if (pdPlot != null && pdPosition != null)
			{
				// Both properties are redirected only when both exist. The new descriptors read
				// and write through this designer's Plot and Position. Their default values, null
				// and ComplexGraphManager.DefaultPosition, decide whether a value counts as
				// changed for serialization and reset.
				properties[PropertyNamePlot] =
					TypeDescriptor.CreateProperty(typeof(ComplexCursorDesigner),
					pdPlot,
					new DefaultValueAttribute((string)null));
				properties[PropertyNamePosition] =
					TypeDescriptor.CreateProperty(typeof(ComplexCursorDesigner),
					pdPosition,
					new DefaultValueAttribute(ComplexGraphManager.DefaultPosition));
			}
			base.PostFilterProperties(properties);		
		}
		
		/// <inheritdoc />
		protected override void GenerateAutoFormatProperties()
		{
			base.GenerateAutoFormatProperties();
			GenerateAutoFormatAppearanceProperties(typeof(ComplexCursor));
		}
	}
}
