using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using NationalInstruments.Design.UI;
using NationalInstruments.UI;
using Xunit;

namespace NationalInstruments.Design.Tests
{
	// The designers of the graphs' sub-objects, on sub-objects made in the test (they check no licence): their verbs and
	// the values they shadow for the Properties window; and an auto format applied to a plot.
	public class DesignerTests
	{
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
		public void TheAxisDesignersShadowTheModeAgainstTheLooseAutoScaleDefault()
		{
			using (XAxis axis = new XAxis())
			using (AxisDesigner designer = new AxisDesigner())
			{
				axis.Mode = AxisMode.Fixed;
				designer.Initialize(axis);
				Assert.Equal(new[] { "Edit Custom Divisions ..." }, designer.Verbs.Cast<DesignerVerb>().Select(v => v.Text));
				Assert.Equal(AxisMode.Fixed, designer.Mode);

				PropertyDescriptor mode = (PropertyDescriptor)FilteredProperties(designer, axis)["Mode"];
				Assert.Equal(typeof(AxisDesigner), mode.ComponentType);
				Assert.Equal(AxisMode.AutoScaleLoose, ((DefaultValueAttribute)mode.Attributes[typeof(DefaultValueAttribute)]).Value);

				// The Properties window writes the designer's copy; the axis keeps its mode while designing.
				designer.Mode = AxisMode.AutoScaleExact;
				Assert.Equal(AxisMode.Fixed, axis.Mode);
			}

			using (ComplexXAxis axis = new ComplexXAxis())
			using (ComplexAxisDesigner designer = new ComplexAxisDesigner())
			{
				axis.Mode = AxisMode.AutoScaleExact;
				designer.Initialize(axis);
				Assert.Equal(AxisMode.AutoScaleExact, designer.Mode);
			}
		}

		[Fact]
		public void ThePlotDesignerTakesItsScalingDefaultsFromThePlot()
		{
			using (XAxis xAxis = new XAxis())
			using (YAxis yAxis = new YAxis())
			using (WaveformPlot plot = new WaveformPlot(xAxis, yAxis))
			using (CartesianPlotDesigner designer = new CartesianPlotDesigner())
			{
				plot.CanScaleYAxis = false;
				designer.Initialize(plot);
				Assert.True(designer.CanScaleXAxis);
				Assert.False(designer.CanScaleYAxis);

				IDictionary properties = FilteredProperties(designer, plot);
				PropertyDescriptor canScaleY = (PropertyDescriptor)properties["CanScaleYAxis"];
				Assert.Equal(false, ((DefaultValueAttribute)canScaleY.Attributes[typeof(DefaultValueAttribute)]).Value);
				Assert.False(canScaleY.ShouldSerializeValue(designer));
				designer.CanScaleYAxis = true;
				Assert.True(canScaleY.ShouldSerializeValue(designer));
				Assert.False(plot.CanScaleYAxis);
			}
		}

		// A preset as the graph auto formats are written: it sets the plot's colour, then reads it back once applied.
		private sealed class RedPlotAutoFormat : ComponentAutoFormat
		{
			public Color ColorAfterApply;

			public override string Name { get { return "Red"; } }
			public override string Description { get { return "A red plot."; } }

			protected override void ApplyChanges(IComponent component)
			{
				((WaveformPlot)component).LineColor = Color.Red;
			}

			protected override void OnAfterApplyChanges(IComponent component)
			{
				ColorAfterApply = ((WaveformPlot)component).LineColor;
			}
		}

		[Fact]
		public void AnAutoFormatResetsThePlotBeforeApplyingItsPreset()
		{
			using (XAxis xAxis = new XAxis())
			using (YAxis yAxis = new YAxis())
			using (WaveformPlot plot = new WaveformPlot(xAxis, yAxis))
			{
				float defaultWidth = plot.LineWidth;
				plot.LineWidth = defaultWidth + 2;
				plot.LineColor = Color.Green;

				RedPlotAutoFormat format = new RedPlotAutoFormat();
				format.Format(plot, (System.IServiceProvider)null);

				// What the preset doesn't set goes back to its default; what it sets is seen after it is applied.
				Assert.Equal(defaultWidth, plot.LineWidth);
				Assert.Equal(Color.Red, plot.LineColor);
				Assert.Equal(Color.Red, format.ColorAfterApply);
				Assert.Throws<System.ArgumentNullException>(() => format.Format(null));
			}
		}
	}
}
