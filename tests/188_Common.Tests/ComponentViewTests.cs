/*
 * Tests of the component view, driven through the Libraries, Ide and User helpers. Each test
 * registers libraries, connects the add-in to a mocked IDE and shows the view in a form. It then
 * clicks component nodes and checks selection, inactive state, colour and dirty components. xUnit
 * builds a fresh instance for each test, so every field is new, and Dispose releases them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NationalInstruments.VSDesigner.DLLs;
using VSLangProj;
using Xunit;

namespace NationalInstruments.DotNET.Common.Tests
{
    public class ComponentViewTests : IDisposable
    {
        private readonly Libraries _libraries = new Libraries();
        private readonly Ide _ide = new Ide(PrjKind.prjKindCSharpProject);
        private readonly HostAddIn _addIn;
        private readonly Form _window = new Form();
        private readonly DotNETComponentView _view = new DotNETComponentView();

        public ComponentViewTests()
        {
            // The add-in is connected before any test shows the view, and it stays connected until
            // Dispose disconnects it.
            _addIn = _ide.Connect(new HostAddIn());
        }

        public void Dispose()
        {
            // The window is closed first, taking the view with it, before the add-in, the library
            // registration and the IDE are released.
            _window.Dispose();
            _addIn.OnDisconnection();
            _libraries.Dispose();
            _ide.Dispose();
        }

        // The view loads the components when it is first shown.
        private void Show(bool isExistingProject)
        {
            // This must be set before the view is added and shown, since showing is what triggers
            // the load.
            _view.IsExistingProject = isExistingProject;
            _window.Controls.Add(_view);
            _window.Show();
        }

        private DotNETComponent Component(string name)
        {
            return (DotNETComponent)Node(name).Tag;
        }

        private TreeNode Node(string name)
        {
            // Component names carry the per-instance Id prefix, "T" followed by eight hex digits,
            // then a dot and the short name, such as ".Dmm".
            return User.Node(_view, _libraries.Id + "." + name);
        }

        [Fact]
        public void ALibraryThatIsNotInstalledOrNeedsOneThatIsNotCannotBeChosen()
        {
            // Scope is not installed, Trigger needs Scope, and Fgen needs Arb, which is never
            // added. Only Dmm can stay checked by default.
            _libraries.Add("Scope", "Instruments/Scope", byDefault: true, installed: false);
            _libraries.Add("Trigger", "Instruments/Trigger", byDefault: true, dependencies: new[] { "Scope" });
            _libraries.Add("Fgen", "Instruments/Fgen", byDefault: true, dependencies: new[] { "Arb" });
            _libraries.Add("Dmm", "Instruments/Dmm", byDefault: true);

            Show(false);

            foreach (string name in new[] { "Scope", "Trigger", "Fgen" })
            {
                Assert.True(Component(name).Inactive, name);
                Assert.False(Component(name).Selected, name);
                Assert.Equal(Color.Gray, Node(name).ForeColor);
            }
            Assert.False(Component("Dmm").Inactive);
            Assert.True(Node("Dmm").Checked);
        }

        private sealed class NotifiedView : DotNETComponentView
        {
            public int DefaultHandlings;

            public void Notify(uint code)
            {
                // The header lives in unmanaged memory so that the message's LParam points at a
                // real NMHDR while WndProc reads it.
                IntPtr header = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Win32Dll.NMHDR)));
                try
                {
                    Marshal.StructureToPtr(new Win32Dll.NMHDR { hwndFrom = Handle, code = code }, header, false);
                    Message m = Message.Create(Handle, 0x204E /* reflected WM_NOTIFY */, IntPtr.Zero, header);
                    WndProc(ref m);
                }
                finally
                {
                    Marshal.FreeHGlobal(header);
                }
            }

            /// <summary>
            /// This counts how often a reflected notification reaches default handling.
            /// </summary>
            protected override void DefWndProc(ref Message m)
            {
                if (m.Msg == 0x204E)
                {
                    DefaultHandlings++;
                }
                base.DefWndProc(ref m);
            }
        }

        [Fact]
        public void AReflectedNotificationOtherThanCustomDrawIsHandledOnce()
        {
            using (var view = new NotifiedView())
            {
                // Any code other than custom draw must pass to default handling exactly once.
                view.Notify(0xFFFFFE6E /* TVN_SELCHANGEDW */);
                Assert.Equal(1, view.DefaultHandlings);
            }
        }

        [Fact]
        public void CheckingALibrarySelectsWhatItNeedsAndUncheckingReleasesWhatNoOtherSelectedLibraryNeeds()
        {
            _libraries.Add("Common", "Common", visible: false, byDefault: true);
            _libraries.Add("Visa", "Instruments/Visa", dependencies: new[] { "Common" });
            _libraries.Add("Serial", "Instruments/Serial", byDefault: true, dependencies: new[] { "Common" });
            Show(false);
            // Common is not visible, so it is taken from the selected components rather than from
            // the tree.
            DotNETComponent common = _view.SelectedComponents.Single(c => c.Name == _libraries.Id + ".Common");

            User.Click(_view, Node("Visa"));
            Assert.True(Component("Visa").Selected);
            Assert.True(Node("Visa").Parent.Checked);

            User.Click(_view, Node("Visa"));
            Assert.False(Component("Visa").Selected);
            // Common stays selected because Serial, selected by default, still needs it.
            Assert.True(common.Selected);

            User.Click(_view, Node("Serial"));
            Assert.False(Component("Serial").Selected);
            // With Serial unchecked, no selected library needs Common any more, so it is released
            // too.
            Assert.False(common.Selected);
            Assert.False(Node("Serial").Parent.Checked);
            // Names are cut after the Id and its dot. Visa was checked and then unchecked, ending
            // in its loaded state, so it is not listed.
            Assert.Equal(new[] { "Common", "Serial" }, _view.DirtyComponents.Select(c => c.Name.Substring(_libraries.Id.Length + 1)).OrderBy(n => n));

            // Selection returns to the byDefault flags: Serial on, Visa off.
            _view.SetToDefault();
            Assert.True(Component("Serial").Selected);
            Assert.True(Node("Serial").Checked);
            Assert.False(Component("Visa").Selected);
        }
    }
}
