using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Visual Factory for the cases list editor.
	/// </summary>
	public class CasesListVisualFactory : VisualFactory
	{
		/// <summary>
		/// Initializes a new instance of the CasesListVisualFactory class.
		/// </summary>
        public CasesListVisualFactory()
		{
            // The cases list editor is shown without a label.
            CreateLabel = false;
		}

        /// <summary>
        /// Creates a visual.
        /// </summary>
        /// <returns>The visual hosting the cases list editor.</returns>
        protected override NationalInstruments.Core.PlatformVisual CreateVisual()
		{
		    // The editor is wrapped in a shell content control so it can be hosted as a visual.
		    return new ShellContentControl { Content = new CasesListEditor() };
		}
	}
}
