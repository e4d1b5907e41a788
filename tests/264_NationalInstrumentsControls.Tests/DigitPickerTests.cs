using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure.Descriptors;
using Xunit;

namespace NationalInstruments.Controls.LabVIEW.Tests
{
    /// <summary>
    /// The digit picker's step of one digit, made for its value type as the picker makes it (the descriptors
    /// inferred): 10 to the digit's magnitude added or subtracted, and nothing for a digit the type can't hold.
    /// </summary>
    public class DigitPickerTests
    {
        private static IDigitPickerOperations<T> Ops<T>()
        {
            return GenericMemberUtility.CreateTypeMaker<IDigitPickerOperations<T>>(typeof(DigitPickerOperations<,,,,>))
                .Make(typeof(T), typeof(T)).Invoke();
        }

        [Fact]
        public void ADigitStepsByTenToItsMagnitudeAndAFractionDigitOfAnIntegerDoesNotStep()
        {
            var doubles = Ops<double>();
            Assert.Equal(0.0, doubles.Zero);
            Assert.Equal(15.0, doubles.CalculateDigitOffset(1, 5.0, true));
            Assert.Equal(4.9, doubles.CalculateDigitOffset(-1, 5.0, false), 12);

            var integers = Ops<int>();
            Assert.Equal(105, integers.CalculateDigitOffset(2, 5, true));
            Assert.Equal(4, integers.CalculateDigitOffset(0, 5, false));
            Assert.Equal(5, integers.CalculateDigitOffset(-1, 5, true));
        }
    }
}
