using EnvDTE;
using NationalInstruments.Cpp.IIOAssistantWizards;
using NationalInstruments.IIOAssistantWizards.Tests;

namespace NationalInstruments.Cpp.IIOAssistantWizards.Tests
{
    /// <summary>
    /// The wizard that adds an instrument I/O task to a Visual C++ project.
    /// </summary>
    public class AddIIOAssistantTaskWizardTests : TaskWizardTests
    {
        protected override IDTWizard CreateWizard()
        {
            return new AddIIOAssistantTaskWizard();
        }
    }
}
