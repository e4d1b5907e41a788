// Stand-in for the IDE's template wizard interface assembly (no registry serves it): the exception a template wizard
// throws to tell the IDE's template engine that the user cancelled the wizard. Only what WizardUtility calls.
using System;

namespace Microsoft.VisualStudio.TemplateWizard
{
    [Serializable]
    public class WizardCancelledException : Exception
    {
        public WizardCancelledException()
        {
        }
    }
}
