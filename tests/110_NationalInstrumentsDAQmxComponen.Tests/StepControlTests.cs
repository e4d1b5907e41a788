/*
 * Shows the DAQ toolbox wizard page and the Generate UI page as real Windows Forms controls,
 * feeding them a FormDesigner whose extra services fake the IDE. The toolbox tests build an EnvDTE
 * project tree from Ide proxies and a type discovery list, then open a WizardDialog on a single
 * page. They pump messages with Application.DoEvents so the page fills its ListView, then read the
 * rows and the Finish button's state. The Generate UI test hosts the step control in a plain form
 * and reads its code preview before and after turning an option off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms;
using NationalInstruments.MeasurementStudio.WizardFramework;
using Xunit;

// Mono's Windows Forms and GDI+ are not safe to drive from several threads at once (forms made at the same time by
// two test classes lose their fonts or crash the host), so this assembly's tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.DAQmx.ComponentModel.Design.Tests
{
    /// <summary>
    /// The wizard pages the designers show (under Xvfb): the toolbox item's list of the project's DAQ components, and
    /// the Generate UI page with the wizard's options and a preview of the code it generates.
    /// </summary>
    public class StepControlTests
    {
        /// <summary>
        /// A one-step page whose CreateControl returns the control under test, built over an empty
        /// dictionary.
        /// </summary>
        private sealed class Page : WizardStep
        {
            private readonly WizardStepControl _control;

            public Page(IServiceProvider provider, WizardStepControl control)
                : base(provider, new Dictionary<string, object>(), "FUsingNETDAQComponent")
            {
                _control = control;
            }

            public override string Title { get { return "Title"; } }
            public override string Description { get { return "Description"; } }
            public override WizardStepControl CreateControl() { return _control; }
        }

        private sealed class Discovery : ITypeDiscoveryService
        {
            public Type[] Types;

            public ICollection GetTypes(Type baseType, bool excludeGlobalTypes)
            {
                // Returns the listed types assignable to the requested base, which includes the
                // base type itself when it is listed; excludeGlobalTypes is ignored.
                return Types.Where(baseType.IsAssignableFrom).ToArray();
            }
        }

        private static IEnumerable<Control> All(Control control)
        {
            // Walks every descendant depth first, each control followed by its own children; the
            // starting control itself is not included.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        [Fact]
        public void TheToolboxPageListsTheProjectsComponentsWithTheirTemplates()
        {
            var designer = new FormDesigner();
            // The project: a component class in a namespace, an abstract one, a form, and the same component again in
            // a file nested under another; the designer process also knows the logging task from a reference.
            Project project = null;
            // The lambda reads project only when called, so codeItem can answer ContainingProject
            // with the project that is built further down from items that already hold codeItem.
            Func<Project> owner = () => project;
            ProjectItem codeItem = new Ide(typeof(ProjectItem)).On("get_ContainingProject", a => owner()).As<ProjectItem>();
            string baseName = typeof(DaqComponent).FullName;
            // Every class but Form1 answers true for DaqComponent's full name, the abstract
            // AcquisitionBase included, yet the expected list leaves that class out.
            Func<string, bool, CodeClass> cls = (fullName, isAbstract) => new Ide(typeof(CodeElement), typeof(CodeClass))
                .On("get_Name", fullName.Substring(fullName.LastIndexOf('.') + 1)).On("get_FullName", fullName)
                .On("get_IsAbstract", isAbstract).On("get_ProjectItem", codeItem)
                .On("get_IsDerivedFrom", a => (object)((string)a[0] == baseName && fullName != "WindowsApplication1.Form1")).As<CodeClass>();
            // CounterReader appears twice, in the nested Inner namespace and in a file nested
            // under the first, yet the expected list holds it once.
            ProjectItem nested = Ide.Item(null, cls(typeof(CounterReader).FullName, false));
            ProjectItem file = Ide.Item(Ide.Collection<ProjectItems>(nested), Ide.Namespace("WindowsApplication1",
                cls("WindowsApplication1.Form1", false), cls("WindowsApplication1.AcquisitionBase", true),
                Ide.Namespace("Inner", cls(typeof(CounterReader).FullName, false))));
            project = new Ide(typeof(Project)).On("get_ProjectItems", Ide.Collection<ProjectItems>(file)).As<Project>();
            Document document = new Ide(typeof(Document)).On("get_ProjectItem", codeItem).As<Document>();
            designer.AddService(typeof(_DTE), new Ide(typeof(_DTE)).On("get_ActiveDocument", document).As<_DTE>());
            // Discovery offers LoggingTask, CounterReader and DaqComponent itself, and of these
            // only the first two appear as rows.
            designer.AddService(typeof(ITypeDiscoveryService), new Discovery { Types = new[] { typeof(LoggingTask), typeof(CounterReader), typeof(DaqComponent) } });

            var control = new DaqComponentToolboxItemStepControl();
            using (var dialog = new WizardDialog(designer, "DAQ Component", new List<WizardStep> { new Page(designer, control) }))
            {
                dialog.Show();
                Application.DoEvents();

                ListView list = All(control).OfType<ListView>().Single();
                // Each row's subitem texts are joined with "|": LoggingTask's template names no
                // MXB file, so its first column is empty.
                Assert.Equal(new[] { "|LoggingTask|Counter", "CounterReader.mxb|CounterReader|Counter Finite Input" },
                    list.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
                // Until a row is selected, Finish stays disabled and SelectedItem is null.
                Assert.False(dialog.WizardFinishButton.Enabled);
                Assert.Null(control.SelectedItem);

                // Selecting CounterReader's row and pumping messages enables Finish and reports
                // the full type name as SelectedItem.
                list.Items[1].Selected = true;
                Application.DoEvents();

                Assert.True(dialog.WizardFinishButton.Enabled);
                Assert.Equal(typeof(CounterReader).FullName, control.SelectedItem);
                dialog.Close();
            }
        }

        [Fact]
        public void WithoutAProject_TheToolboxPageListsTheComponentsTheDesignerProcessKnows()
        {
            var designer = new FormDesigner();
            // There are no selected items, and the project item proxy answers none of its members,
            // so only the discovered LoggingTask is listed; each row's Tag holds the type's full
            // name.
            designer.AddService(typeof(_DTE), new Ide(typeof(_DTE)).On("get_SelectedItems", Ide.Collection<SelectedItems>()).As<_DTE>());
            designer.AddService(typeof(ProjectItem), new Ide(typeof(ProjectItem)).As<ProjectItem>());
            designer.AddService(typeof(ITypeDiscoveryService), new Discovery { Types = new[] { typeof(LoggingTask) } });

            var control = new DaqComponentToolboxItemStepControl();
            using (var dialog = new WizardDialog(designer, "DAQ Component", new List<WizardStep> { new Page(designer, control) }))
            {
                dialog.Show();
                Application.DoEvents();

                ListView list = All(control).OfType<ListView>().Single();
                Assert.Equal(new[] { typeof(LoggingTask).FullName }, list.Items.Cast<ListViewItem>().Select(i => i.Tag));
                dialog.Close();
            }
        }

        [Fact]
        public void TheGenerateUIPagePreviewsTheCodeAndFollowsTheOptions()
        {
            var designer = new FormDesigner();
            // The wizard is made for a LoggingTask named loggingTask1, so the preview uses that
            // name for the Run call and the Error handler.
            var wizard = WizardCodeTests.WizardFor(designer, designer.Add(new LoggingTask(), "loggingTask1"));

            using (var form = new Form())
            using (var control = new WindowsFormsDesignerWizardStepControl(wizard))
            {
                form.Controls.Add(control);
                form.Show();
                Application.DoEvents();

                RichTextBox code = All(control).OfType<RichTextBox>().Single();
                Assert.Contains("loggingTask1.Run();", code.Text);
                Assert.Contains("private void loggingTask1_Error(", code.Text);
                TabControl tabs = All(control).OfType<TabControl>().Single();
                Assert.IsType<Button>(tabs.TabPages[0].Controls.Cast<Control>().Single());
                // The first tab holds only a button, and the tab strip's image list has two
                // images.
                Assert.Equal(2, tabs.ImageList.Images.Count);

                tabs.SelectedIndex = 1;
                PropertyDescriptor generate = TypeDescriptor.GetProperties(wizard.Options)["GenerateErrorHandler"];
                // The option is set through its property descriptor on the owner that
                // GetPropertyOwner returns; the preview then drops the Error handler but keeps the
                // Run call, with no further message pumping.
                generate.SetValue(((ICustomTypeDescriptor)wizard.Options).GetPropertyOwner(generate), false);

                Assert.Contains("loggingTask1.Run();", code.Text);
                Assert.DoesNotContain("_Error(", code.Text);
                form.Close();
            }
        }
    }
}
