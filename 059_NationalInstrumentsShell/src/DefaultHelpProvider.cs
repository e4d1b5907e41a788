using NationalInstruments.SourceModel.Shell;
using System.Windows;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// DefaultHelpProvider is the default implementation of IProvideHelp that does not provide any help.  It can be extended to supply a custom IProvideHelp.
    /// </summary> 
    public class DefaultHelpProvider : IProvideHelp
    {
        /// <summary>
        /// Overrideable property that indicates help is available on this platform.
        /// </summary>
        public virtual bool IsHelpAvailable
        {
            // Nothing in this class shows help, so this reports none as available.
            get 
            { 
				return false;
            }
        }

        /// <summary>
        /// Overrideable property that gets the folder name of the TOC file.
        /// </summary>
        public virtual string TOCFolder
        {
            get 
            { 
				// Empty rather than null, so derived classes that don't override still return a
				// string.
				return string.Empty;
            }
        }

        /// <summary>
        /// Overrideable property that gets the name of the TOC file.
        /// </summary>
        public virtual string TOCFile
        {
            get 
            { 
				return string.Empty;
            }
        }

        /// <summary>
        /// Overrideable property that gets the folder name of the index file.
        /// </summary>
        public virtual string IndexFolder
        {
            get 
            { 
				// Empty, matching ShowTOC and ShowTopic, which do nothing here.
				return string.Empty;
            }
        }

        /// <summary>
        /// Shows the main help file. The default implementation shows nothing.
        /// </summary> 
        /// <param name="owner">Specifies the UI element to own the popup help window.</param>
        public virtual void ShowTOC(DependencyObject owner)
        {
        }

        /// <summary>
        /// Shows the help file at a predetermined topic. The default implementation shows nothing.
        /// </summary> 
        /// <param name="owner">Specifies the UI element to own the popup help window.</param>
        /// <param name="topic">Indicates the section of the document to show.</param>
        public virtual void ShowTopic(DependencyObject owner, string topic)
        {
        }
    }
}
