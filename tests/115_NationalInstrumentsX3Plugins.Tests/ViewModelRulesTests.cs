/*
 * Pins down ViewModelBase's rules using small private view models. Stored properties are read and
 * written through Get and Set with a lambda that names the property. Children marked Observe
 * re-raise their owner's property when they change, and commands are looked up by name in Commands
 * and bound to On and Can methods. Each test attaches a recorder to the view model's
 * PropertyChanged and compares the property names raised, in order. Every test builds its own view
 * model, so no state is shared between tests.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using Xunit;

namespace NationalInstruments.X3.Plugins.Tests
{
    /// <summary>
    /// The rules a plug-in's view model rests on: when a stored property notifies, observed children, commands by name.
    /// </summary>
    public class ViewModelRulesTests
    {
        /// <summary>
        /// Minimal notifying child: it raises PropertyChanged only when Change is called, always
        /// with "Name", so the test decides exactly when a child changes.
        /// </summary>
        private sealed class Item : INotifyPropertyChanged
        {
            public event PropertyChangedEventHandler PropertyChanged;

            public void Change()
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Name"));
            }
        }

        /// <summary>
        /// Selected and Items pass Observe, so the base class watches whatever is assigned to them.
        /// OnOpen and CanOpen back the Open command that the command test fetches by name.
        /// </summary>
        private sealed class DocumentViewModel : ViewModelBase
        {
            public string Opened;

            /// <summary>
            /// No view is created in these tests, so any type serves here.
            /// </summary>
            public override Type ViewType { get { return typeof(object); } }

            public string Title { get { return Get(() => Title); } set { Set(() => Title, value); } }

            public Item Selected { get { return Get(() => Selected); } set { Set(() => Selected, value, PropertySetOptions.Observe); } }

            public ObservableCollection<Item> Items { get { return Get(() => Items); } set { Set(() => Items, value, PropertySetOptions.Observe); } }

            public void OnOpen(object path) { Opened = (string)path; }

            public bool CanOpen(object path) { return path != null; }
        }

        /// <summary>
        /// Left unsealed so that ReportViewModel inherits OnSave, which backs a Save command on the
        /// derived type.
        /// </summary>
        private class PageViewModel : ViewModelBase
        {
            public int Saved;

            public override Type ViewType { get { return typeof(object); } }

            public void OnSave() { Saved++; }
        }

        /// <summary>
        /// Declares nothing, so any Save command it has can only come from the base class's OnSave.
        /// </summary>
        private sealed class ReportViewModel : PageViewModel
        {
        }

        /// <summary>
        /// Subscribes before returning the list, so only events raised after this call are
        /// recorded, in the order they were raised.
        /// </summary>
        private static List<string> Record(INotifyPropertyChanged source)
        {
            var changed = new List<string>();
            source.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            return changed;
        }

        [Fact]
        public void AnEqualValueNotifiesOnlyWithAlwaysNotifyOnSetAndAnUnsetValueThrowsOnlyWhenAsked()
        {
            var viewModel = new DocumentViewModel();
            var changed = Record(viewModel);
            Assert.Null(viewModel.Title);
            // Title has never been set: a plain get gives null, while the same read with
            // ThrowIfNotSet throws ArgumentException.
            Assert.Throws<ArgumentException>(() => viewModel.Get(() => viewModel.Title, PropertyGetOptions.ThrowIfNotSet));

            viewModel.Title = "Run 1";
            // Setting an equal value again raises nothing, so two sets leave one Title in the
            // list.
            viewModel.Title = "Run 1";
            Assert.Equal(new[] { "Title" }, changed);
            Assert.Equal("Run 1", viewModel.Get(() => viewModel.Title, PropertyGetOptions.ThrowIfNotSet));

            // AlwaysNotifyOnSet raises even for an equal value, which adds a second Title.
            viewModel.Set(() => viewModel.Title, "Run 1", PropertySetOptions.AlwaysNotifyOnSet);
            Assert.Equal(new[] { "Title", "Title" }, changed);
        }

        [Fact]
        public void AnObservedChildOrItemRaisesTheOwnersPropertyUntilItIsReplacedOrRemoved()
        {
            var viewModel = new DocumentViewModel();
            Item first = new Item(), added = new Item(), other = new Item();
            viewModel.Selected = first;
            viewModel.Items = new ObservableCollection<Item> { first };
            // Recording starts after the assignments, so setting Selected and Items is not itself
            // in the list.
            var changed = Record(viewModel);

            first.Change();
            // first is both Selected and an item of Items, so one change raises both owner
            // properties, Selected before Items.
            Assert.Equal(new[] { "Selected", "Items" }, changed);

            viewModel.Items.Add(added);
            added.Change();
            viewModel.Items.Remove(first);
            viewModel.Selected = other;
            // Discards what the add, the added item's change, the removal and the replacement
            // raised, so only the changes below are checked.
            changed.Clear();
            // first is now neither in Items nor Selected, so its change must raise nothing.
            first.Change();
            Assert.Empty(changed);
            added.Change();
            other.Change();
            // added was observed when it joined the collection and other when it was assigned, so
            // each one raises its owner's property.
            Assert.Equal(new[] { "Items", "Selected" }, changed);
        }

        [Fact]
        public void ACommandPassesItsParameterToTheOnAndCanMethodsAndAMissingOnMethodThrows()
        {
            var viewModel = new DocumentViewModel();
            // The key is the method name without its On prefix; the stored value is cast to
            // ICommand to call it.
            var open = (ICommand)viewModel.Commands["Open"];
            // CanExecute passes its parameter to CanOpen, which refuses null.
            Assert.False(open.CanExecute(null));
            Assert.True(open.CanExecute("a.rgf"));
            open.Execute("a.rgf");
            Assert.Equal("a.rgf", viewModel.Opened);

            object missing;
            // There is no OnClose method, so even TryGetValue throws instead of returning false.
            Assert.Throws<InvalidOperationException>(() => viewModel.Commands.TryGetValue("Close", out missing));

            // An On method that a base view model declares serves the command too.
            var report = new ReportViewModel();
            ((ICommand)report.Commands["Save"]).Execute(null);
            Assert.Equal(1, report.Saved);
        }

        [Fact]
        public void AWeakSubscriptionStopsAfterUnsubscribing()
        {
            var item = new Item();
            var changed = new List<string>();
            PropertyChangedEventHandler handler = (sender, e) => changed.Add(e.PropertyName);
            // After UnsubscribeWeak, the second Change reaches no handler, so only one Name is
            // recorded.
            item.SubscribeWeak(handler);
            item.Change();
            item.UnsubscribeWeak(handler);
            item.Change();
            Assert.Equal(new[] { "Name" }, changed);
        }
    }
}
