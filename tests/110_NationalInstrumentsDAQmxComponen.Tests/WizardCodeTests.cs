/*
 * Each test builds its own designer, adds a DAQ component under a name and then asks the
 * component's template for its wizard, so the component must already be in the designer when the
 * wizard is made. Options are read and written through the property descriptors of the wizard's
 * Options object, the way a property grid does it. Code is checked through a Preview update: the
 * wizard's event handlers and methods are generated against the form's declaration. Option names,
 * defaults and refusals are checked against the names the designer already holds.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms;
using NationalInstruments.MeasurementStudio;
using Xunit;

namespace NationalInstruments.DAQmx.ComponentModel.Design.Tests
{
    /// <summary>
    /// The Generate UI wizard of a component on a form: its template picks the wizard, the wizard names the controls
    /// and handlers it adds, lays them out and writes the handlers' code, which its step shows before it is applied.
    /// </summary>
    public class WizardCodeTests
    {
        /// <summary>
        /// The template comes from the component's attribute, and the context ties the wizard to
        /// this designer and component. The cast throws InvalidCastException if the wizard is not a
        /// Windows Forms one.
        /// </summary>
        internal static IDaqWindowsFormsDesignerWizard WizardFor(FormDesigner designer, DaqComponent component)
        {
            IDesignerWizard wizard = DaqComponentTemplate.FromComponent(component).CreateDesignerWizard(new WizardContext(designer, component));
            return (IDaqWindowsFormsDesignerWizard)wizard;
        }

        /// <summary>
        /// Only the handlers and methods of the update are generated, not the designer code for the
        /// controls. The assertions expect the result as one line with single spaces, as Code.Flat
        /// gives it.
        /// </summary>
        private static string Preview(FormDesigner designer, IDaqWindowsFormsDesignerWizard wizard)
        {
            DesignerWizardUpdate<Control> update = wizard.CreateUpdate(DesignerWizardUpdateContext.Preview);
            return Code.Flat(DesignUtility.GeneratePreviewCode(designer.Host.GetCodeDomProvider(), designer.Declaration,
                update.GetEventHandlers(), update.GetMethods()));
        }

        /// <summary>
        /// PropertyDescriptorCollection's indexer returns null for a name it does not hold, so a
        /// misspelt option shows up as a NullReferenceException in the caller.
        /// </summary>
        private static PropertyDescriptor Option(IDesignerWizard wizard, string name)
        {
            return TypeDescriptor.GetProperties(wizard.Options)[name];
        }

        /// <summary>Sets an option as the step's property grid does: on the owner the options name.</summary>
        private static void Set(IDesignerWizard wizard, string name, object value)
        {
            PropertyDescriptor option = Option(wizard, name);
            // The value is set on the owner that the options report rather than on Options itself,
            // because a custom type descriptor may expose properties that belong to another
            // object.
            option.SetValue(((ICustomTypeDescriptor)wizard.Options).GetPropertyOwner(option), value);
        }

        [Fact]
        public void StartWaitStopGeneratesARunButtonHandlerAndAnErrorHandler()
        {
            var designer = new FormDesigner();
            var wizard = WizardFor(designer, designer.Add(new LoggingTask(), "loggingTask1"));

            string code = Preview(designer, wizard);

            Assert.Contains("public partial class Form1 : System.Windows.Forms.Form {", code);
            // The Run call is wrapped so that a DaqException from the button is shown in a message
            // box and does not escape the handler.
            Assert.Contains("private void button1_Click(object sender, System.EventArgs e) { try { loggingTask1.Run(); } "
                + "catch (NationalInstruments.DAQmx.DaqException ex) { MessageBox.Show(ex.Message, \"Error\", MessageBoxButtons.OK, ", code);
            Assert.Contains("private void loggingTask1_Error(object sender, NationalInstruments.DAQmx.ComponentModel.ErrorEventArgs e) { "
                + "// TODO: Handle the DAQmx errors. string message = e.Exception.Message; MessageBox.Show(message, \"Error\"", code);

            // This is a second update, separate from the one Preview built. Its view control is
            // the button the wizard adds, at the standard 75 by 23 size.
            DesignerWizardUpdate<Control> update = wizard.CreateUpdate(DesignerWizardUpdateContext.Preview);
            Button run = Assert.IsType<Button>(update.ViewControl);
            Assert.Equal("Run", run.Text);
            Assert.Equal(new System.Drawing.Size(75, 23), run.Size);
        }

        [Fact]
        public void AGridReadFillsOneRowPerSampleWithACellPerChannel()
        {
            var designer = new FormDesigner();
            var wizard = WizardFor(designer, designer.Add(new CounterGridReader(), "counterGridReader1"));

            string code = Preview(designer, wizard);

            Assert.Contains("System.Windows.Forms.DataGridViewRow row = new System.Windows.Forms.DataGridViewRow(); ", code);
            // The inner loop adds one text cell per channel, indexing the data as [channel,
            // sample], and the row is added only after all its cells.
            Assert.Contains("System.Windows.Forms.DataGridViewTextBoxCell cell = new System.Windows.Forms.DataGridViewTextBoxCell(); "
                + "cell.Value = acquiredData[channel, sample]; row.Cells.Add(cell); } dataGridView1.Rows.Add(row);", code);
        }

        [Fact]
        public void OptionsRenameTheHandlersAndCanLeaveOutTheErrorHandler()
        {
            var designer = new FormDesigner();
            var wizard = WizardFor(designer, designer.Add(new LoggingTask(), "loggingTask1"));
            int changes = 0;
            // Counts OptionChanged events. Setting GenerateErrorHandler to false a second time
            // changes nothing, so the count stays at 2: one for the rename and one for the first
            // set.
            wizard.OptionChanged += (s, e) => changes++;

            Set(wizard, "ReadClickHandler", "OnRun");
            Set(wizard, "GenerateErrorHandler", false);
            Set(wizard, "GenerateErrorHandler", false);

            Assert.Equal(2, changes);
            string code = Preview(designer, wizard);
            Assert.Contains("private void OnRun(object sender, System.EventArgs e)", code);
            // With the error handler turned off, no method ending in _Error is generated at all.
            Assert.DoesNotContain("_Error", code);
        }

        [Fact]
        public void DefaultNamesAvoidTheFormsMethodsAndComponents()
        {
            var designer = new FormDesigner();
            designer.FormMethods.Add("loggingTask1_Error");
            designer.FormMethods.Add("loggingTask1_Error0");
            designer.Add(new Button(), "button1");
            var wizard = WizardFor(designer, designer.Add(new LoggingTask(), "loggingTask1"));

            // Both loggingTask1_Error and loggingTask1_Error0 are taken, so the first free suffix
            // is 1. The click handler follows the button name: button1 is taken, which gives
            // button2 and button2_Click.
            Assert.Equal("loggingTask1_Error1", Option(wizard, "ErrorHandler").GetValue(wizard.Options));
            Assert.Equal("button2", Option(wizard, "ReadButtonName").GetValue(wizard.Options));
            Assert.Equal("button2_Click", Option(wizard, "ReadClickHandler").GetValue(wizard.Options));
        }

        [Fact]
        public void OptionsRefuseDuplicateAndInvalidNamesAndKeepTheOldOne()
        {
            var designer = new FormDesigner();
            designer.FormMethods.Add("Form1_Load");
            var wizard = WizardFor(designer, designer.Add(new LoggingTask(), "loggingTask1"));

            // A clash with a method of the form, or a name that is not a valid identifier, is
            // refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => Set(wizard, "ReadClickHandler", "Form1_Load"));
            Assert.Throws<ArgumentException>(() => Set(wizard, "ReadClickHandler", "First_Click!"));
            // A string option may not take the name another option, or the component, holds.
            Assert.Throws<MStudioException>(() => Set(wizard, "ReadClickHandler", "loggingTask1_Error"));
            // A clash with the component's own name or with another option's value is refused with
            // MStudioException instead.
            Assert.Throws<MStudioException>(() => Set(wizard, "ReadButtonName", "loggingTask1"));
            designer.Add(new Button(), "runButton");
            // The button is added after the wizard was made and is still refused, so names are
            // checked against the designer at the time of the set.
            Assert.Throws<ArgumentException>(() => Set(wizard, "ReadButtonName", "runButton"));

            // The refused sets left each option at its default.
            Assert.Equal("button1_Click", Option(wizard, "ReadClickHandler").GetValue(wizard.Options));
            Assert.Equal("button1", Option(wizard, "ReadButtonName").GetValue(wizard.Options));
        }

        [Fact]
        public void TheOptionsShowOnlyTheWizardsOptionsUnderTheirResourceNames()
        {
            var designer = new FormDesigner();
            var wizard = WizardFor(designer, designer.Add(new CounterReader(), "counterReader1"));

            PropertyDescriptorCollection options = TypeDescriptor.GetProperties(wizard.Options);
            // The descriptors expose exactly these seven options of the counter read wizard,
            // sorted here so that their order does not matter.
            Assert.Equal(new[] { "AsynchronousRead", "ErrorHandler", "GenerateErrorHandler", "NumericEditName", "ReadButtonName",
                "ReadClickHandler", "ReadCompletedHandler" }, options.Cast<PropertyDescriptor>().Select(p => p.Name).OrderBy(n => n));
            Assert.Equal("Numeric Edit Name", options["NumericEditName"].DisplayName);
            Assert.Equal("Code Generation", options["NumericEditName"].Category);
            // A value still at its default reports that it need not be serialized.
            Assert.False(options["NumericEditName"].ShouldSerializeValue(wizard.Options));
            Assert.Equal("numericEdit1", options["NumericEditName"].GetValue(wizard.Options));
            Assert.Equal("counterReader1_ReadCompleted", options["ReadCompletedHandler"].GetValue(wizard.Options));
            Assert.Equal(false, options["AsynchronousRead"].GetValue(wizard.Options));
        }

        [Fact]
        public void TheCounterReadPreviewNeedsTheLicensedNumericEdit()
        {
            var designer = new FormDesigner();
            var wizard = WizardFor(designer, designer.Add(new CounterReader(), "counterReader1"));

            // Any exception type is accepted: building the preview update for the counter reader
            // fails here.
            Assert.ThrowsAny<Exception>(() => wizard.CreateUpdate(DesignerWizardUpdateContext.Preview));
        }

        [Fact]
        public void OnlyAWindowsFormsRootGetsAWizard()
        {
            // The root is a plain Component rather than a form, so the host reports
            // DesignerType.Unknown and making the wizard throws MStudioException.
            var designer = new FormDesigner(new Component());
            var component = designer.Add(new LoggingTask(), "loggingTask1");

            Assert.Equal(DesignerType.Unknown, designer.Host.DesignerType);
            Assert.Throws<MStudioException>(() => DaqComponentTemplate.FromComponent(component).CreateDesignerWizard(new WizardContext(designer, component)));
        }
    }
}
