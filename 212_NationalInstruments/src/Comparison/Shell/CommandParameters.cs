using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Comparison.Shell
{
    /// <summary>
    /// These values are used in parsing <see cref="CommandLine.FullValue"/>. The Strings used
    /// here are always expected to be total uppercase in all comparison, which means the user can
    /// type in any combo of upper/lower case. Tbe actual exposed parameters to the command line are
    /// lower case.
    /// <para>
    /// NOTE: setting formal valid parameters means added it to the list
    /// not just setting the string reference (that's just how CommandLineParser works with <see cref="NationalInstruments.AddOn.CommandLineParser.CommandLineParserOptionsList.OptionsWithNext"/>)
    /// </para>
    /// </summary>
    public static class CommandParameters
    {
        /// <summary>
        /// the general [leftfile] [rightfile]
        /// </summary>
        public static readonly string LeftFile = LocalizationHelpers.NotLocalized("leftfile".ToUpperInvariant());
        /// <seealso cref="LeftFile"/>
        public static readonly string RightFile = LocalizationHelpers.NotLocalized("rightfile".ToUpperInvariant());
        /// <summary>
        /// [openfiles] - populate open file dialogs only
        /// <para>
        /// Internal
        /// </para>
        /// </summary>
        public static readonly string OpenFiles = LocalizationHelpers.NotLocalized("openfiles".ToUpperInvariant());
        /// <seealso cref="LeftFile"/>
        public static readonly string LeftAlias = LocalizationHelpers.NotLocalized("alias1".ToUpperInvariant());
        /// <seealso cref="LeftFile"/>
        public static readonly string RightAlias = LocalizationHelpers.NotLocalized("alias2".ToUpperInvariant());
        /// <seealso cref="LeftFile"/>
        public static readonly string FilterExclude = LocalizationHelpers.NotLocalized("exclude".ToUpperInvariant());
        /// <seealso cref="LeftFile"/>
        public static readonly string UsePreferences = LocalizationHelpers.NotLocalized("usepreferences".ToUpperInvariant());
        /// <seealso cref="LeftFile"/>
        public static readonly string Report = LocalizationHelpers.NotLocalized("report".ToUpperInvariant());

        /// <seealso cref="LeftFile"/>
        public static readonly string ExternalCss = LocalizationHelpers.NotLocalized("externalcss".ToUpperInvariant());

        /// <seealso cref="LeftFile"/>
        public static readonly string NewProcess = LocalizationHelpers.NotLocalized("newprocess".ToUpperInvariant());

        /// <seealso cref="LeftFile"/>
        public static readonly string SilentMessage = LocalizationHelpers.NotLocalized("silentmessage".ToUpperInvariant());

        /// <summary>
        /// [processguid]
        /// Internal
        /// </summary>
        public static readonly string ProcessGuid = LocalizationHelpers.NotLocalized("processguid".ToUpperInvariant());
        /// <summary>
        /// [allowPrototype] - 
        /// Internal
        /// </summary>
        public static readonly string AllowPrototype = LocalizationHelpers.NotLocalized("allowprototype".ToUpperInvariant());

        /// <summary>
        /// valid params
        /// </summary>
        static readonly IEnumerable<string> _formalValidParameters = new List<string>()
        {
            LeftFile, RightFile, OpenFiles, LeftAlias, RightAlias, FilterExclude, UsePreferences, ExternalCss, NewProcess, AllowPrototype, SilentMessage, ProcessGuid, Report
        };

        /// <summary>
        /// Valid parameters for protoype extensions
        /// </summary>
        static readonly IEnumerable<string> _prototypeValidParameters = new List<string>()
        {
        };
        
        /// <summary>
        /// Returns all parameters accepted on the command line, including the prototype ones if they are allowed.
        /// </summary>
        /// <returns>all valid params, always as ToUpper</returns>
        public static IEnumerable<string> GetAllValidParameters(bool allowPrototype)
        {
            // Formal names were upper-cased when they were declared, so matching works when
            // callers upper-case their input too. A name declared above but missing from both
            // lists is never accepted as a parameter, even though its string exists.
            var names = CommandParameters._formalValidParameters;
            // The prototype list is empty, so passing true currently yields the same names as
            // false. It only makes a difference once names are added to that list.
            if (allowPrototype)
            {
                // Concat is deferred and builds no new list. Each enumeration reads both lists as
                // they are at that moment.
                names = names.Concat(CommandParameters._prototypeValidParameters);
            }
            // Upper-casing again makes prototype names added in any case still match upper-cased
            // input, for example "allowprototype" becomes "ALLOWPROTOTYPE". The result is a lazy
            // sequence, so every enumeration by a caller repeats the concatenation and the
            // projection.
            return names.Select(p => p.ToUpperInvariant());
        }
    }
    
    /// <summary>
    /// Strings that are used as the file type filter for file comparison
    /// </summary>
    public static class FilterCommandParameters
    {
        /// <summary>
        /// Character used to separate between filters
        /// </summary>
        public const string FilterIntervalCharacter = ",";

        /// <summary>
        /// Panel filter.  Changes to anything inside of a Panel (see CompareEngine.FilePanelRef).
        /// </summary>
        public const string Panel = "Panel";

        /// <summary>
        /// Diagram filter.  Changes to anything inside of a Diagram (see CompareEngine.FilePanelRef).
        /// </summary>
        public const string Diagram = "Diagram";

        /// <summary>
        /// Double filter - should include panel and diagram
        /// </summary>
        public static readonly string Functional = LocalizationHelpers.NotLocalized("Functional");

        /// <summary>
        /// Visual filter .Filters out changes to CompareEngine.VisibleItems such as Graphs, Rings, Tables, 
        /// Controls, and Indicators
        /// </summary>
        public static readonly string Visual = LocalizationHelpers.NotLocalized("Visual");

        /// <summary>
        /// Comment filter.  Filter out changes to comments.
        /// </summary>
        public static readonly string Comments = LocalizationHelpers.NotLocalized("Comments");

        /// <summary>
        /// IconConnectorPane filter.  Includes any diff involving the front panel of a .ctl file.
        /// </summary>
        public const string IconConnectorPane = "IconConnectorPane";

        /// <summary>
        /// Icon filter.  Includes any diff involving a .ctl
        /// </summary>
        public const string Icon = "Icon";

        /// <summary>
        /// Filters out anything that does not have to do with files, such ast content wrappers, or added/deleted
        /// </summary>
        public const string Files = "Files";

        /// <summary>
        /// Added/Deleted. Filter out any type of element that has only been added or deleted.
        /// </summary>
        public const string AddedDeleted = "AddedDeleted";

        /// <summary>
        /// Modified. Filter out any element that has only been Modified
        /// </summary>
        public const string Modified = "Modified";

        /// <summary>
        /// Properties. LabVIEW element that there is a change in a value of a property.
        /// </summary>
        public const string Properties = "Properties";

        /// <summary>
        /// Position.  Filter out anything that has only been moved or resized.
        /// </summary>
        public const string Position = "Position";

        /// <summary>
        /// Size. Filter out anything that has been resized
        /// </summary>
        public const string Size = "Size";

        /// <summary>
        /// Wire Layout.  Filter out diffs when wires are rerouted. 
        /// </summary>
        public const string WireLayout = "WireLayout";

        /// <summary>
        /// Connected/Disconnected.  Filter out anything when a an item on the BD was either connected or disconnected.
        /// </summary>
        public const string ConnectedDisconnected = "ConnectedDisconnected";
        /// <summary>
        /// Filters out core template data diffs for Panels, Diagrams, or the LV class inheritance.
        /// </summary>
        public const string Template = "Template";
        /// <summary>
        /// Filter for Icon and Icon connector pane cosmetic/visual changes
        /// </summary>
        public const string IconVisuals = "IconVisuals";
    }
}
