using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.Design.UI;
using NationalInstruments;
using NationalInstruments.UI;
using Xunit;

namespace NationalInstruments.Design.Tests
{
	// Negative time spans shown and edited in the Properties window, and the boxes of a range open at one end.
	public class NegativeTimeSpanAndRangeEditorTests
	{
		// The Properties window's editor service; closing the drop-down at once is a user who changes nothing.
		private sealed class EditorService : IWindowsFormsEditorService, IServiceProvider
		{
			public void CloseDropDown() { }
			public void DropDownControl(Control control) { }
			public DialogResult ShowDialog(Form dialog) { return DialogResult.Cancel; }
			public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
		}

		[Fact]
		public void ANegativeTimeSpanIsShownWithOneSignAndReadsBack()
		{
			FormattedTimeSpanConverter converter = new FormattedTimeSpanConverter();
			TimeSpan span = -new TimeSpan(0, 1, 30, 0, 250);
			Assert.Equal("-01:30:00.250", converter.ConvertTo(null, CultureInfo.InvariantCulture, span, typeof(string)));
			Assert.Equal(span, converter.ConvertFrom(null, CultureInfo.InvariantCulture, "-01:30:00.250"));
			Assert.Equal("-1.02:00:00.000", converter.ConvertTo(null, CultureInfo.InvariantCulture, -new TimeSpan(1, 2, 0, 0), typeof(string)));
		}

		[Fact]
		public void ANegativeTimeSpanComesBackUnchangedFromItsEditor()
		{
			EditorService service = new EditorService();
			TimeSpan span = -new TimeSpan(1, 2, 3, 4, 5);
			Assert.Equal(span, new NationalInstruments.Design.TimeSpanEditor().EditValue(null, service, span));
		}

		[Fact]
		public void AComplexValueClosedWithoutEditsKeepsItsLastDigits()
		{
			ComplexDouble value = new ComplexDouble(0.1 + 0.2, 1.0 / 3.0);
			Assert.Equal(value, new NationalInstruments.Design.ComplexDoubleEditorUI(value).Value);
			Assert.Equal(value, new NationalInstruments.Design.UI.ComplexDoubleEditorUI(value).Value);
		}

		[Fact]
		public void TheBoxOfAnOpenEndLiesBeyondTheFiniteEnd()
		{
			// The box of the open end is what the range takes when the user gives that end a value;
			// until then the end stays open.
			RangeEditorUI above = new RangeEditorUI(15, double.PositiveInfinity);
			Assert.Equal("25", above.Controls.Find("_textboxMaximum", true)[0].Text);
			Assert.Equal(double.PositiveInfinity, above.Maximum);
			Assert.Equal("20", new RangeEditorUI(10, double.PositiveInfinity).Controls.Find("_textboxMaximum", true)[0].Text);
			RangeEditorUI below = new RangeEditorUI(double.NegativeInfinity, -15);
			Assert.Equal("-25", below.Controls.Find("_textboxMinimum", true)[0].Text);
		}
	}
}
