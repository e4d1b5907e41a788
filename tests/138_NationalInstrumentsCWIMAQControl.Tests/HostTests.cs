/*
 * The tests cover the Windows Forms hosts of the imaging controls in three situations. With no
 * control attached, every forwarding member must throw AxHost.InvalidActiveXStateException naming
 * itself. With a FakeControl proxy planted in the host, the recorded calls show which control
 * member each host member reaches and with what arguments, and set answers supply the return and
 * by-reference values. The event multicasters are called directly, standing in for the control
 * firing, and the tests check that the host's events get the arguments and that changes in the
 * event arguments flow back to the by-reference parameters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace NationalInstruments.CWIMAQControls.Tests
{
    /// <summary>
    /// The Windows Forms hosts of the imaging controls: what they do before their control exists, how they forward to
    /// an attached control, and how they relay the control's events.
    /// </summary>
    public class HostTests
    {
        /// <summary>
        /// Each row pairs the member name expected in the exception text with a call on a freshly
        /// made host that has no control: methods, property getters and setters, and an indexed
        /// getter.
        /// </summary>
        public static IEnumerable<object[]> CallsWithoutControl()
        {
            yield return new object[] { "Start", (Action)(() => new AxCWIMAQ().Start()) };
            yield return new object[] { "ROIWidth", (Action)(() => new AxCWIMAQ().ROIWidth = 640) };
            yield return new object[] { "get_CameraAttribute", (Action)(() => new AxCWIMAQ().get_CameraAttribute("Gain")) };
            yield return new object[] { "Palette", (Action)(() => { var p = new AxCWIMAQViewer().Palette; }) };
            yield return new object[] { "FrameColor", (Action)(() => new AxCWIMAQViewer().FrameColor = Color.Red) };
            yield return new object[] { "GetPixel", (Action)(() => { object v = null; new AxCWIMAQVision().GetPixel(null, null, ref v); }) };
            yield return new object[] { "CWIMAQHelpFile", (Action)(() => { var f = new AxCWIMAQHelpButton().CWIMAQHelpFile; }) };
        }

        [Theory]
        [MemberData(nameof(CallsWithoutControl))]
        public void HostsRefuseEveryCallUntilTheirControlIsAttached(string member, Action call)
        {
            var error = Assert.Throws<AxHost.InvalidActiveXStateException>(call);
            // The exception text must name the member, so a failing row points to the call that
            // broke.
            Assert.Contains(member, error.ToString());
        }

        [Fact]
        public void HostsGiveNoControlObjectAndKeepTheirOwnFontUntilAttached()
        {
            // Unlike the members above, the accessors for the control object return null before
            // attachment rather than throwing.
            Assert.Null(new AxCWIMAQViewer().GetCWIMAQViewer());
            Assert.Null(new AxCWIMAQVision().GetCWIMAQVision());
            var button = new AxCWIMAQHelpButton();
            var font = new Font(FontFamily.GenericSansSerif, 13f);
            button.Font = font;
            // A font set on an unattached button is kept by the host and read back as the same
            // value.
            Assert.Equal(font, button.Font);
        }

        [Fact]
        public void ViewerRefreshAndImageReachTheControlNotTheWindowsFormsMembers()
        {
            var viewer = new AxCWIMAQViewer();
            var control = new FakeControl<_DCWIMAQViewer>();
            // AttachTo writes the proxy into the host's private "ocx" field, so calls reach the
            // fake without a real ActiveX control being created.
            control.AttachTo(viewer);

            viewer.CtlRefresh();
            viewer.Center(320, 240);
            viewer.ZoomScale = 2.5;

            // CtlRefresh must reach the control's Refresh, and the ZoomScale setter must reach
            // set_ZoomScale, in this order.
            Assert.Equal(new[] { "Refresh", "Center", "set_ZoomScale" }, control.Calls.ConvertAll(c => c.Item1));
            Assert.Equal(new object[] { 320, 240 }, control.Calls[1].Item2);
            // A property setter's only argument is the new value.
            Assert.Equal(2.5, control.Calls[2].Item2[0]);
        }

        [Fact]
        public void VisionOutputArgumentsAreClearedBeforeTheControlFillsThem()
        {
            var vision = new AxCWIMAQVision();
            var control = new FakeControl<_DCWIMAQVision>();
            control.AttachTo(vision);
            // The fake writes 200 into the by-reference argument at index 2 of _GetPixel_NET when
            // it returns.
            control.Answers["_GetPixel_NET:2"] = 200;
            // The pixel variable starts with a value, so the test can tell whether the host clears
            // it before the call.
            object pixel = "left over";

            int status = vision.GetPixel(null, null, ref pixel);

            var call = control.Calls.Find(c => c.Item1 == "_GetPixel_NET");
            // The fake records a copy of the arguments made before it writes its answers, so a
            // null here shows the host passed null instead of "left over".
            Assert.Null(call.Item2[2]);
            Assert.Equal(200, pixel);
            // No answer is set for the return value, so the fake returns the default int, 0.
            Assert.Equal(0, status);
        }

        [Fact]
        public void CameraAttributesAreReadThroughTheControlsIndexedProperty()
        {
            var acquisition = new AxCWIMAQ();
            var control = new FakeControl<_DCWIMAQ>();
            control.AttachTo(acquisition);
            control.Answers["get_CameraAttribute"] = 12.5;

            Assert.Equal(12.5, acquisition.get_CameraAttribute("Gain"));
            // The attribute name must be passed as the indexed property's first argument.
            Assert.Equal("Gain", control.Calls.Find(c => c.Item1 == "get_CameraAttribute").Item2[0]);
        }

        [Fact]
        public void AcquisitionEventsReachTheHostsHandlersAndReturnTheirChanges()
        {
            var acquisition = new AxCWIMAQ();
            // The multicaster is built on the host, and calling its methods directly plays the
            // control raising its events.
            var multicaster = new AxCWIMAQEventMulticaster(acquisition);
            var heard = new List<string>();
            acquisition.SignalOccurrence += (sender, e) =>
            {
                // The sender must be the host itself.
                heard.Add($"{sender == acquisition} {e.signal} {e.signalLineNumber} {e.userData} {e.statusCode} {e.contextID} {e.contextDescription}");
                e.userData = "handled";
            };
            acquisition.IMAQError += (sender, e) => heard.Add($"error {e.statusCode} {e.contextID} {e.contextDescription}");
            acquisition.AcquiredImage += (sender, e) => e.imageIndex = 9;

            object data = "raised";
            object index = 1;
            multicaster.SignalOccurrence(2, 0, ref data, 0, 3, "line");
            multicaster.IMAQError(-1074397150, 4, "timeout");
            // IMAQWarning has no handler, so it must add nothing and not throw.
            multicaster.IMAQWarning(1, 1, "nobody listens");
            multicaster.AcquiredImage(ref index);

            Assert.Equal(new[] { "True 2 0 raised 0 3 line", "error -1074397150 4 timeout" }, heard);
            Assert.Equal("handled", data);
            // The AcquiredImage handler's 9 must replace the caller's 1.
            Assert.Equal(9, index);
        }

        [Fact]
        public void ViewerEventsReachTheHostsOwnEventsAndReturnTheirChanges()
        {
            var viewer = new AxCWIMAQViewer();
            var multicaster = new AxCWIMAQViewerEventMulticaster(viewer);
            var heard = new List<string>();
            viewer.ImageMouseDown += (sender, e) =>
            {
                heard.Add($"image down {e.button} {e.shift} {e.x} {e.y}");
                // These new coordinates must be copied back into the by-reference x and y.
                e.x = 11.5;
                e.y = 12.5;
            };
            // The control's MouseDown, Click and KeyPress reach the host events MouseDownEvent,
            // ClickEvent and KeyPressEvent, which are separate from the Control events of those
            // names.
            viewer.MouseDownEvent += (sender, e) => heard.Add($"down {e.button} {e.x} {e.y}");
            viewer.ClickEvent += (sender, e) => heard.Add("click");
            viewer.KeyPressEvent += (sender, e) => e.keyAscii = 0;

            short button = 1, shift = 0, key = 27;
            object x = 10.25, y = 20.75;
            multicaster.ImageMouseDown(ref button, ref shift, ref x, ref y);
            multicaster.MouseDown(2, 0, 5, 6);
            multicaster.Click();
            multicaster.KeyPress(ref key);

            Assert.Equal(new[] { "image down 1 0 10.25 20.75", "down 2 5 6", "click" }, heard);
            // The handler assigned doubles, so the boxed values unbox as 11.5 and 12.5.
            Assert.Equal((11.5, 12.5), ((double)x, (double)y));
            // The KeyPress handler cleared the key, so 27 must come back as 0.
            Assert.Equal(0, key);
        }

        [Fact]
        public void ToolboxEntriesAreTitledWithTheControlsNames()
        {
            // Each toolbox item is titled with its host type's name minus the leading "Ax".
            Assert.Equal("CWIMAQ", new AxCWIMAQToolboxItem(typeof(AxCWIMAQ)).DisplayName);
            Assert.Equal("CWIMAQViewer", new AxCWIMAQViewerToolboxItem(typeof(AxCWIMAQViewer)).DisplayName);
            Assert.Equal("CWIMAQVision", new AxCWIMAQVisionToolboxItem(typeof(AxCWIMAQVision)).DisplayName);
            Assert.Equal("CWIMAQHelpButton", new AxCWIMAQHelpButtonToolboxItem(typeof(AxCWIMAQHelpButton)).DisplayName);
        }
    }
}
