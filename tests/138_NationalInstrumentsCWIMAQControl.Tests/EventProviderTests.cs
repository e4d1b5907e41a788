/*
 * The tests check the generated event providers against FakeEventSource, which plays the control's
 * connection point container and its one connection point. Adding a handler makes the provider ask
 * for the connection point of its event interface and advise a sink under a new cookie. Firing an
 * event calls every advised sink directly, and the tests check that only the matching handler runs
 * and that by-reference arguments carry changes back. Removing a handler, or disposing the
 * provider, must unadvise only the cookies of the sinks it advised.
 */
using System.Collections.Generic;
using Xunit;

namespace NationalInstruments.CWIMAQControls.Tests
{
    /// <summary>
    /// The event providers that connect handlers on a control object to the control's event connection point.
    /// </summary>
    public class EventProviderTests
    {
        [Fact]
        public void ViewerHandlerIsAdvisedOnTheViewerEventSourceAndGetsTheControlsArgumentsByReference()
        {
            var source = new FakeEventSource();
            var provider = new _DCWIMAQViewerEvents_EventProvider(source);
            object seen = null;
            // The handler records the value the control passed in, then overwrites it, so the test
            // can see both directions of the by-reference argument.
            provider.add_ImageZoomed((ref object zoomScale) => { seen = zoomScale; zoomScale = 4; });

            // The interface asked for must be the viewer event interface, and the one handler must
            // have produced exactly one advised sink.
            Assert.Equal(typeof(_DCWIMAQViewerEvents).GUID, source.RequestedInterface);
            Assert.Single(source.Sinks);
            object zoom = 2;
            // The boxed 2 goes in through the sink's ref parameter, the handler sets 4, and the
            // caller's variable must come back holding 4.
            source.Fire<_DCWIMAQViewerEvents>(sink => sink.ImageZoomed(ref zoom));
            Assert.Equal(2, seen);
            Assert.Equal(4, zoom);
        }

        [Fact]
        public void EachViewerHandlerHearsOnlyItsOwnEvent()
        {
            var source = new FakeEventSource();
            var provider = new _DCWIMAQViewerEvents_EventProvider(source);
            var heard = new List<string>();
            provider.add_MouseDown((button, shift, x, y) => heard.Add($"down {button} {shift} {x} {y}"));
            provider.add_KeyPress((ref short key) => { heard.Add("key " + key); key = 0; });

            short ascii = 65;
            source.Fire<_DCWIMAQViewerEvents>(sink => sink.KeyPress(ref ascii));
            source.Fire<_DCWIMAQViewerEvents>(sink => sink.MouseDown(1, 2, 30, 40));
            // Click has no handler here, so firing it must add nothing and must not throw.
            source.Fire<_DCWIMAQViewerEvents>(sink => sink.Click());

            // The entries follow the firing order, and each handler hears only its own event.
            Assert.Equal(new[] { "key 65", "down 1 2 30 40" }, heard);
            Assert.Equal(0, ascii);
        }

        [Fact]
        public void RemovingAHandlerUnadvisesOnlyItsOwnConnection()
        {
            var source = new FakeEventSource();
            var provider = new _DCWIMAQViewerEvents_EventProvider(source);
            var heard = new List<string>();
            _DCWIMAQViewerEvents_ClickEventHandler first = () => heard.Add("first");
            _DCWIMAQViewerEvents_ClickEventHandler second = () => heard.Add("second");
            provider.add_Click(first);
            provider.add_Click(second);

            // Removing a handler that was never added must unadvise nothing.
            provider.remove_DblClick(() => heard.Add("never added"));
            Assert.Empty(source.Unadvised);

            provider.remove_Click(first);
            // The fake hands out cookies from 1 upward, so the first Click handler owns cookie 1;
            // only that one is unadvised and the second handler still hears Click.
            Assert.Equal(new[] { 1 }, source.Unadvised);
            source.Fire<_DCWIMAQViewerEvents>(sink => sink.Click());
            Assert.Equal(new[] { "second" }, heard);
        }

        [Fact]
        public void DisposeDisconnectsEveryHandler()
        {
            var source = new FakeEventSource();
            var provider = new _DCWIMAQViewerEvents_EventProvider(source);
            provider.add_DblClick(() => { });
            provider.add_ToolChanged((ref object tool) => { });

            provider.Dispose();

            // Dispose unadvises both cookies, in the order the handlers were added.
            Assert.Equal(new[] { 1, 2 }, source.Unadvised);
        }

        [Fact]
        public void AcquisitionHandlersGetTheControlsValuesAndReturnTheirChanges()
        {
            var source = new FakeEventSource();
            var provider = new _DCWIMAQEvents_EventProvider(source);
            // The acquisition provider, like the viewer one, must accept a removal before any
            // handler was added.
            provider.remove_IMAQError((status, context, description) => { });
            var heard = new List<string>();
            provider.add_SignalOccurrence((int signal, int line, ref object userData, int status, int context, string description) =>
            {
                heard.Add($"{signal} {line} {userData} {status} {context} {description}");
                userData = "handled";
            });
            // The handler turns index 7 into 8, which must reach the caller's variable.
            provider.add_AcquiredImage((ref object index) => index = (int)index + 1);

            Assert.Equal(typeof(_DCWIMAQEvents).GUID, source.RequestedInterface);
            object data = "raised";
            object imageIndex = 7;
            // The values must arrive in order, and the by-reference userData must come back as
            // "handled".
            source.Fire<_DCWIMAQEvents>(sink => sink.SignalOccurrence(3, 1, ref data, -10, 5, "trigger"));
            source.Fire<_DCWIMAQEvents>(sink => sink.AcquiredImage(ref imageIndex));

            Assert.Equal(new[] { "3 1 raised -10 5 trigger" }, heard);
            Assert.Equal("handled", data);
            Assert.Equal(8, imageIndex);
        }
    }
}
