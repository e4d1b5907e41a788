using System;
using EnvDTE;
using System.IO;

namespace NationalInstruments.DotNET.IIOAssistantWizards
{
    /// <summary>
    /// COM-visible with a fixed ProgId and Guid so the development environment can create this
    /// wizard by name; changing either breaks existing registrations.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ProgId( "NationalInstruments.DotNET.IIOAssistantWizards.AddIIOAssistantTaskWizard" )]
    [System.Runtime.InteropServices.ComVisible( true )]
    [System.Runtime.InteropServices.Guid( "3A4732C2-0592-4954-8F85-BC5068109118" )]
    public class AddIIOAssistantTaskWizard : NationalInstruments.DotNET.Common.DotNETAddAssistantTaskWizard, IDTWizard
    {
        public AddIIOAssistantTaskWizard()
        {
        }

        /// <summary>
        /// We should make sure the filename has a .mxb extension applied to it. If the user puts a period
        /// in the project name, then the item name will "look" like it has an extension, and the rest of
        /// the wizard wizard will fail. 
        /// 
        /// As long as the extension is correct, we should be okay.
        /// </summary>
        protected override wizardResult Initialize(object[] contextParams, object[] customParams)
        {
            // I will force the extension to be appended to the filename.
            if (!string.Equals( Path.GetExtension( contextParams[4] as string ), ".mxb", StringComparison.OrdinalIgnoreCase ))
                contextParams[4] = ( contextParams[4] as string ) + ".mxb";

            // The base wizard reads contextParams[4] after this point, so the extension must
            // already be in place when it is called.
            return base.Initialize( contextParams, customParams );
        }
    }
}
