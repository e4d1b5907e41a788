/*
 * Runs the wizard command end to end against a fake IDE and a temporary set of libraries.
 * WhenTheWizardShows arms a WinForms timer before Run, since the wizard is shown inside Exec and
 * the timer's ticks, delivered on the same thread's message loop, then play the user in the open
 * dialog. Anything that fails in the user's steps is stored in _userFailure and the dialog is
 * aborted, so Run returns and the test checks that field afterwards. OwnReferences reduces the
 * project's references to the short library names for comparison.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using NationalInstruments.DotNET.Common;
using NationalInstruments.DotNET.Common.Tests;
using NationalInstruments.VSDesigner.UI;
using VSLangProj;
using Xunit;

namespace NationalInstruments.DotNET.ComponentWizard.Tests
{
    public class WizardTests : IDisposable
    {
        private readonly Libraries _libraries = new Libraries();
        private readonly Ide _ide = new Ide(PrjKind.prjKindCSharpProject);
        private readonly AddIn _addIn;

        public WizardTests()
        {
            _addIn = _ide.Connect(new AddIn());
        }

        public void Dispose()
        {
            _addIn.OnDisconnection();
            _libraries.Dispose();
            _ide.Dispose();
        }

        // The IDE runs one of the add-in's commands.
        private bool Run(string command)
        {
            // The variant arguments are unused by these commands; handled is what Run returns.
            object variantIn = null, variantOut = null;
            bool handled = false;
            _addIn.Exec("NationalInstruments.DotNET.ComponentWizard.AddIn." + command, vsCommandExecOption.vsCommandExecOptionDoDefault, ref variantIn, ref variantOut, ref handled);
            return handled;
        }

        private Exception _userFailure;

        // Once the wizard shows, the user works in it; what fails there closes the wizard and fails the test.
        private void WhenTheWizardShows(Action<WizardDialog, DotNETComponentView> user)
        {
            // A WinForms timer ticks on the thread's message loop, so it fires while the wizard's
            // dialog is pumping messages, polling every 50 ms.
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Only a visible WizardDialog counts; until one appears each tick returns and the
                // timer tries again.
                WizardDialog dialog = Application.OpenForms.OfType<WizardDialog>().FirstOrDefault(f => f.Visible);
                if (dialog == null)
                    return;
                // Stopping before the user's steps makes them run once, even if they take longer
                // than an interval.
                timer.Stop();
                try
                {
                    // Single throws when the current step holds no DotNETComponentView or several,
                    // which ends up in the catch below.
                    user(dialog, dialog.CurrentStep.Controls.OfType<DotNETComponentView>().Single());
                }
                catch (Exception e)
                {
                    _userFailure = e;
                    // Setting DialogResult closes the dialog, so Exec and Run return instead of
                    // waiting forever.
                    dialog.DialogResult = DialogResult.Abort;
                }
            };
            timer.Start();
        }

        private TreeNode Node(DotNETComponentView view, string name)
        {
            // Tree nodes are looked up by the full reference name, the library set's Id plus "."
            // plus the library name.
            return User.Node(view, _libraries.Id + "." + name);
        }

        private string[] OwnReferences()
        {
            // Keeps only references starting with the library set's Id and strips the Id and its
            // dot, so Id + ".Visa" becomes "Visa"; the result is sorted.
            return _ide.References.Keys.Where(k => k.StartsWith(_libraries.Id)).Select(k => k.Substring(_libraries.Id.Length + 1)).OrderBy(k => k).ToArray();
        }

        [Fact]
        public void TheWizardAddsTheSelectedLibrariesWithThoseTheyNeedAndRemovesTheUnselectedOnes()
        {
            string common = _libraries.Add("Common", "Common", visible: false);
            string visa = _libraries.Add("Visa", "Instruments/Visa", dependencies: new[] { "Common" });
            string legacy = _libraries.Add("Legacy", "Instruments/Legacy");
            _libraries.Add("Analysis", "Analysis", byDefault: true);
            _ide.References[_libraries.Id + ".Legacy"] = legacy;

            WhenTheWizardShows((dialog, view) =>
            {
                // The tree starts from the project's current references: Legacy, already
                // referenced, is checked, while Analysis is not, despite byDefault.
                Assert.True(Node(view, "Legacy").Checked);
                Assert.False(Node(view, "Analysis").Checked);
                User.Click(view, Node(view, "Visa"));

                User.Click(view, Node(view, "Legacy"));
                User.Click(dialog.CurrentStep.FinishButton);
            });
            Assert.True(Run("ComponentWizard"));
            Assert.Null(_userFailure);

            // Legacy was unchecked and so removed, Visa was added along with the hidden Common it
            // depends on, and Analysis was never added.
            Assert.Equal(new[] { "Common", "Visa" }, OwnReferences());
            Assert.Equal(visa, _ide.References[_libraries.Id + ".Visa"]);
            Assert.Equal(common, _ide.References[_libraries.Id + ".Common"]);
        }

        [Fact]
        public void ACancelledWizardLeavesTheProjectAsItWas()
        {
            string legacy = _libraries.Add("Legacy", "Instruments/Legacy");
            _libraries.Add("Visa", "Instruments/Visa");
            _ide.References[_libraries.Id + ".Legacy"] = legacy;

            WhenTheWizardShows((dialog, view) =>
            {
                User.Click(view, Node(view, "Visa"));
                User.Click(view, Node(view, "Legacy"));
                User.Click(dialog.CurrentStep.WizardCancelButton);
            });
            // Exec still reports the command as handled after a cancel.
            Assert.True(Run("ComponentWizard"));
            Assert.Null(_userFailure);

            // Cancelling discards both clicks, leaving only the original Legacy reference.
            Assert.Equal(new[] { "Legacy" }, OwnReferences());
        }
    }
}
