using System.ComponentModel;
using NationalInstruments.UI.WebForms;
using Xunit;

namespace NationalInstruments.UI.WebForms.Tests
{
	// Every control checks the Web Forms licence in its constructor and the licence manager refuses every check, so
	// no control is made, rendered or saved: a page with one answers with the refusal.
	public class LicenseTests
	{
		[Fact]
		public void AControlIsRefusedAtCreation()
		{
			LicenseException e = Assert.Throws<LicenseException>(() => new Led());
			Assert.Equal(typeof(Led), e.LicensedType);
			Assert.False(LicenseManager.IsValid(typeof(WaveformGraph)));
		}
	}
}
