using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.Design.UI;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Xunit;

namespace NationalInstruments.Design.Tests
{
	// The value editors: what they hand back to the Properties window when the user picks, cancels or has no editor
	// service, and the dialogs that hold measurement controls, which the Windows Forms licence refuses.
	public class EditorTests
	{
		// The editor service of the Properties window: it answers the editors' drop-downs and dialogs as a user would.
		private sealed class EditorService : IWindowsFormsEditorService, IServiceProvider, ITypeDescriptorContext
		{
			public Action<Control> OnDropDown;
			public int Dialogs;

			public void CloseDropDown() { }
			public void DropDownControl(Control control) { OnDropDown?.Invoke(control); }
			public DialogResult ShowDialog(Form dialog) { Dialogs++; return DialogResult.Cancel; }
			public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
			public IContainer Container { get { return null; } }
			public object Instance { get { return this; } }
			public PropertyDescriptor PropertyDescriptor { get { return null; } }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }
		}

		[Fact]
		public void TheDateEditorReturnsTheDayPickedInItsCalendar()
		{
			PrecisionDateTimeEditor editor = new PrecisionDateTimeEditor();
			Assert.Equal(UITypeEditorEditStyle.DropDown, editor.GetEditStyle(null));

			EditorService service = new EditorService();
			service.OnDropDown = control => ((MonthCalendar)control).SetDate(new DateTime(2021, 3, 14));
			PrecisionDateTime start = new PrecisionDateTime(new DateTime(2020, 1, 2));
			object picked = editor.EditValue(service, service, start);
			Assert.Equal(new DateTime(2021, 3, 14), ((PrecisionDateTime)picked).ToDateTime());

			// Without an editor service, or for a value of another type, the value comes back as it was.
			Assert.Equal(start, editor.EditValue(null, new ServiceContainer(), start));
			Assert.Equal("text", editor.EditValue(service, service, "text"));
		}

		[Fact]
		public void TheDialogsHoldingMeasurementControlsAreRefusedByTheLicence()
		{
			EditorService service = new EditorService();

			// The waveform timing dialog edits its values in two property editors, and the control array's scale mode
			// dialog its count in a numeric edit: the licence refuses them before any dialog is shown.
			LicenseException timing = Assert.Throws<LicenseException>(() =>
				new WaveformTimingEditor().EditValue(service, service, WaveformTiming.CreateWithRegularInterval(TimeSpan.FromSeconds(1))));
			Assert.Equal(typeof(PropertyEditor), timing.LicensedType);

			LicenseException scaleMode = Assert.Throws<LicenseException>(() =>
				new ControlArrayScaleModeEditor().EditValue(service, service, ControlArrayScaleMode.CreateFixedMode(4)));
			Assert.Equal(typeof(NumericEdit), scaleMode.LicensedType);
			Assert.Equal(0, service.Dialogs);

			// With no editor service, or no instance being edited, no dialog is made and the value stands.
			ControlArrayScaleMode mode = ControlArrayScaleMode.CreateAutomaticMode();
			Assert.Same(mode, new ControlArrayScaleModeEditor().EditValue(null, service, mode));
			Assert.Same(mode, new ControlArrayScaleModeEditor().EditValue(service, new ServiceContainer(), mode));
		}
	}
}
