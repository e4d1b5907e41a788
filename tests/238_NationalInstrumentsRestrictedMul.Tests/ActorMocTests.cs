/*
 * Checks that SDFActorMOC.EqualsByProperty holds for two instances built from the same two
 * arguments, and fails when the second argument differs or the other object is null.
 */
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using Xunit;

namespace NationalInstruments.Restricted.MultirateDiagram.Tests
{
    public class ActorMocTests
    {
        [Fact]
        public void SdfActorMocs_AreEqualByProperty_OnlyWhenTimeAndIntervalMatch()
        {
            var moc = new SDFActorMOC(3, 1);

            Assert.True(moc.EqualsByProperty(new SDFActorMOC(3, 1)));
            Assert.False(moc.EqualsByProperty(new SDFActorMOC(3, 2)));
            Assert.False(moc.EqualsByProperty(null));
        }
    }
}
