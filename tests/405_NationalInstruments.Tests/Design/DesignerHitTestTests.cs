using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>
    /// The designer's hit test over the model: the deepest visible element whose bounds hold the point (each element's
    /// bounds in its owner's space), the last drawn first, as the view model the designer keeps for it.
    /// </summary>
    public class DesignerHitTestTests
    {
        [Fact]
        public void ThePointFindsTheDeepestTopmostVisibleElementInItsOwnersSpace()
        {
            var back = new TestViewElement(new SMRect(0, 0, 100, 100));
            var front = new TestViewElement(new SMRect(50, 50, 100, 100));
            var hidden = new TestViewElement(new SMRect(0, 0, 200, 200), visible: false);
            var inner = new TestViewElement(new SMRect(10, 10, 20, 20));
            var root = new TestViewDefinition();
            var file = SourceFile.Create(null, root);
            file.TransactionManager.TransactTopLevel("View", TransactionPurpose.User, () =>
            {
                root.AddComponent(back);
                root.AddComponent(front);
                root.AddComponent(hidden);
                front.AddComponent(inner);
            });
            var designer = new DesignerEditControlViewModel(null) { Definition = root };

            // Where the two overlap the later one is drawn on top, and the hidden one is never hit.
            Assert.Same(front, designer.GetHitTest(new SMPoint(95, 95)).ClosestSelectable.Element);
            Assert.Same(back, designer.GetHitTest(new SMPoint(20, 20)).ClosestSelectable.Element);

            // The inner element's bounds are in its owner's space: 50 + 10 .. 50 + 30.
            var hit = designer.GetHitTest(new SMPoint(65, 65));
            Assert.Same(inner, hit.ClosestSelectable.Element);
            Assert.Equal(new SMPoint(65, 65), hit.Point);
            Assert.Same(hit.ClosestSelectable, designer.GetHitTest(new SMPoint(70, 70)).ClosestSelectable);

            Assert.Null(designer.GetHitTest(new SMPoint(180, 180)));
        }
    }
}
