/*
 * Exercises a channel row view model built over a bare subsystem channel. It checks whether delete
 * and disable are allowed as the channel's Configured and Available flags change, and how the row
 * passes model notifications on to the observers it holds. It also checks which unconfigured
 * header and text the input configuration tab picks for one, two or no targets. Row only exposes
 * the protected nested-observer list; Observer records each notification's property name, or
 * "added" and "removed", and answers detach with a settable flag.
 */
using System.Collections.Generic;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Tests
{
    /// <summary>
    /// A channel's row and its configuration dialog: only a configured channel may be deleted or turned off, the row's
    /// nested observers hear each change of its model and agree to its detaching, and the input tab's unconfigured texts
    /// follow the number of channels edited.
    /// </summary>
    public class ChannelRowTests
    {
        private sealed class Channel : SubsystemChannel
        {
        }

        private sealed class Row : PopupChannelViewModel
        {
            public Row(SubsystemChannel model) : base(model, null)
            {
            }

            /// <summary>
            /// Exposes the protected NestedModelObservers collection so the test can register
            /// observers directly.
            /// </summary>
            public void Observe(IModelObserver observer) => NestedModelObservers.Add(observer);
        }

        private sealed class Observer : IModelObserver
        {
            public readonly List<string> Heard = new List<string>();
            /// <summary>
            /// Defaults to true, so an observer agrees to detach unless a test sets otherwise.
            /// </summary>
            public bool AgreesToDetach = true;

            public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem) => Heard.Add(propertyName);

            public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem) => Heard.Add("added");

            public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem) => Heard.Add("removed");

            public bool ModelDetached(Element modelElement) => AgreesToDetach;
        }

        [Fact]
        public void OnlyAConfiguredPresentChannelMayBeDeletedOrTurnedOff()
        {
            // Available alone is not enough: while Configured is still false, both commands stay
            // off.
            var channel = new Channel { Available = true };
            var row = new Row(channel);
            Assert.False(row.CanDeleteChannel);
            Assert.False(row.CanDisableChannel);

            // The row's answers follow later changes to the channel without the row being rebuilt.
            channel.Configured = true;
            Assert.True(row.CanDeleteChannel);
            Assert.True(row.CanDisableChannel);

            // Losing Available turns both commands off again even though Configured stays true, so
            // both flags are required.
            channel.Available = false;
            Assert.False(row.CanDeleteChannel);
            Assert.False(row.CanDisableChannel);
        }

        [Fact]
        public void NestedObserversHearTheModelAndMustAllAgreeToDetach()
        {
            var channel = new Channel();
            var row = new Row(channel);
            // With no nested observers, the row agrees to detach on its own.
            Assert.True(row.ModelDetached(channel));

            var first = new Observer();
            var second = new Observer { AgreesToDetach = false };
            row.Observe(first);
            row.Observe(second);
            // A null transaction item is accepted on these forwarding paths.
            row.ModelPropertyChanged(channel, nameof(SubsystemChannel.UserAlias), null);
            row.ComponentAdded(channel, null, 0, null);
            row.ComponentRemoved(channel, null, null);

            Assert.Equal(new[] { "UserAlias", "added", "removed" }, first.Heard);
            // Both observers receive every notification in the same order, whatever their detach
            // answer is.
            Assert.Equal(first.Heard, second.Heard);
            // One refusal among the observers makes the row refuse, so detaching needs every
            // observer's consent.
            Assert.False(row.ModelDetached(channel));
        }

        [Fact]
        public void InputTabTextsFollowTheNumberOfChannels()
        {
            var tab = DAQmxInputConfigurationTabDefinition.Instance;
            // The targets are all null; here the tab's choice depends only on how many there are.
            var one = new IConfigurationDialogTarget[1];
            var two = new IConfigurationDialogTarget[2];

            Assert.Equal(LocalizedStrings.NoSensorTitle, tab.GetUnconfiguredHeader(one));
            Assert.Equal(LocalizedStrings.NoSensorDetails, tab.GetUnconfiguredText(one));
            Assert.Equal(LocalizedStrings.NoCommonSensorSelectedOrAvailableTitle, tab.GetUnconfiguredHeader(two));
            Assert.Equal(LocalizedStrings.NoCommonSensorSelectedOrAvailableDetails, tab.GetUnconfiguredText(two));
            // An empty selection gets the several-channel title, not the single-sensor one, so
            // zero is treated like two rather than like one.
            Assert.Equal(LocalizedStrings.NoCommonSensorSelectedOrAvailableTitle, tab.GetUnconfiguredHeader(new IConfigurationDialogTarget[0]));
        }
    }
}
