using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI.Internal.Design;
using Xunit;

namespace NationalInstruments.UI.Design.Tests
{
	// The collection editors' rule for the items they set, and the time span drop-down's result.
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
	}
}
