/*
 * Checks on path text parsing, guideline position resolution and cancellation of AsyncLock. Each
 * test builds its own parser, guidelines or lock. BeginLayout reaches the layout entry point
 * through reflection and gives it only horizontal guidelines on a 400 by 100 surface.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Controls;
using Xunit;

namespace NationalInstruments.Core.Tests
{
    /// <summary>
    /// Path text, guideline resolution and the async lock on plain input.
    /// </summary>
    public class GeometryAndLockTests
    {
        [Fact]
        public void AnEmptyPathDescriptionGivesAGeometryWithoutFigures()
        {
            Assert.Empty(new PathDescriptionParser().ParsePathGeometry(string.Empty).Figures);
        }

        [Fact]
        public void ARelativeMoveAfterAClosedFigureStartsFromThatFiguresStart()
        {
            // The first figure starts and closes at 10,10, so the relative move of 5,5 after Z
            // starts the second figure at 15,15.
            var figures = new PathDescriptionParser().ParsePathGeometry("M 10,10 L 20,20 Z m 5,5 L 0,0").Figures;
            Assert.Equal(15f, figures[1].StartPoint.X);
            Assert.Equal(15f, figures[1].StartPoint.Y);
        }

        [Fact]
        public void ACloneKeepsTheNonzeroFillRule()
        {
            // The leading F1 selects the nonzero fill rule, which the clone must keep along with
            // equal contents.
            var geometry = new PathDescriptionParser().ParsePathGeometry("F1 M 0,0 L 10,0 L 10,10 Z");
            var clone = (SMPathGeometry)geometry.Clone();
            Assert.Equal(SMFillRule.Nonzero, clone.FillRule);
            Assert.True(geometry.DeepEquals(clone));
        }

        private static GuidelineLayout BeginLayout(IEnumerable<IGuideline> horizontal)
        {
            // The method is looked up by its exact four parameter types; nameof(BeginLayout) gives
            // the helper's own name, which matches the layout method's name.
            var begin = typeof(GuidelineLayout).GetMethod(nameof(BeginLayout), new[] { typeof(IEnumerable<GuidelineLayoutItemInfo>), typeof(IEnumerable<IGuideline>), typeof(IEnumerable<IGuideline>), typeof(SMSize) });
            // The method is static, so it is invoked with a null target, no items, the given
            // horizontal guidelines, no vertical guidelines and a 400 by 100 size.
            return (GuidelineLayout)begin.Invoke(null, new object[] { new GuidelineLayoutItemInfo[0], horizontal, new IGuideline[0], new SMSize(400, 100) });
        }

        [Fact]
        public void ACollapsedGuidelineReachedTwiceInOneChainResolvesAndAMissingEndIsReportedAsInvalid()
        {
            var left = new SMGuideline { Id = "left", Percentage = 0.25 };
            var right = new SMGuideline { Id = "right", Percentage = 0.75, AutoCollapseTo = "left" };
            var after = new SMGuideline { Id = "after", Percentage = 0, StartMargin = 5, RelativeTo = "right" };
            var between = new SMGuideline { Id = "between", Percentage = 0.5, RelativeStart = "right", RelativeEnd = "after" };
            var dangling = new SMGuideline { Id = "dangling", Percentage = 0.5, RelativeStart = "nowhere", RelativeEnd = "left" };
            var guidelines = new IGuideline[] { left, right, after, between, dangling };

            // The expected value is 102.5. "right" collapses onto "left", so it resolves to 100,
            // and "after" resolves to 105. "between" lies halfway between "right" and "after", and
            // "right" is reached both directly and through "after".
            Assert.Equal(100 + (105 - 100) * 0.5, BeginLayout(guidelines).GetResolvedPosition(between, true, 400, 100));
            // "nowhere" is not the id of any guideline, so resolving "dangling" throws
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => BeginLayout(guidelines).GetResolvedPosition(dangling, true, 400, 100));
        }

        [Fact]
        public async Task ACanceledAcquireThrowsAndLeavesTheLockFree()
        {
            var gate = new AsyncLock();
            // The token is already canceled, so the acquire throws before it takes the lock.
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => gate.LockAsync(new CancellationToken(true)));
            // The lock is still free, so the next acquire completes at once; disposing the result
            // releases the lock.
            var acquire = gate.LockAsync();
            Assert.True(acquire.IsCompleted);
            acquire.Result.Dispose();
        }
    }
}
