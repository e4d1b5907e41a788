using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Moq;
using NationalInstruments.MeasurementStudio.AssistantFramework;
using Xunit;

namespace NationalInstruments.IIOAssistantWizards.Tests
{
    /// <summary>
    /// The IDE runs an add-task wizard when the user adds an item to a project: a project folder with its items, an
    /// instrument I/O task template, and a user who closes the message boxes the wizard shows. The C++ and .NET
    /// wizards' tests share it.
    /// </summary>
    public abstract class TaskWizardTests : IDisposable
    {
        private const string AddItemWizard = "{0F90E1D1-4999-11D1-B6D1-00A0C90F2744}";
        private static readonly Guid InstrumentIOStyle = Guid.NewGuid();
        private static readonly byte[] InstrumentIOTask = { 0x56, 0x49, 0x53, 0x41, 0x2A, 0x49, 0x44, 0x4E, 0x3F };

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "prj" + Guid.NewGuid().ToString("N"));
        private readonly string _template;
        private readonly List<string> _added = new List<string>();
        private readonly List<string> _messageBoxes = new List<string>();

        protected TaskWizardTests()
        {
            Directory.CreateDirectory(_folder);
            _template = Path.Combine(Path.GetTempPath(), "tpl" + Guid.NewGuid().ToString("N") + MxbFile.DottedExtension);
            MxbFile task = MxbFile.CreateNewProjectTaskFile(InstrumentIOStyle);
            task.SetBlob(InstrumentIOTask);
            task.WriteFile(_template);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
            File.Delete(_template);
        }

        /// <summary>
        /// The wizard as the IDE creates it from the ProgId its .vsz file names.
        /// </summary>
        protected abstract IDTWizard CreateWizard();

        // The user adds an item of the given name; the .vsz file hands the wizard the task template.
        private wizardResult Add(string name)
        {
            var items = new Mock<ProjectItems>();
            items.Setup(i => i.AddFromFile(It.IsAny<string>())).Callback<string>(_added.Add);
            object[] context = { AddItemWizard, "Bench", items.Object, _folder, name, string.Empty, false };
            object[] custom = { _template };
            wizardResult result = wizardResult.wizardResultSuccess;

            var user = new Timer { Interval = 50 };
            user.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    _messageBoxes.Add(box.Text);
                    box.Close();
                }
            };
            user.Start();
            try
            {
                CreateWizard().Execute(new Mock<DTE>().Object, IntPtr.Zero, ref context, ref custom, ref result);
            }
            finally
            {
                user.Dispose();
            }
            return result;
        }

        private string[] Files()
        {
            return Directory.GetFiles(_folder).Select(Path.GetFileName).OrderBy(f => f).ToArray();
        }

        [Fact]
        public void AddingATaskWritesTheTemplatesTaskUnderTheItemsNameAndAddsItToTheProject()
        {
            // A period in the name makes it look like it had an extension: the task extension is added all the same.
            Assert.Equal(wizardResult.wizardResultSuccess, Add("Scope.v2"));

            string task = Path.Combine(_folder, "Scope.v2.mxb");
            Assert.Equal(new[] { "Scope.v2.mxb" }, Files());
            MxbFile written = MxbFile.CreateFromFile(task);
            Assert.Equal(MxbType.Project, written.Type);
            Assert.Equal(InstrumentIOStyle, written.Style);
            Assert.Equal(InstrumentIOTask, written.GetBlob());
            Assert.Equal(new[] { task }, _added);
            Assert.Empty(_messageBoxes);
        }

        [Fact]
        public void ANameWithTheTaskExtensionKeepsIt()
        {
            Assert.Equal(wizardResult.wizardResultSuccess, Add("Scope.mxb"));

            Assert.Equal(new[] { "Scope.mxb" }, Files());
            Assert.Equal(new[] { Path.Combine(_folder, "Scope.mxb") }, _added);
        }

        [Fact]
        public void AnItemOfTheSameNameIsKeptAndTheWizardFailsTellingTheUser()
        {
            string mine = Path.Combine(_folder, "Scope.mxb");
            File.WriteAllText(mine, "mine");

            Assert.Equal(wizardResult.wizardResultFailure, Add("Scope"));

            Assert.Equal("mine", File.ReadAllText(mine));
            Assert.Empty(_added);
            Assert.Equal(new[] { "Measurement Studio" }, _messageBoxes);
        }
    }
}
