using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI.Internal.Design;
using Xunit;

namespace NationalInstruments.UI.Design.Tests
{
	// The collection editors' rule for the items they set, the time span, flags and range drop-downs' results, the digital
	// plots' preview drop-downs, and the mouse cursors dialog.
	public class EditorTests
	{
		private sealed class AxesEditor : AxisCollectionEditor
		{
			public AxesEditor() : base(typeof(XAxisCollection)) { }

			public object Set(object editValue, object[] items) { return SetItems(editValue, items); }
		}

		// The Properties window's drop-down host: shows nothing and closes at once, as when the user leaves the
		// drop-down without changing it.
		private sealed class ClosingEditorService : IWindowsFormsEditorService, IServiceProvider
		{
			public int DropDowns;

			public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
			public void CloseDropDown() { }
			public void DropDownControl(Control control) { DropDowns++; }
			public DialogResult ShowDialog(Form dialog) { return DialogResult.Cancel; }
		}

		// The Properties window editing one property of one object: its drop-down host picks the item named.
		private sealed class PickingContext : ITypeDescriptorContext, IWindowsFormsEditorService
		{
			private readonly object instance;
			private readonly string property;
			private readonly string pick;
			public object[] Items;

			public PickingContext(object instance, string property, string pick) { this.instance = instance; this.property = property; this.pick = pick; }

			public IContainer Container { get { return null; } }
			public object Instance { get { return instance; } }
			public PropertyDescriptor PropertyDescriptor { get { return TypeDescriptor.GetProperties(instance)[property]; } }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }
			public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
			public void CloseDropDown() { }
			public DialogResult ShowDialog(Form dialog) { return DialogResult.Cancel; }
			public void DropDownControl(Control control)
			{
				ListBox list = (ListBox)control;
				Items = new object[list.Items.Count];
				list.Items.CopyTo(Items, 0);
				list.SelectedItem = Array.Find(Items, item => item.ToString() == pick);
			}
		}

		[Fact]
		public void TheDigitalPlotEditorsListTheModesTheirPreviewsDrawAndThePlotsKeepThem()
		{
			using (DigitalWaveformPlot plot = new DigitalWaveformPlot())
			{
				// The label mode drop-down lists the two modes it previews (not their other names), and the pick is kept.
				PickingContext labels = new PickingContext(plot, "SampleLabelDisplayMode", "PerState");
				plot.SampleLabelDisplayMode = (DigitalLabelDisplayMode)new DigitalWaveformPlotDigitalLabelDisplayModeEditor().EditValue(labels, labels, plot.SampleLabelDisplayMode);
				Assert.Equal(new object[] { DigitalLabelDisplayMode.PerTransition, DigitalLabelDisplayMode.PerState }, labels.Items);
				Assert.Equal(DigitalLabelDisplayMode.PerState, plot.SampleLabelDisplayMode);

				PickingContext locations = new PickingContext(plot, "TransitionLocation", "Center");
				plot.TransitionLocation = (DigitalTransitionLocation)new DigitalTransitionLocationEditor().EditValue(locations, locations, plot.TransitionLocation);
				Assert.Equal(new object[] { DigitalTransitionLocation.Edge, DigitalTransitionLocation.Center }, locations.Items);
				Assert.Equal(DigitalTransitionLocation.Center, plot.TransitionLocation);

				// The previews set the modes by their other names; the plot keeps the mode each names, which it draws.
				plot.SampleLabelDisplayMode = DigitalLabelDisplayMode.TransitionLabelsOnly;
				plot.TransitionLocation = DigitalTransitionLocation.Start;
				Assert.Equal(DigitalLabelDisplayMode.PerTransition, plot.SampleLabelDisplayMode);
				Assert.Equal(DigitalTransitionLocation.Edge, plot.TransitionLocation);
			}
		}

		[Fact]
		public void AnAxisCollectionCannotBeLeftEmpty()
		{
			InvalidOperationException e = Assert.Throws<InvalidOperationException>(() => new AxesEditor().Set(new XAxisCollection(), new object[0]));
			Assert.Contains("XAxisCollection", e.Message);
		}

		[Fact]
		public void TheTimeSpanDropDownGivesTheValueBackToTheMillisecond()
		{
			ClosingEditorService service = new ClosingEditorService();
			TimeSpanEditor editor = new TimeSpanEditor();
			Assert.Equal(System.Drawing.Design.UITypeEditorEditStyle.DropDown, editor.GetEditStyle(null));
			Assert.Equal(new TimeSpan(1, 2, 3, 4, 5), editor.EditValue(null, service, new TimeSpan(1, 2, 3, 4, 5) + TimeSpan.FromTicks(4000)));
			Assert.Equal(1, service.DropDowns);
			// Anything that is not a time span is handed back without a drop-down.
			Assert.Equal("text", editor.EditValue(null, service, "text"));
			Assert.Equal(1, service.DropDowns);
		}

		[Fact]
		public void ADropDownClosedUnchangedGivesTheValueBack()
		{
			// A flags member made of several bits is checked only when all of them are set.
			using (ScatterPlot plot = new ScatterPlot())
			{
				plot.XErrorDisplayMode = ErrorBandDisplayModes.High;
				PickingContext modes = new PickingContext(plot, "XErrorDisplayMode", "High");
				Assert.Equal(ErrorBandDisplayModes.High, new FlagsEditor().EditValue(modes, modes, plot.XErrorDisplayMode));
			}

			// An infinite bound is shown as a finite placeholder, which is not taken as typed.
			Range range = (Range)new RangeEditor().EditValue(null, new ClosingEditorService(), new Range(double.NegativeInfinity, 5));
			Assert.Equal(double.NegativeInfinity, range.Minimum);
			Assert.Equal(5, range.Maximum);
		}

		[Fact]
		public void TheMouseCursorsDialogOpensWithACursorUnset()
		{
			GraphInteractionMouseCursors cursors = new GraphInteractionMouseCursors();
			cursors.DragAnnotation = null;
			PickingContext host = new PickingContext(cursors, "DragAnnotation", null);
			Assert.Same(cursors, new InteractionMouseCursorsEditor().EditValue(host, host, cursors));
			Assert.Null(cursors.DragAnnotation);
		}
	}
}
