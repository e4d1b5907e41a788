using System.Collections.Generic;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The hierarchy observer that a view model uses to hear of every change under an element (a data grid column's
    // template): it follows components as they are added and stops following them as they are removed.
    public class ViewModelHierarchyObserverTests
    {
        [Fact]
        public void AnAddedSubtreeIsObservedAndARemovedOneIsNoLonger()
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(null, definition);
            var panel = GuidelinePanelModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () => definition.AddComponent(panel));

            var observer = new ViewModelHierarchyObserver(panel.GetModelNotificationManager());
            observer.ObserveHierarchy(panel);
            var changes = new List<string>();
            observer.HierarchyAttributeChanged += (sender, e) => changes.Add(e.PropertyName);

            var child = GuidelinePanelModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => panel.AddComponent(child));
            // A component added or removed is told with an empty property name.
            Assert.Equal(new[] { string.Empty }, changes);

            changes.Clear();
            file.TransactionManager.TransactTopLevel("Resize", TransactionPurpose.User, () => child.Width = 120);
            Assert.Contains("Width", changes);

            file.TransactionManager.TransactTopLevel("Remove", TransactionPurpose.User, () => panel.RemoveComponent(child));
            changes.Clear();
            file.TransactionManager.TransactTopLevel("Resize", TransactionPurpose.User, () => child.Width = 60);
            Assert.Empty(changes);
        }
    }
}
