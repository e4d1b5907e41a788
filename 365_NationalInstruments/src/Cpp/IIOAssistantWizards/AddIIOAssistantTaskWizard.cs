namespace NationalInstruments.Cpp.IIOAssistantWizards
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using EnvDTE;
    using NationalInstruments.Cpp.Common;
    using NationalInstruments.VSDesigner;

    /// <summary>
    /// This class is the implementation of a Visual Studio wizard. This class is
    /// responsible for adding the assistant task file to the project.
    /// </summary>
    [Guid("EDE6BAD0-A4CD-4e9f-A064-A6B4B0FDDEFE")]
    [ComVisible(true)]
    [CLSCompliant(false)]
    [ProgId("NationalInstruments.Cpp.IIOAssistantWizards.AddIIOAssistantTaskWizard")]
    public class AddIIOAssistantTaskWizard : CppAddAssistantTaskWizard, IDTWizard
    {
        /// <summary>
        /// Creates an instance of <see cref="AddIIOAssistantTaskWizard"/>.
        /// </summary>
        public AddIIOAssistantTaskWizard()
        {
        }

        /// <summary>
        /// Implement the Initialize function in IDTWizard interface.
        /// </summary>
        /// <param name="contextParams">The context parameters: see MSDN for specification.</param>
        /// <param name="customParams">The custom parameters.</param>
        /// <returns>VS_WIZARDRESULT_Success if the wizard was launched successfully.</returns>
        protected override wizardResult Initialize(object[] contextParams, object[] customParams)
        {
            // Element 4 of the context parameters holds the item name typed by the user. When that
            // name lacks the ".mxb" extension it gets appended, so "Task1" becomes "Task1.mxb". A
            // name that already ends in ".mxb" passes through unchanged.
            if (!string.Equals(Path.GetExtension(contextParams[4] as string), ".mxb", StringComparison.OrdinalIgnoreCase))
                contextParams[4] = (contextParams[4] as string) + ".mxb";
                
            // The base wizard only runs after the name has been fixed up, so it works with the
            // corrected name.
            return base.Initialize(contextParams, customParams);
        }
    }
}
