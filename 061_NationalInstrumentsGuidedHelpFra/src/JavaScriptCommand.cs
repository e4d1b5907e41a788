using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// JavaScript Command
    /// </summary>
    public class JavaScriptCommand
    {
        List<string> _argumentNames = null;
        List<string> _watermarks = null;
        public JavaScriptCommand(string text, string defaultText, string baseTag , List<string> argumentNames, string contextHelpKey, List<string> watermarks)
        {
            Text = text;
            BaseTag = baseTag;
            // The lists are kept by reference, so later changes to the caller's lists show through
            // ArgumentNames and Watermarks.
            _argumentNames = argumentNames;
            DefaultText = defaultText;
            ContextHelpKey = contextHelpKey;
            _watermarks = watermarks;
        }

        /// <summary>
        /// The full text of the command, including the base tag
        /// </summary>
        public string Text { get; set; }

        public string ContextHelpKey
        {
            get;
            set;
        }
        /// <summary>
        /// The default text
        /// </summary>
        public string DefaultText { get; set; }

        /// <summary>
        /// The tag to indicate the start of a command
        /// </summary>
        public string BaseTag { get; set; }

        /// <summary>
        /// All names of the arguments, null if there are no arguments
        /// </summary>
        public ReadOnlyCollection<string> ArgumentNames
        {
            get
            {
                if (_argumentNames != null)
                {
                    // Each get wraps the live list in a new read-only view. Null means no list was
                    // supplied.
                    return new ReadOnlyCollection<string>(_argumentNames);
                }
                return null;
            }
        }

        public ReadOnlyCollection<string> Watermarks
        {
            get
            {
                if (_watermarks != null)
                {
                    return new ReadOnlyCollection<string>(_watermarks);
                }
                return null;
            }
        }
    } // End of JavaScriptCommand class

    public class ArgumentChoice
    {
        public string Key { get; set; }
        public string DisplayValue { get; set; }
    }
}
