using EnvDTE;
using NationalInstruments.DotNET.IIOAssistantWizards;
using NationalInstruments.IIOAssistantWizards.Tests;

namespace NationalInstruments.DotNET.IIOAssistantWizards.Tests
{
    /// <summary>
    /// The wizard that adds an instrument I/O task to a C# or Visual Basic project.
    /// </summary>
    public class AddIIOAssistantTaskWizardTests : TaskWizardTests
    {
        protected override IDTWizard CreateWizard()
        {
            return new AddIIOAssistantTaskWizard();
        }
    }
}
