/*
 * Checks that a TempValueSetter laying two temporary values on one property shows the latest, and
 * that RestoreValues brings back the value from before the first.
 */
using System.Windows.Controls;
using NationalInstruments.LabVIEW.VI.SourceModel.Internal;
using Xunit;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Tests
{
    public class TempValueSetterTests
    {
        [Fact]
        public void ASecondTemporaryValueForAPropertyIsAppliedAndRestoringBringsBackTheOriginal()
        {
            var target = new ContentControl();
            target.SetValue(ContentControl.ContentProperty, "saved");
            // The "saved" value is in place before the setter is made.
            var setter = new TempValueSetter(target);

            setter.SetValue(ContentControl.ContentProperty, "first");
            setter.SetValue(ContentControl.ContentProperty, "second");
            Assert.Equal("second", target.GetValue(ContentControl.ContentProperty));

            setter.RestoreValues();
            Assert.Equal("saved", target.GetValue(ContentControl.ContentProperty));
        }
    }
}
