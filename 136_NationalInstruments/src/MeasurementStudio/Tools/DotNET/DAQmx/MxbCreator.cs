/*
 * Builds the XML text of an MxbFile for a DAQmx task, using one of five shared creator instances
 * that each override GetTaskMxbFile. Callers pick a static field and call GetMxbContents, which
 * validates its arguments, asks that creator for a file and serializes it, or returns an empty
 * string when no file is produced. The two new-task creators share a fixed flow: create an MxwTask
 * parented to the Visual Studio window, show an embedded editor dialog for Project wizards, then
 * build the file from the task before disposing it. The other creators work from the name argument
 * alone: they reference a task by name, copy a named task into an embedded blob, or load an
 * existing file from a path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NationalInstruments.DAQmx.ComponentModel.Design;
using NationalInstruments.MeasurementStudio.AssistantFramework;
using NationalInstruments.MeasurementStudio.WizardFramework;
using NationalInstruments.MeasurementStudio.Interfaces80;
using NationalInstruments.MeasurementStudio.Tools.DotNET.DAQmx;


namespace NationalInstruments.MeasurementStudio.Tools.DotNET.DAQmx
{
    /// <summary>
    /// The constructor is protected and every subclass is nested, so the static fields below are
    /// the only ways to get a creator.
    /// </summary>
    internal abstract class MxbCreator
    {
        /// <summary>
        /// None of the subclasses has instance fields, so each singleton can serve any number of
        /// calls.
        /// </summary>
        public static readonly MxbCreator NewProjectTask = new NewProjectTaskCreator();
        public static readonly MxbCreator NewMaxTask = new NewMaxTaskCreator();
        public static readonly MxbCreator ReferenceToMaxTask = new ReferenceToMaxTaskCreator();
        public static readonly MxbCreator CopyOfMaxTask = new CopyOfMaxTaskCreator();
        public static readonly MxbCreator CopyOfExistingMxb = new CopyOfExistingMxbCreator();

        /// <summary>
        /// ProjectTaskGuid marks files that embed the task's blob. MaxTaskGuid marks files that
        /// only store a task name.
        /// </summary>
        private static readonly Guid ProjectTaskGuid = TaskStyle.MeasurementStudio.DaqmxAssistantBlob;
        private static readonly Guid MaxTaskGuid = TaskStyle.MeasurementStudio.DaqmxAssistantMax;

        protected MxbCreator()
        {
        }

        /// <summary>
        /// Only provider and wizardType are checked here. Whether name may be empty is decided per
        /// creator: the reference, copy and existing-file creators reject an empty name.
        /// </summary>
        public string GetMxbContents(IServiceProvider provider, DaqWizardType wizardType, string name)
        {
            ParameterCheck.ValidateNotNull(provider, "provider");
            ParameterCheck.ValidateEnum(wizardType, "wizardType");
            ParameterCheck.NoValidation(name, "name");

            // This stays empty when the creator returns null, for example when MxwTask creation or
            // copying yields no task.
            string mxbContents = string.Empty;
            MxbFile taskMxbFile = this.GetTaskMxbFile(provider, wizardType, name);
            if (taskMxbFile != null)
            {
                mxbContents = taskMxbFile.ToXmlString();
            }
            return mxbContents;
        }

        protected abstract MxbFile GetTaskMxbFile(IServiceProvider provider, DaqWizardType wizardType, string name);

        /// <summary>
        /// GetTaskMxbFile is sealed so that both new-task creators follow the same create, edit and
        /// build sequence. Subclasses supply only the style Guid and the final file construction.
        /// </summary>
        private abstract class NewTaskCreator : MxbCreator
        {
            private const int EditTaskDialogHeight = 585;
            private const int EditTaskDialogWidth = 785;

            protected NewTaskCreator()
            {
            }

            protected abstract Guid TaskGuid { get; }

            protected sealed override MxbFile GetTaskMxbFile(IServiceProvider provider, DaqWizardType wizardType, string name)
            {
                ParameterCheck.ValidateNotNull(provider, "provider");
                ParameterCheck.ValidateEnum(wizardType, "wizardType");
                ParameterCheck.NoValidation(name, "name");

                MxbFile mxbFile = null;
                // A missing shell throws rather than returning null, because its window handle is
                // needed both to create the task and to parent the editor dialog.
                IMsShell shell = WizardUtility.GetService<IMsShell>(provider);
                if (shell == null)
                {
                    throw ExceptionBuilder.MissingService<IMsShell>();
                }

                // The task is disposed when this block ends. CreateNewTaskMxbFile must therefore
                // pull everything it needs, the blob or the name, while still inside it.
                using (MxwTask task = MxwTask.CreateNewTask(this.TaskGuid, shell.VisualStudioWindow.Handle))
                {
                    if (task != null)
                    {
                        // Only Project wizards open the editor. Other wizard types build the file
                        // straight from the freshly created, unedited task.
                        if (wizardType == DaqWizardType.Project)
                        {
                            EditNewTask(provider, shell.VisualStudioWindow, task);
                        }

                        // This runs after ShowDialog has returned, so the blob or name it reads
                        // includes any edits made in the dialog.
                        mxbFile = this.CreateNewTaskMxbFile(task, name);
                    }
                }

                return mxbFile;
            }

            protected abstract MxbFile CreateNewTaskMxbFile(MxwTask task, string name);

            private void EditNewTask(IServiceProvider provider, IWin32Window parent, MxwTask task)
            {
                ParameterCheck.ValidateNotNull(provider, "provider");
                ParameterCheck.ValidateNotNull(parent, "parent");
                ParameterCheck.ValidateNotNull(task, "task");

                // Each dialog gets a new, empty settings dictionary and a single step that hosts
                // the task editor.
                Dictionary<string, object> wizardSettings = new Dictionary<string, object>();
                List<WizardStep> steps = new List<WizardStep>();
                steps.Add(new TaskEditorStep(provider, wizardSettings, "FCreateNETDAQComponent", task));
                using (WizardDialog dialog = new WizardDialog(provider, Resources.EditTaskWizardDialogTitle, steps))
                {
                    dialog.Height = EditTaskDialogHeight;
                    dialog.Width = EditTaskDialogWidth;
                    dialog.MaximizeBox = true;
                    // ShowDialog blocks until the form closes. The returned DialogResult is not
                    // used; closing is gated by TaskEditorStepControl's FormClosing handler
                    // instead.
                    dialog.ShowDialog(parent);
                }
            }

            private class TaskEditorStep : WizardStep
            {
                private MxwTask _task;

                public TaskEditorStep(IServiceProvider provider, Dictionary<string, object> wizardSettings,
                    String helpKeyword, MxwTask task)
                    : base(provider, wizardSettings, helpKeyword)
                {
                    ParameterCheck.NoValidation(provider, "provider");
                    ParameterCheck.NoValidation(wizardSettings, "wizardSettings");
                    ParameterCheck.NoValidation(helpKeyword, "helpKeyword");
                    ParameterCheck.ValidateNotNull(task, "task");

                    _task = task;
                }

                public override string Title
                {
                    get { return Resources.EditTaskWizardTitle; }
                }

                public override string Description
                {
                    get { return Resources.EditTaskWizardDescription; }
                }

                public override WizardStepControl CreateControl()
                {
                    return new TaskEditorStepControl(_task);
                }

                /// <summary>
                /// The step hides Help, Back, Next and Cancel, moves Finish into Cancel's position,
                /// and removes the control box. Finish remains the visible way to close the dialog.
                /// The sizable border lets the user resize, and OnSizeChanged then resizes the
                /// hosted editor to match.
                /// </summary>
                public override void BeforeShow()
                {
                    base.WizardDialog.WizardHelpButton.Visible = false;
                    base.WizardDialog.WizardBackButton.Visible = false;
                    base.WizardDialog.WizardNextButton.Visible = false;
                    base.WizardDialog.WizardCancelButton.Visible = false;
                    base.WizardDialog.WizardFinishButton.Left = base.WizardDialog.WizardCancelButton.Left;
                    base.WizardDialog.ControlBox = false;
                    base.WizardDialog.FormBorderStyle = FormBorderStyle.Sizable;
                }
            }

            /// <summary>
            /// This control embeds the task's own editor window inside itself and ties the wizard
            /// dialog's closing to the task accepting its changes.
            /// </summary>
            private class TaskEditorStepControl : DaqWizardStepControl
            {
                private MxwTask _task;
                /// <summary>
                /// This flag is true from OnLoad until DoDlgOK succeeds. While it is true, resizes
                /// are forwarded to the hosted window.
                /// </summary>
                private bool _isEditing;

                public TaskEditorStepControl(MxwTask task)
                {
                    ParameterCheck.ValidateNotNull(task, "task");
                    _task = task;
                    _isEditing = false;
                }

                protected override void OnLoad(EventArgs e)
                {
                    base.OnLoad(e);
                    // Edit needs this control's window handle as the parent, so it runs in OnLoad,
                    // after base.OnLoad, rather than in the constructor.
                    _task.Edit(this.Handle, true, false, false);
                    // ParentForm is only reliably set once the control is loaded into the dialog,
                    // so the closing hook is attached here.
                    this.ParentForm.FormClosing += new FormClosingEventHandler(OnParentFormClosing);
                    _isEditing = true;
                }

                protected override void OnSizeChanged(EventArgs e)
                {
                    base.OnSizeChanged(e);
                    if (_isEditing)
                    {
                        // The hosted window is kept at the control's origin and stretched to fill
                        // the control's current size.
                        _task.HostedWindow.Move(0, 0, Width, Height);
                    }
                }

                private void OnParentFormClosing(object sender, FormClosingEventArgs e)
                {
                    // Closing waits here until the task reports CanModify. Application.DoEvents
                    // keeps pumping messages so that the hosted editor can reach that state.
                    while (!_task.CanModify)
                    {
                        Application.DoEvents();
                    }

                    // If DoDlgOK succeeds, the hosted window is closed and the flag is cleared so
                    // that later resizes stop moving it. If it fails, e.Cancel keeps the dialog
                    // open for further editing.
                    if (_task.DoDlgOK())
                    {
                        _task.CloseWindow();
                        _isEditing = false;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Produces a file that embeds the whole task definition as a blob under the project style
        /// Guid.
        /// </summary>
        private class NewProjectTaskCreator : NewTaskCreator
        {
            protected override Guid TaskGuid
            {
                get { return ProjectTaskGuid; }
            }

            protected override MxbFile CreateNewTaskMxbFile(MxwTask task, string name)
            {
                ParameterCheck.ValidateNotNull(task, "task");
                ParameterCheck.NoValidation(name, "name");

                MxbFile mxbFile = MxbFile.CreateNewProjectTaskFile(ProjectTaskGuid);
                // This is called inside the using block of GetTaskMxbFile, so the task has not
                // been disposed yet.
                mxbFile.SetBlob(task.GetBlob());
                return mxbFile;
            }
        }

        /// <summary>
        /// Produces a file that holds only the task's name, not its blob.
        /// </summary>
        private class NewMaxTaskCreator : NewTaskCreator
        {
            protected override Guid TaskGuid
            {
                get { return MaxTaskGuid; }
            }

            protected override MxbFile CreateNewTaskMxbFile(MxwTask task, string name)
            {
                ParameterCheck.ValidateNotNull(task, "task");
                ParameterCheck.NoValidation(name, "name");

                // The file uses the name reported by the task, not the name argument.
                string taskName = task.GetName();
                return MxbFile.CreateNewMaxTaskFile(taskName, MaxTaskGuid);
            }
        }

        /// <summary>
        /// No task object is created. The file only refers to the given non-empty name under the
        /// MaxTaskGuid style.
        /// </summary>
        private class ReferenceToMaxTaskCreator : MxbCreator
        {
            protected override MxbFile GetTaskMxbFile(IServiceProvider provider, DaqWizardType wizardType, string name)
            {
                ParameterCheck.NoValidation(provider, "provider");
                ParameterCheck.NoValidation(wizardType, "wizardType");
                ParameterCheck.ValidateNotEmpty(name, "name");

                return MxbFile.CreateNewMaxTaskFile(name, MaxTaskGuid);
            }
        }

        private class CopyOfMaxTaskCreator : MxbCreator
        {
            protected override MxbFile GetTaskMxbFile(IServiceProvider provider, DaqWizardType wizardType, string name)
            {
                ParameterCheck.ValidateNotNull(provider, "provider");
                ParameterCheck.NoValidation(wizardType, "wizardType");
                ParameterCheck.ValidateNotEmpty(name, "name");

                MxbFile mxbFile = null;

                // The name is resolved to a task id, and that task is copied into a new
                // project-style task. If the copy yields null, null is returned and GetMxbContents
                // produces an empty string.
                Guid taskId = DaqUtility.GetMaxTaskId(name);
                using (MxwTask task = MxwTask.CreateCopyFromMaxTask(taskId, ProjectTaskGuid))
                {
                    if (task != null)
                    {
                        mxbFile = MxbFile.CreateNewProjectTaskFile(ProjectTaskGuid);
                        mxbFile.SetBlob(task.GetBlob());
                    }
                }

                return mxbFile;
            }
        }

        /// <summary>
        /// Here name is treated as a file path, and that file is loaded into a new MxbFile.
        /// </summary>
        private class CopyOfExistingMxbCreator : MxbCreator
        {
            protected override MxbFile GetTaskMxbFile(IServiceProvider provider, DaqWizardType wizardType, string name)
            {
                ParameterCheck.NoValidation(provider, "provider");
                ParameterCheck.NoValidation(wizardType, "wizardType");
                ParameterCheck.ValidateNotEmpty(name, "name");

                return MxbFile.CreateFromFile(name);
            }
        }
    }
}
