using System.Reflection;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataTypes;
using Xunit;

namespace NationalInstruments.Tests.DataManagement
{
    /// <summary>
    /// The data tool's drop target rules: a value dragged from the data pane may be dropped on a data element unless
    /// both are fixed-size arrays of other sizes, or either holds refnums.
    /// </summary>
    public class DataToolDropTargetTests
    {
        private static bool IsPossibleTarget(ValriTor source, ValriTor target)
        {
            var method = typeof(DataToolViewModel).GetMethod(
                "IsPossibleTarget", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(ValriTor), typeof(ValriTor) }, null);
            return (bool)method.Invoke(null, new object[] { source, target });
        }

        private static ValriTor Refnum()
        {
            var builder = SolvaNia.Factory.DefineReferenceClass("Ns.Widget");
            RefnumAttributes.AddRefnumAttributes(builder, RefnumOrTag.Refnum);
            return builder.CreateType();
        }

        [Fact]
        public void FixedSizeArraysMustHaveTheSameSize()
        {
            var four = SolvaNia.Double.MakeFixedSizeArray(4);
            var eight = SolvaNia.Double.MakeFixedSizeArray(8);

            Assert.False(IsPossibleTarget(four, eight));
            Assert.True(IsPossibleTarget(four, SolvaNia.Double.MakeFixedSizeArray(4)));
            // Only one side fixed: the size check does not apply.
            Assert.True(IsPossibleTarget(four, SolvaNia.DoubleArray1D));
        }

        [Fact]
        public void RefnumsAndArraysOfRefnumsAreNeverTargets()
        {
            var refnum = Refnum();

            Assert.False(IsPossibleTarget(refnum, SolvaNia.Int32));
            Assert.False(IsPossibleTarget(SolvaNia.Int32, refnum.MakeArray(1)));
            Assert.True(IsPossibleTarget(SolvaNia.Int32, SolvaNia.Double));
        }
    }
}
