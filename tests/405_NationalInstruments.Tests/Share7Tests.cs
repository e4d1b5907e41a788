using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Search;
using NationalInstruments.SourceModel;
using NationalInstruments.Tests.PlatformFramework.Design;
using System.Linq;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    public class Share7Tests
    {
        [Fact]
        public void ForcedPickOnAShortVerticalSegment_TakesItsCenter_AndAPointLineInsideARectIntersectsIt()
        {
            var root = new TestViewDefinition();
            var file = SourceFile.Create(null, root);
            var wire = new Wire();
            file.TransactionManager.TransactTopLevel("Create", TransactionPurpose.User, () => root.AddComponent(wire));
            WireSegment vertical = null;
            file.TransactionManager.Transact("Wire", TransactionPurpose.User, () =>
            {
                var a = wire.MakeJoint(new SMPoint(100, 10), null);
                var b = wire.MakeJoint(new SMPoint(100, 40), a);
                vertical = a.GetSegment(b);
            });

            Assert.True(WiringHelpers.GetPositionInSegment(vertical, false, new SMPoint(0, 25), true, new SMSize(10, 40), out var position));
            Assert.Equal(new SMPoint(100, 25), position);

            Assert.True(WiringHelpers.RectIntersectsLine(new SMRect(10, 0, 10, 10), new SMPoint(15, 5), new SMPoint(15, 5)));
        }

        [Fact]
        public void EqualHits_AreMergedByDistinct()
        {
            var hits = new[] { new Hit { Title = "Add", ImagePath = "add.png", Target = 1 }, new Hit { Title = "Add", ImagePath = "add.png", Target = 1 } };

            Assert.Single(hits.Distinct());
        }
    }
}
