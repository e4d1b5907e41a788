/*
 * Each test builds a designer over a component, initializes it, and then reads its verbs, its
 * filtered property descriptors or its auto format list. FilteredProperties gives the view the
 * Properties window gets: the component's own descriptors, then whatever the designer's
 * post-filter replaces. The two mode tests also set the designer's Mode and check that the
 * component's Mode stays as it was.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using NationalInstruments.UI.Internal.Design;
using Xunit;

namespace NationalInstruments.UI.Design.Tests
{
	// The designers of the graphs' sub-objects, on sub-objects made in the test (they check no licence): their verbs,
	// the mode they shadow for the Properties window, and the properties an auto format may set.
	public class DesignerTests
	{
		/// <summary>
		/// The table is keyed by property name, as PostFilterProperties expects. A designer that
		/// shadows a property puts its own descriptor under the same name, and that is how the
		/// tests find "Mode".
		/// </summary>
		private static IDictionary FilteredProperties(ComponentDesigner designer, object component)
		{
			Hashtable properties = new Hashtable();
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(component))
			{
				properties[property.Name] = property;
			}
			((IDesignerFilter)designer).PostFilterProperties(properties);
			return properties;
		}

		[Fact]
		public void TheColorScaleDesignerShadowsTheModeAndOffersItsEditors()
		{
			using (ColorScale colorScale = new ColorScale())
			using (ColorScaleDesigner designer = new ColorScaleDesigner())
			{
				designer.Initialize(colorScale);
				Assert.Equal(new[] { "Edit ColorMap ...", "Edit Custom Divisions ..." }, designer.Verbs.Cast<DesignerVerb>().Select(v => v.Text));
				Assert.Equal(ColorScaleMode.Fixed, designer.Mode);

				// The Properties window reads and writes the designer's copy of Mode, against the designer's default.
				PropertyDescriptor mode = (PropertyDescriptor)FilteredProperties(designer, colorScale)["Mode"];
				// The component type is the designer, not ColorScale, which shows the descriptor
				// was replaced and not just copied from the component.
				Assert.Equal(typeof(ColorScaleDesigner), mode.ComponentType);
				Assert.Equal(ColorScaleMode.Smooth, ((DefaultValueAttribute)mode.Attributes[typeof(DefaultValueAttribute)]).Value);

				designer.Mode = ColorScaleMode.AutoScaleExact;
				Assert.Equal(ColorScaleMode.AutoScaleExact, designer.Mode);
				Assert.Equal(ColorScaleMode.Fixed, colorScale.Mode);
			}
		}

		[Fact]
		public void TheIntensityAxisDesignerStartsFromTheAxisModeAndKeepsItsOwnCopy()
		{
			using (IntensityXAxis axis = new IntensityXAxis())
			using (IntensityAxisDesigner designer = new IntensityAxisDesigner())
			{
				axis.Mode = IntensityAxisMode.AutoScaleExact;
				designer.Initialize(axis);
				Assert.Equal("Edit Custom Divisions ...", designer.Verbs[0].Text);
				Assert.Equal(IntensityAxisMode.AutoScaleExact, designer.Mode);

				PropertyDescriptor mode = (PropertyDescriptor)FilteredProperties(designer, axis)["Mode"];
				Assert.Equal(IntensityAxisMode.EvenlySpacedDivisions, ((DefaultValueAttribute)mode.Attributes[typeof(DefaultValueAttribute)]).Value);
				// The descriptor's component is the designer. It holds AutoScaleExact against the
				// EvenlySpacedDivisions default, so the value would be serialized.
				Assert.True(mode.ShouldSerializeValue(designer));

				designer.Mode = IntensityAxisMode.Fixed;
				Assert.Equal(IntensityAxisMode.AutoScaleExact, axis.Mode);
			}
		}

		[Fact]
		public void AnAutoFormatMaySetThePlotsWritableAppearanceProperties()
		{
			using (XAxis xAxis = new XAxis())
			using (YAxis yAxis = new YAxis())
			using (WaveformPlot plot = new WaveformPlot(xAxis, yAxis))
			using (PlotDesigner designer = new PlotDesigner())
			{
				designer.Initialize(plot);
				IList<PropertyDescriptorTargetAggregate> properties = designer.GetAutoFormatProperties();

				// Each entry pairs a descriptor with the object it is set on. LineColor must
				// target the plot itself.
				PropertyDescriptorTargetAggregate lineColor = properties.Single(p => p.Descriptor.Name == "LineColor");
				Assert.Same(plot, lineColor.Target);
				// No entry may be read-only, and each must be in Appearance as its target's own
				// descriptor reports it.
				Assert.All(properties, p => Assert.False(p.Descriptor.IsReadOnly, p.Descriptor.Name));
				Assert.All(properties, p => Assert.Equal("Appearance", TypeDescriptor.GetProperties(p.Target)[p.Descriptor.Name].Category));
				// The list is made once and handed out again.
				Assert.Same(properties, designer.GetAutoFormatProperties());
			}
		}
	}
}
