using System.ComponentModel;
using NationalInstruments.UI.WindowsForms;
using Xunit;

namespace NationalInstruments.UI.WindowsForms.Tests
{
	// Every control checks the Windows Forms licence in its constructor; the licence manager refuses every check,
	// so no control is made and none is drawn: the rules below them are tested through their managers.
	public class LicenseTests
	{
		[Fact]
		public void AGraphIsRefusedAtCreation()
		{
			LicenseException e = Assert.Throws<LicenseException>(() => new WaveformGraph());
			Assert.Equal(typeof(WaveformGraph), e.LicensedType);
			Assert.False(LicenseManager.IsValid(typeof(Knob)));
		}

		[Fact]
		public void AToolStripPropertyEditorIsRefusedWithTheEditorItHosts()
		{
			// The hosted editor is made first, in the base constructor call, and refuses before the item checks.
			LicenseException e = Assert.Throws<LicenseException>(() => new ToolStripPropertyEditor());
			Assert.Equal(typeof(PropertyEditor), e.LicensedType);
		}
	}
}
