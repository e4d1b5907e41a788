using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.CCode.Text.Parsing;

#pragma warning disable 1591

namespace NationalInstruments.Restricted.CCode.Text.AutoCompletion
{
    #region FunctionHelpInfo class
    /// <summary>
    /// Function help information
    /// </summary>
    internal class FunctionHelpInfo : IDeclarationHelpInfo
    {
        public string Name
        {
            get;
            private set;
        }

        public string Help
        {
            get;
            private set;
        }

        public string ReturnValueHelp
        {
            get;
            private set;
        }

        public string Declaration
        {
            get;
            private set;
        }

        internal string ReturnType
        {
            get;
            private set;
        }

        internal IEnumerable<ParameterHelpInfo> Parameters
        {
            get;
            private set;
        }

        internal FunctionHelpInfo(string name, string help, string returnValueHelp, string returnType, IEnumerable<ParameterHelpInfo> parameters)
        {
            Name = name;
            Help = help;
            ReturnValueHelp = returnValueHelp;
            ReturnType = returnType;
            Parameters = parameters;

            // Built once here from the values just set; nothing can change them afterwards, so the
            // signature always matches the properties.
            Declaration = GetSignature();
        }

        /// <summary>
        /// Example: ReturnType "int", Name "add", parameters "int a" and "int b" give "int add(int
        /// a, int b)". An empty parameter list gives "int add()". Null Parameters gives "int add"
        /// with no parentheses.
        /// </summary>
        private string GetSignature()
        {
            var sb = new StringBuilder();
            sb.Append(ReturnType);
            sb.Append(' ');
            sb.Append(Name);

            if (Parameters != null)
            {
                sb.Append('(');
                bool first = true;
                foreach (var param in Parameters)
                {
                    if (!first)
                    {
                        sb.Append(", ");
                    }
                    else
                    {
                        first = false;
                    }
                    sb.Append(param.Declaration);
                }
                sb.Append(')');
            }

            return sb.ToString();
        }
    }

    #endregion

    #region VariableHelpInfo class

    /// <summary>
    /// Variable help information
    /// </summary>
    internal class VariableHelpInfo : IDeclarationHelpInfo
    {
        public string Name
        {
            get;
            private set;
        }

        public string Help
        {
            get;
            private set;
        }

        public string Declaration
        {
            get;
            private set;
        }

        public string Type
        {
            get;
            private set;
        }

        internal VariableHelpInfo(string name, string help, string type)
        {
            Name = name;
            Help = help;
            Type = type;
            // Example: type "double" and name "pi" give "double pi".
            Declaration = Type + " " + Name;
        }
    }

    #endregion

    /// <summary>
    /// This class contains methods for retrieving CNode help information from the CNode help xml file
    /// </summary>
    internal class HelpInfo
    {
        #region Private Members

        // The dictionary value here is of type IDeclarationHelpInfo, which could either be a
        // FunctionHelpInfo or a VariableHelpInfo
        private static Dictionary<string, IDeclarationHelpInfo> _declarations;

        #endregion

        private readonly HelpIndexPathLookup _helpIndexPathLookup;

        internal HelpInfo(ICompositionHost host)
        {
            _helpIndexPathLookup = host.GetSharedExportedValue<HelpIndexPathLookup>();
        }

        #region Internal Methods

        /// <summary>
        /// Returns whether or not the CNode help file contains a declaration for the given string.
        /// </summary>
        internal bool ContainsDeclaration(string name)
        {
            // The declarations are static, so every HelpInfo instance shares the first file loaded
            // until ResetSource runs.
            Init();
            return _declarations.ContainsKey(name);
        }

        /// <summary>
        /// Gets the declaration help information from the help info object.
        /// </summary>
        /// <param name="functionName"> Name of function. </param>
        /// <returns> feature help information object. </returns>
        internal IDeclarationHelpInfo GetDeclarationHelpInfo(string functionName)
        {
            Init();
            IDeclarationHelpInfo declInfo;
            // A name that is not present leaves declInfo null, so callers get null. Keys use the
            // default ordinal, case-sensitive comparer.
            _declarations.TryGetValue(functionName, out declInfo);
            return declInfo;
        }

        /// <summary>
        /// Updates the source file that contains the CNode help info.
        /// </summary>
        /// <param name="path"> The new source file </param>
        internal void ResetSource(string path)
        {
            // Clear out the dictionary and regenerate the declarations from the new source file 
            // at path
            _declarations = null;
            // Init only builds when the field is null, so nulling it first is what makes the new
            // path take effect. All instances see the result. A path with no file leaves an empty
            // dictionary.
            Init(path);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Messy method that encapsulates the logic for determining whether an item determined to
        /// be a parameter is in fact a parameter, based upon the preceding list of parameters and its 
        /// return type. Must be called before ParseXml has finished processing all declarations 
        /// from the XML.
        /// </summary>
        private IDeclarationHelpInfo GetDeclarationForItem(string itemName, string itemHelp, string returnValueHelp, 
            string itemType, List<string> paramNames, List<string> paramHelp, bool isFunction)
        {
            // Variables ignore the parameter lists. This runs before ParseXml clears those lists,
            // and it copies their strings into new ParameterHelpInfo objects, so clearing them
            // afterwards is harmless.
            Log.AssertIsNotNull(4001454766u, itemName, "Item name must not be null");
            if (!isFunction)
            {
                return new VariableHelpInfo(itemName, itemHelp, itemType);
            }
            
            Log.Assert(2969520560u, paramNames.Count == paramHelp.Count, "Parameter help count does not match number of parameters.");

            var parameters = new List<ParameterHelpInfo>(paramNames.Count);

            int i = 0;
            foreach (string param in paramNames)
            {
                // Help is matched to parameters by position. If there are fewer help strings than
                // parameters, the remaining parameters get an empty string. Extra help strings are
                // ignored.
                var helpString = string.Empty;
                if (i < paramHelp.Count)
                {
                    helpString = paramHelp[i];
                }
                parameters.Add(new ParameterHelpInfo(param, helpString));
                i++;
            }
            return new FunctionHelpInfo(itemName, itemHelp, returnValueHelp, itemType, parameters);
            
        }

        /// <summary>
        /// Parses the help xml file location at filePath. It determines what type the CNode
        /// declaration is (variable or function), assigns a name, and creates IDeclarationHelpInfos
        /// of type corresponding to the declaration type that are stored in the _declarations dictionary.
        /// The key for the dictionary is the declaration name.
        /// </summary>
        private Dictionary<string, IDeclarationHelpInfo> ParseXml(XDocument doc)
        {
            // Members are read in document order as a running state. A member without " Param" in
            // its id starts a new item and saves the previous one. Each " Param" member after it
            // adds one help string to that item.
            var declarations = new Dictionary<string, IDeclarationHelpInfo>();

            string itemName = null;
            string itemHelp = null;
            string itemType = null;
            string returnValueHelp = null;

            var paramNames = new List<string>();
            var paramHelp = new List<string>();

            bool isFunction = false;
           
            var domain = doc.Element("domain");
            if (domain == null)
            {
                return declarations;
            }

            domain.Elements("member").SafeForEach(e =>
            {
                // Every member must carry an id attribute. Only the id component is used.
                HelpCommonHelpers.RetrieveHelpIdComponents(e.Attribute("id").Value.Trim(), out var version, out var id, out var locale);
                if (!id.Contains(" Param"))
                {
                    if (itemName != null)
                    {
                        // Dictionary.Add throws if the same item name appears twice in the file.
                        declarations.Add(itemName, GetDeclarationForItem(itemName, itemHelp, returnValueHelp,
                            itemType, paramNames, paramHelp, isFunction));
                        paramNames.Clear();
                        paramHelp.Clear();
                    }

                    // Skip over C keywords
                    if (CNodeSemanticAnalyzer.IsForbiddenIdentifier(id))
                    {
                        // Clearing the name drops this keyword, and any " Param" members that
                        // follow are ignored until the next item.
                        itemName = null;
                        return;
                    }

                    // The name is recorded before its content is checked. The item is still saved
                    // at the next item, or at the end, even if one of the early returns below is
                    // taken.
                    itemName = id;
                    returnValueHelp = null;
                    itemHelp = null;
                    itemType = null;
                    isFunction = false;

                    #region Return Value Help Info

                    // Find the return value tip, if it exists
                    var retValueTextContent = e.Elements("textcontent").FirstOrDefault(elem => elem.Attribute("type").Value == "infotip");
                    if (retValueTextContent != null)
                    {
                        var retValInfoElem = retValueTextContent.Element("h2");
                        // Only the first h2 is checked, and it must read exactly "Return Value".
                        // The help is the first p that follows it.
                        if(retValInfoElem != null && retValInfoElem.Value == "Return Value")
                        {
                            // Get the next element in retValInfoElem, and the first one of it is 
                            // the return value html element
                            var retValElem = retValInfoElem.ElementsAfterSelf("p").FirstOrDefault();
                            if (retValElem != null)
                            {
                                // Extract the inner body of the first span in id2Elem, 
                                // which is the return value's information. There are \t characters 
                                // in the string, replace them with string.Empty characters
                                returnValueHelp = retValElem.Value.Trim().Replace("\t", string.Empty);
                            }
                        }
                    }

                    #endregion

                    #region Retrieve Declaration Help Information

                    // Find the html information content for this member, if it exists
                    var htmlContent = e.Elements("htmlcontent").FirstOrDefault(elem => elem.Attribute("type").Value == "contexthelp");
                    if (htmlContent == null)
                    {
                        return;
                    }

                    // The <p> tag that contains the item help.
                    var pTag = htmlContent.Element("p");
                    if (pTag == null)
                    {
                        return;
                    }

                    // span is the containing span of the body and declaration help tags for this item
                    var span = pTag.Element("span");
                    if (span == null)
                    {
                        return;
                    }

                    // Extracting the help info, and replacing nonessential characters found from
                    // extracting the string. To accomplish the extraction, we parse the nested
                    // <p> elments of span for the 
                    // inner body that equals "Body" in the class attribute, then concatenate the
                    // values of the two tags, removing any extra whitespaces.
                    itemHelp = string.Join(string.Empty, span.Elements("p")
                        .Where(elem => elem.Attribute("class").Value.Equals("Body", StringComparison.OrdinalIgnoreCase))
                        .Select(elem => elem.Value.Trim()));

                    // The <tt> tag that contains the item declaration contents
                    var declTag = span.Element("tt");
                    if (declTag == null)
                    {
                        return;
                    }
                    // The "value" of the tag is the raw text that was written in the help text file --
                    // it's raw text because the <tt> tag is a formatted text tag, which contains 
                    // the decl text as a subtag. The Value of the parent tag is therefore the concatenated
                    // text of all of the subtags (it resembles the entire text of what the help writer
                    // wrote) -- ie. "void NI_InitAutoScale (TD1 autoScaleDef);"
                    var text = declTag.Value.Trim();

                    // The type of an item is the token preceeded all remaining text in the declaration.
                    itemType = text.Substring(0, text.IndexOf(itemName, StringComparison.Ordinal)).Trim();

                    #region Retrieve Parameter Help Information

                    // this is probably a function declaration
                    // This has the side effect of ignoring C enumerated data types,
                    // which are constant values with a type definition. We don't want
                    // enumerated types to be added to the help dictionary, because they
                    // aren't user functions that have parameters, are very different and
                    // need to be treated differently. 
                    int startParamIndex = text.IndexOf('(');
                    isFunction = startParamIndex >= 0;
                    if (isFunction)
                    {
                        int endParamIndex = text.LastIndexOf(')');
                        // The text between the first '(' and the last ')' is split on every comma,
                        // including commas inside nested parentheses. The declaration must have a
                        // ')' after its '('.
                        string[] splitParams = text.Substring(startParamIndex + 1, endParamIndex - startParamIndex - 1).Split(new char[] { ',' });
                        for (int i = 0; i < splitParams.Length; i++)
                        {
                            splitParams[i] = splitParams[i].Trim();
                        }
                        // "(void)" and "()" both yield no parameters. The signature still shows
                        // "()" because the list is empty, not null.
                        if (splitParams.Length != 1 || splitParams[0] != "void" && !String.IsNullOrEmpty(splitParams[0]))
                        {
                            // Separate out parenthetical statements.
                            string appendedString = null;
                            // A piece with more '(' than ')' is carried over and joined to the
                            // next piece until the counts match. For example, "int (*cb)(int" has
                            // 2 opens and 1 close, so it waits for the next piece. A piece that
                            // never balances is not added.
                            foreach (string split in splitParams)
                            {
                                string actualSplit = split;
                                if (appendedString != null)
                                {
                                    actualSplit = appendedString + ", " + split;
                                }
                                int numOpens = actualSplit.Count(c => c == '(');
                                int numCloses = actualSplit.Count(c => c == ')');
                                if (numOpens == numCloses)
                                {
                                    paramNames.Add(actualSplit);
                                    appendedString = null;
                                }
                                else
                                {
                                    appendedString = actualSplit;
                                }
                            }
                        }
                    }

                    #endregion

                    #endregion

                    return;
                }

                // Parameter members that come before any item, or after a skipped keyword, are
                // dropped.
                if (itemName != null)
                {
                    // The parameter id must start with its function's name, ignoring case.
                    Log.Assert(1189764012u, id.StartsWith(itemName, StringComparison.OrdinalIgnoreCase),
                        "CNode help file is invalid - parameter id does not have correct function prefix.");

                    #region Retrieve Parameter Help

                    // Find the html information content for this member, if it exists
                    var htmlContent = e.Elements("htmlcontent").FirstOrDefault(elem => elem.Attribute("type").Value == "contexthelp");
                    if (htmlContent == null)
                    {
                        return;
                    }

                    // The first div tag that contains the item help. There is always only 1 div per <member> element, but there are many 
                    // element children of the <member>
                    // element -- we therefore have to select the div we want from the htmlContent XML element
                    var divTag = htmlContent.Element("div");
                    if (divTag == null)
                    {
                        return;
                    }

                    var pTag = divTag.Element("p");
                    if (pTag == null)
                    {
                        return;
                    }

                    // span is the containing span of the body and declaration help tags for this item
                    var span = pTag.Element("span");
                    if (span == null)
                    {
                        return;
                    }

                    // Add the last element that was found in the span to the list of item help strings.
                    paramHelp.Add(span.Value.Trim());

                    #endregion
                }
            });

            // Catch the last element in the help document
            if (itemName != null)
            {
                declarations.Add(itemName, GetDeclarationForItem(itemName, itemHelp, returnValueHelp,
                        itemType, paramNames, paramHelp, isFunction));
            }
            
            return declarations;
        }

        /// <summary>
        /// This method handles the initialization of the help info. It parses the xml file into 
        /// declarations. It also allows for the user to specify their own external xml file that is
        /// formatted the same as the help xml file. Then, the declarations contents are overwritten
        /// with the user specified xml file's contents.
        /// </summary>
        private void Init(string path = null)
        {
            // The factory runs only while the static field is null, so the path is used only on a
            // fresh build. Racing threads may each run it, but only one dictionary is kept.
            LazyInitializer.EnsureInitialized(ref _declarations, () =>
            {
                var declarations = new Dictionary<string, IDeclarationHelpInfo>();
                if (string.IsNullOrEmpty(path))
                {
                    // With no path given, the file is the one the help index maps the "sin" id of
                    // NI.LV.CNode.Functions to.
                    var helpId = HelpCommonHelpers.CreateFullHelpId("NI.LV.CNode.Functions", "sin", null);
                    path = _helpIndexPathLookup.GetHelpFilePath(helpId);
                }
                
                // A missing file caches an empty dictionary. It is not retried until ResetSource.
                if(LongPathFile.Exists(path))
                {
                    using (Stream helpStream = LongPathFile.Open(path, FileMode.Open, FileAccess.Read))
                    {
                        var doc = XDocument.Load(helpStream);
                        declarations = ParseXml(doc);
                    }
                }

                return declarations;
            });
        }

        #endregion
    }
    #pragma warning restore 1591
}
