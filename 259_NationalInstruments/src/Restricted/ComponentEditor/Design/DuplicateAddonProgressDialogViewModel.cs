using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// ViewModel for the progress dialog used when duplicating an add-on.
    /// </summary>
    internal sealed class DuplicateAddonProgressDialogViewModel : INotifyPropertyChanged
    {
        #region Fields

        private int _totalSteps;
        private int _currentStep;
        private double _completePercentage;
        private string _taskDescription;
        private bool _cancelButtonEnabled;
        private ICommand _cancelCommand;

        private IPackageReferenceDuplicateSupport _duplicationService;
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Completed at most once. Whichever of TrySetCanceled (cancel or duplication error) or
        /// TrySetResult(true) (the finally block) runs first decides the outcome, and later calls
        /// do nothing.
        /// </summary>
        private TaskCompletionSource<bool> _taskCompletionSource = new TaskCompletionSource<bool>();

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DuplicateAddonProgressDialogViewModel"/> class.
        /// </summary>
        /// <param name="totalSteps">Total number of samples or contents to duplicate.</param>
        /// <param name="duplicationService">Service used as entrypoint for duplicating package reference.</param>
        /// <param name="editSite">Document with the package being edited.</param>
        /// <param name="cancellationTokenSource">Token source for canceling the background thread of the duplication operation when the dialog is canceled.</param>
        public DuplicateAddonProgressDialogViewModel(
            int totalSteps,
            IPackageReferenceDuplicateSupport duplicationService,
            DocumentEditSite editSite,
            CancellationTokenSource cancellationTokenSource)
        {
            Verifier.VerifyArgumentIsNotNull(duplicationService, nameof(duplicationService));
            Verifier.VerifyArgumentIsNotNull(editSite, nameof(editSite));
            Verifier.VerifyArgumentIsNotNull(cancellationTokenSource, nameof(cancellationTokenSource));

            ProgressMaximum = totalSteps;
            ProgressValue = 0;
            // Takes the editSite argument because DocumentEditSite is not assigned until the next
            // line.
            TaskDescription = FormatTaskDescription(totalSteps, editSite);
            CancelButtonEnabled = true;

            DocumentEditSite = editSite;

            _duplicationService = duplicationService;
            _cancellationTokenSource = cancellationTokenSource;
        }

        #endregion // Constructors

        #region Public Methods

        /// <summary>
        /// Duplicates the add-on and shows a dialog while performing the operation in the background.
        /// </summary>
        public void DuplicateAddonAndShowDialog()
        {
            // The dialog is created before the work starts, so it is bound to this view model
            // before the first progress notification.
            var dialog = new DuplicateAddonProgressDialog(this);

            // Started before ShowModal so the duplication is already running while the dialog is
            // up. Neither call's result is awaited here.
            DuplicateAddonAsync().IgnoreAwait();
            dialog.ShowModal(DocumentEditSite.RootVisual, null);
        }

        #endregion // Public Methods

        #region INotifyPropertyChanged Members

        /// <inheritdoc/>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion // INotifyPropertyChanged Members

        #region Public Properties

        /// <summary>
        /// Gets the document edit site of the document being edited.
        /// </summary>
        public DocumentEditSite DocumentEditSite { get; }

        /// <summary>
        /// Gets the duplication task.
        /// </summary>
        public Task<bool> DuplicationTask => _taskCompletionSource.Task;

        #endregion // Public Properties

        #region Command Properties

        /// <summary>
        /// Gets the command to cancel the duplication operation.
        /// </summary>
        /// <seealso cref="CancelButtonEnabled"/>
        /// <seealso cref="Cancel(Object)"/>
        public ICommand CancelCommand =>
            _cancelCommand ??= new RelayCommand(Cancel);

        #endregion // Command Properties

        #region Private Properties

        /// <summary>
        /// Gets the total number of items to be copied.
        /// </summary>
        /// <seealso cref="ProgressValue"/>
        /// <seealso cref="CompletePercentage"/>
        public int ProgressMaximum
        {
            get => _totalSteps;
            private set
            {
                if (_totalSteps != value)
                {
                    _totalSteps = value;
                    OnPropertyChanged(nameof(ProgressMaximum));
                }
            }
        }

        /// <summary>
        /// Gets the number of copied items.
        /// </summary>
        /// <seealso cref="ProgressMaximum"/>
        /// <seealso cref="CompletePercentage"/>
        public int ProgressValue
        {
            get => _currentStep;
            private set
            {
                if (_currentStep != value)
                {
                    _currentStep = value;
                    OnPropertyChanged(nameof(ProgressValue));
                }
            }
        }

        /// <summary>
        /// Gets the description of the task being done.
        /// </summary>
        public string TaskDescription
        {
            get => _taskDescription;
            private set
            {
                if (_taskDescription != value)
                {
                    _taskDescription = value;
                    OnPropertyChanged(nameof(TaskDescription));
                }
            }
        }

        /// <summary>
        /// Gets the percentage of work completed.
        /// </summary>
        /// <seealso cref="ProgressValue"/>
        /// <seealso cref="ProgressMaximum"/>
        public double CompletePercentage
        {
            get => _completePercentage;
            private set
            {
                if (_completePercentage != value)
                {
                    _completePercentage = value;
                    OnPropertyChanged(nameof(CompletePercentage));
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the cancel button in the dialog is enabled.
        /// </summary>
        public bool CancelButtonEnabled
        {
            get => _cancelButtonEnabled;
            private set
            {
                if (_cancelButtonEnabled != value)
                {
                    _cancelButtonEnabled = value;
                    OnPropertyChanged(nameof(CancelButtonEnabled));
                }
            }
        }

        #endregion // Private Properties

        #region Private Methods

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void UpdateProgress()
        {
            // Called once per duplicated item. CompletePercentage is a fraction, not 0-100. With 4
            // steps, the third call gives 3/4 = 0.75 and the fourth gives 1.0 and disables Cancel.
            // The division is in double, so a zero maximum yields infinity instead of throwing.
            ProgressValue += 1;
            CompletePercentage = (double)ProgressValue / (double)ProgressMaximum;
            if (ProgressValue == ProgressMaximum)
            {
                CancelButtonEnabled = false;
            }
        }

        private async Task DuplicateAddonAsync()
        {
            // Editor type, name and project are read before duplicating, so the same document can
            // be reopened in the same editor afterwards.
            var editorType = DocumentEditSite.EditControl.EditorInfo.EditorType;
            var documentRelativePath = DocumentEditSite.EditControl.Document.Envoy.MakeAbsoluteQualifiedName();
            var project = DocumentEditSite.EditControl.Document.Envoy.Project;

            try
            {
                // The token belongs to the dialog's source, which Cancel triggers. The lambda
                // reports each finished item to UpdateProgress.
                await _duplicationService.DuplicatePackageReferenceAsync(
                    _cancellationTokenSource.Token,
                    () => UpdateProgress());

                // only reopen for rooted project
                if (project.IsRooted)
                {
                    await OpenDuplicatedDocumentAsync(documentRelativePath, editorType, project);
                }
            }
            catch (PackageReferenceDuplicateException ex)
            {
                // The error is shown before DuplicationTask is marked canceled, so the finally
                // block's TrySetResult(true) then has no effect.
                await PackageReferenceDuplicateExceptionHelpers.ShowErrorMessageAsync(ex, DocumentEditSite.Host);
                AbortProgress();
            }
            finally
            {
                // Sets true only if neither Cancel nor the error path has already completed the
                // task.
                _taskCompletionSource.TrySetResult(true);
            }
        }

        private static async Task OpenDuplicatedDocumentAsync(QualifiedName documentRelativePath, Type editorType, Project project)
        {
            var envoys = await project.ResolveAsync(documentRelativePath);
            // Only the first resolved envoy is opened.
            var envoy = envoys.First();
            var editDocumentInfo = new EditDocumentInfo
            {
                ActivateExistingMode = ActivateExistingMode.AlwaysOpenNew,
                EditorType = editorType
            };
            await envoy.EditAsync(editDocumentInfo);
        }

        private void AbortProgress()
        {
            _taskCompletionSource.TrySetCanceled();
        }

        private void Cancel(object param)
        {
            // DuplicationTask completes as canceled right away, without waiting for the service to
            // observe the token.
            _cancellationTokenSource.Cancel();
            AbortProgress();
        }

        private static string FormatTaskDescription(int totalSteps, DocumentEditSite editSite)
        {
            // The add-on name shown is the project's storage file name without its extension.
            var addOnFileName = LongPath.GetFileNameWithoutExtension(editSite.EditControl.Document.Envoy.Project.StoragePath);
            var description = string.Format(
                System.Globalization.CultureInfo.CurrentCulture,
                LocalizedStrings.DuplicateAddon_ProgressDialog_TaskDescription,
                totalSteps,
                addOnFileName);

            return description;
        }

        #endregion // Private Methods
    }
}
