// Stand-in for the IDE's template wizard interface assembly (no registry serves it): the exception a template wizard
// throws to tell the IDE's template engine to back out of adding the project or item. Only what WizardUtility calls.
using System;

namespace Microsoft.VisualStudio.TemplateWizard
{
    [Serializable]
    public class WizardBackoutException : Exception
    {
        public WizardBackoutException()
        {
        }
    }
}
