/*
 * Validates names through the content's first IValidateNameService and can post an invalid-name
 * message box on the host. Content with no such service accepts every name with an empty error
 * description.
 */
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Composition;

namespace NationalInstruments.SystemModel.Envoys
{
    internal sealed class NameValidator
    {
        public bool IsNameValid(string newName, ISystemModelContent content, out string errorDescription)
        {
            var nameValidator = content.QueryService<IValidateNameService>().FirstOrDefault();
            if (nameValidator == null)
            {
                errorDescription = string.Empty;
                return true;
            }
            
            // The content is passed as IProcess, which is null when it is not a process.
            return nameValidator.ValidateName(newName, content as IProcess, out errorDescription);
        }

		public bool IsRenameValid(string newName, ISystemModelContent content, out string errorDescription)
		{
			// We need to be able to rename elements to have invalid names. Therefore, if new file name is valid,
			// allow renaming. This is the oldest behavior.
			var isRenameValid = IsNameValid(newName, content, out var fileNameValidationError)
				|| !IsNameValid(content.AliasName, content, out var aliasNameValidationError);
            // A rename is allowed when the new name is valid, or when the current alias name
            // already fails validation; for example, an invalid new name on content whose alias is
            // also invalid is allowed with an empty error. When rejected, the error is the new
            // name's validation message.
            errorDescription = isRenameValid ? string.Empty : fileNameValidationError;
			return isRenameValid;
		}

		internal void ShowInvalidNameWarningDialog(ICompositionHost host, string errorDescription)
		{
			// The dialog is posted asynchronously rather than shown before returning.
			host.BeginInvoke(
				() => NIMessageBox.Show(
					errorDescription, LocalizedStrings.EnvoyFacadeManager_InvalidName), nameof(ShowInvalidNameWarningDialog));
		}
    }
}
