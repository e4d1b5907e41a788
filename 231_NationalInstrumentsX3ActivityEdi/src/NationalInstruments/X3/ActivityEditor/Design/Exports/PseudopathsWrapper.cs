/*
 * Implements IPseudoPaths by reading the static Pseudopaths.WebServerDirectory on every access,
 * keeping no copy, so the guided help framework can reach it through MEF.
 */
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Model.Interfaces;
using NationalInstruments.X3.ClientInterfaces;

namespace NationalInstruments.X3.ActivityEditor.Design.Exports
{
    [Export(typeof(IPseudoPaths))]
    public class PseudopathsWrapper : IPseudoPaths
    {
        /// <summary>
        /// Gets the Local WebServer prefix
        /// </summary>
        public string WebServerDirectory
        {
            get { return Pseudopaths.WebServerDirectory; }
        }
    }
}
