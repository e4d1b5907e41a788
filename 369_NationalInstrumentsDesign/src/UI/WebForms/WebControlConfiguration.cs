/*
 * Collects wanted web.config changes and writes into a Configuration only the ones it does not
 * already hold. The changes are HTTP handler registrations, compilation assembly references and
 * page control tag prefixes. Callers fill the three lists through the Add methods, then call
 * HasUpdates to test and ApplyUpdates to change the in-memory Configuration; this class never
 * calls Save. Matching goes through ConfigTypeName and ConfigAssemblyName, which parse type and
 * assembly strings with regular expressions. As a result, an entry already present under another
 * version or type is replaced or retargeted rather than added again. A missing system.web group or
 * section is created when it is first needed.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.Configuration;

using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;

using NationalInstruments.NetworkVariable.WebForms;

namespace NationalInstruments.Design.UI.WebForms
{
	/// <summary>
	/// Represents control updates to the web.config file for a Web Forms project.
	/// </summary>
	internal class WebControlConfiguration
	{
        #region Private Configuration Section and Path Name Constants

        /// <summary>
        /// The Path constants, such as "system.web/httpHandlers", are used with
        /// Configuration.GetSection. The bare section names are used when adding a new section into
        /// the system.web group.
        /// </summary>
        private const string SystemWebConfigurationSectionName = "system.web";
        private const string HttpHandlersSectionName = "httpHandlers";
        private const string HttpHandlersPath = SystemWebConfigurationSectionName + "/" + HttpHandlersSectionName;
        private const string CompilationSectionName = "compilation";
        private const string CompilationPath = SystemWebConfigurationSectionName + "/" + CompilationSectionName;
        private const string PagesSectionName = "pages";
        private const string PagesPath = SystemWebConfigurationSectionName + "/" + PagesSectionName;

        #endregion

        #region Public TagPrefix and Namespace Name Constants

        public const string DefaultTagPrefix = "ni";
        public const string NamespaceUI = "NationalInstruments.UI";
        public const string NamespaceWebForms = "NationalInstruments.UI.WebForms";

        #endregion

        #region Network Variable Namespace Name Constant

        public const string NamespaceNetworkVariableWebForms = "NationalInstruments.NetworkVariable.WebForms";

        #endregion

        #region HttpHandlerEntry Private Class

        /// <summary>
        /// An immutable record of one handler registration to make. It holds the request path, the
        /// handler type and the verb string, which later become an HttpHandlerAction.
        /// </summary>
        private class HttpHandlerEntry
        {
            #region HttpHandlerEntry Constructor

            public HttpHandlerEntry(string path, Type type, string verb)
            {
                _path = path;
                _type = type;
                _verb = verb;
            }

            #endregion

            #region HttpHandlerEntry Public Properties

            public string Path
            {
                get { return _path; }
            }

            public Type Type
            {
                get { return _type; }
            }

            public string Verb
            {
                get { return _verb; }
            }

            #endregion

            #region HttpHandlerEntry Private Member Variables

            private string _path;
            private Type _type;
            private string _verb;

            #endregion
        }

        #endregion

        #region TagPrefixEntry Private Class

        /// <summary>
        /// An immutable record of one pages/controls registration: tag prefix, namespace and
        /// assembly full name, later written as a TagPrefixInfo.
        /// </summary>
        private class TagPrefixEntry
        {
            #region TagPrefixEntry Constructor

            public TagPrefixEntry(string tagPrefix, string nspace, string assembly)
            {
                _tagPrefix = tagPrefix;
                _namespace = nspace;
                _assembly = assembly;
            }

            #endregion

            #region TagPrefixEntry Public Properties

            public string TagPrefix
            {
                get { return _tagPrefix; }
            }

            public string Namespace
            {
                get { return _namespace; }
            }

            public string Assembly
            {
                get { return _assembly; }
            }

            #endregion

            #region TagPrefixEntry Private Member Variables

            private string _tagPrefix;
            private string _namespace;
            private string _assembly;

            #endregion
        }

        #endregion

        #region ConfigAssemblyName Private Class

        /// <summary>
        /// The parsed form of an assembly name string as it appears in web.config. It is either
        /// simple (a name only) or qualified (name plus version, culture and public key token). In
        /// comparisons, a simple name on either side matches any assembly with the same name.
        /// </summary>
        private class ConfigAssemblyName
        {
            #region ConfigAssemblyName Public Static Methods

            public static ConfigAssemblyName Parse(string fullname)
            {
                ConfigAssemblyName assemblyName = null;
                Match m = NameMatcher.Match(fullname);
                if (m.Success)
                {
                    try
                    {
                        string name = m.Groups[GroupNameName].Value;
                        if (m.Groups[GroupNameQualifiedInfo].Success)
                        {
                            // new Version throws ArgumentException for fewer than two components
                            // and FormatException for non-numeric parts. Both are caught below,
                            // which leaves the result null.
                            Version version = new Version(m.Groups[GroupNameVersion].Value);
                            string culture = m.Groups[GroupNameCulture].Value;
                            string publicKeyToken = m.Groups[GroupNamePublicKeyToken].Value;
                            assemblyName = new ConfigAssemblyName(name, version, culture, publicKeyToken);
                        }
                        else
                        {
                            assemblyName = new ConfigAssemblyName(name);
                        }
                    }
                    catch (ArgumentException)
                    {
                        // Do nothing...
                    }
                    catch (FormatException)
                    {
                        // Do nothing...
                    }
                }
                return assemblyName;
            }

            #endregion

            #region ConfigAssemblyName Public Properties

            /// <summary>
            /// True only for names built by the four-argument constructor. For simple names,
            /// Version, Culture and PublicKeyToken stay null.
            /// </summary>
            public bool IsQualified
            {
                get { return _isQualified; }
            }

            public string Name
            {
                get { return _name; }
            }

            public Version Version
            {
                get { return _version; }
            }

            public string Culture
            {
                get { return _culture; }
            }

            public string PublicKeyToken
            {
                get { return _publicKeyToken; }
            }

            #endregion

            #region ConfigAssemblyName Public Methods

            /// <summary>
            /// Determines whether this instance and a specified object have the same value.
            /// </summary>
            /// <param name="obj">The object to compare to this instance.</param>
            /// <returns>true if obj is a ConfigAssemblyName and its value is the same as this instance, otherwise false.</returns>
            public override bool Equals(object obj)
            {
                return Equals(obj as ConfigAssemblyName);
            }

            /// <summary>
            /// Determines whether this instance and a specified ConfigAssemblyName have the same value.
            /// </summary>
            /// <param name="assemblyName">The ConfigAssemblyName to compare to this instance.</param>
            /// <returns>true if assemblyName has the same value as this instance, otherwise false.</returns>
            public bool Equals(ConfigAssemblyName assemblyName)
            {
                return Equals(assemblyName, true);
            }

            /// <summary>
            /// Determines whether this instance and a specified ConfigAssemblyName have the same value and
            /// can be configured to include the version is comparing two qualified assembly names.
            /// </summary>
            /// <param name="assemblyName">The ConfigAssemblyName to compare to this instance.</param>
            /// <param name="includeVersion">A flag determining whether to include the version in the comparison.</param>
            /// <returns>true if assemblyName has the same value as this instance, otherwise false.</returns>
            public bool Equals(ConfigAssemblyName assemblyName, bool includeVersion)
            {
                bool equals = false;
                if ((assemblyName != null) && (String.Compare(Name, assemblyName.Name, true) == 0))
                {
                    if (!IsQualified || !assemblyName.IsQualified || (!includeVersion || Version.Equals(assemblyName.Version)) &&
                        (String.Compare(Culture, assemblyName.Culture, true) == 0) && (String.Compare(PublicKeyToken, assemblyName.PublicKeyToken, true) == 0))
                    {
                        equals = true;
                    }
                }
                return equals;
            }

            /// <summary>
            /// Returns a hash code for the current ConfigAssemblyName.
            /// </summary>
            /// <returns>A 32-bit signed integer hash code.</returns>
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            #endregion

            #region ConfigAssemblyName Private Constructors

            private ConfigAssemblyName(string name)
            {
                _isQualified = false;
                _name = name;
                _version = null;
                _culture = null;
                _publicKeyToken = null;
            }

            private ConfigAssemblyName(string name, Version version, string culture, string publicKeyToken)
            {
                _isQualified = true;
                _name = name;
                _version = version;
                _culture = culture;
                _publicKeyToken = publicKeyToken;
            }

            #endregion

            #region ConfigAssemblyName Private Member Variables

            private const string GroupNameName = "Name";
            private const string GroupNameQualifiedInfo = "QualifiedInfo";
            private const string GroupNameVersion = "Version";
            private const string GroupNameCulture = "Culture";
            private const string GroupNamePublicKeyToken = "PublicKeyToken";
            /// <summary>
            /// Matches a name without spaces or commas, optionally followed by ", Version=...,
            /// Culture=..., PublicKeyToken=..." in exactly that order. Spaces are allowed around
            /// commas and equals signs, and the keywords match in any case. Any other trailing text
            /// makes the whole match fail.
            /// </summary>
            private static readonly Regex NameMatcher = new Regex(@"^\s*(?<Name>[^\s,]+)(?<QualifiedInfo>\s*,\s*Version\s*=\s*(?<Version>[^\s,]+)\s*,\s*Culture\s*=\s*(?<Culture>[^\s,]+)\s*,\s*PublicKeyToken\s*=\s*(?<PublicKeyToken>\w+))?\s*$", RegexOptions.IgnoreCase);

            private bool _isQualified;
            private string _name;
            private Version _version;
            private string _culture;
            private string _publicKeyToken;

            #endregion
        }

        #endregion

        #region ConfigTypeName Private Class

        /// <summary>
        /// The parsed form of a "TypeName, AssemblyName" string, as used by handler type
        /// attributes.
        /// </summary>
        private class ConfigTypeName
        {
            #region ConfigTypeName Public Static Methods

            public static ConfigTypeName Parse(string fullname)
            {
                ConfigTypeName typeName = null;
                Match m = NameMatcher.Match(fullname);
                if (m.Success)
                {
                    string nspace = m.Groups[GroupNameType].Value;
                    ConfigAssemblyName assemblyName = ConfigAssemblyName.Parse(m.Groups[GroupNameAssembly].Value);
                    if (assemblyName != null)
                    {
                        typeName = new ConfigTypeName(nspace, assemblyName);
                    }
                }
                return typeName;
            }

            #endregion

            #region ConfigTypeName Public Properties

            public string Name
            {
                get { return _name; }
            }

            public ConfigAssemblyName Assembly
            {
                get { return _assembly; }
            }

            #endregion

            #region ConfigTypeName Public Methods

            /// <summary>
            /// Determines whether this instance and a specified object have the same value.
            /// </summary>
            /// <param name="obj">The object to compare to this instance.</param>
            /// <returns>true if obj is a ConfigTypeName and its value is the same as this instance, otherwise false.</returns>
            public override bool Equals(object obj)
            {
                return Equals(obj as ConfigTypeName);
            }

            /// <summary>
            /// Determines whether this instance and a specified ConfigTypeName have the same value.
            /// </summary>
            /// <param name="typeName">The ConfigTypeName to compare to this instance.</param>
            /// <returns>true if typeName has the same value as this instance, otherwise false.</returns>
            public bool Equals(ConfigTypeName typeName)
            {
                return Equals(typeName, true);
            }

            /// <summary>
            /// Determines whether this instance and a specified ConfigTypeName have the same value and
            /// can be configured to include the version is comparing two qualified assembly names.
            /// </summary>
            /// <param name="typeName">The ConfigTypeName to compare to this instance.</param>
            /// <param name="includeVersion">A flag determining whether to include the version in the comparison.</param>
            /// <returns>true if typeName has the same value as this instance, otherwise false.</returns>
            public bool Equals(ConfigTypeName typeName, bool includeVersion)
            {
                bool equals = false;
                if (typeName != null)
                {
                    // The type name is compared case-sensitively, unlike the assembly name.
                    // includeVersion is passed on to the assembly comparison.
                    equals = Name.Equals(typeName.Name) && Assembly.Equals(typeName.Assembly, includeVersion);
                }
                return equals;
            }

            /// <summary>
            /// Returns a hash code for the current ConfigTypeName.
            /// </summary>
            /// <returns>A 32-bit signed integer hash code.</returns>
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            #endregion

            #region ConfigTypeName Private Constructors

            private ConfigTypeName(string name, ConfigAssemblyName assembly)
            {
                _name = name;
                _assembly = assembly;
            }

            #endregion

            #region ConfigTypeName Private Member Variables

            private const string GroupNameType = "Type";
            private const string GroupNameAssembly = "Assembly";
            private static readonly Regex NameMatcher = new Regex(@"^\s*(?<Type>[^\s,]+)\s*,\s*(?<Assembly>.*)$", RegexOptions.IgnoreCase);

            private string _name;
            private ConfigAssemblyName _assembly;

            #endregion
        }

        #endregion

        #region WebControlConfiguration Public Methods

        /// <summary>
        /// Starts with three empty lists. No Configuration is read or changed until HasUpdates or
        /// ApplyUpdates is called.
        /// </summary>
        public WebControlConfiguration()
        {
            _httpHandlers = new List<HttpHandlerEntry>();
            _compilationAssemblies = new List<string>();
            _tagPrefixes = new List<TagPrefixEntry>();
        }

        /// <summary>
        /// Adds the assemblies that define ComponentBase, IControlBase and ControlBase. If two of
        /// these types share an assembly, AddCompilationAssembly drops the repeated full name. A
        /// null controlConfig does nothing.
        /// </summary>
        public static void AddWebFormsCompilationAssemblies(WebControlConfiguration controlConfig)
        {
            if (controlConfig != null)
            {
                controlConfig.AddCompilationAssembly(typeof(ComponentBase).Assembly);
                controlConfig.AddCompilationAssembly(typeof(IControlBase).Assembly);
                controlConfig.AddCompilationAssembly(typeof(ControlBase).Assembly);
            }
        }

        /// <summary>
        /// Also adds ComponentBase's assembly. Calling both helpers on one object still records
        /// that name once, because identical names are deduplicated.
        /// </summary>
        public static void AddNetworkVariableCompilationAssemblies(WebControlConfiguration controlConfig)
        {
            if (controlConfig != null)
            {
                controlConfig.AddCompilationAssembly(typeof(ComponentBase).Assembly);
                controlConfig.AddCompilationAssembly(typeof(NetworkVariableDataSource).Assembly);
            }
        }

        /// <summary>
        /// Entries are kept in insertion order without any duplicate check. They are compared with
        /// the configuration only when HasUpdates or ApplyUpdates runs.
        /// </summary>
        public void AddHttpHandlerEntry(string path, Type type, string verb)
        {
            _httpHandlers.Add(new HttpHandlerEntry(path, type, verb));
        }

        /// <summary>
        /// Skips a name already in the list by exact, case-sensitive string comparison, so "MyLib"
        /// and "mylib" would both be kept. The looser, parsed matching applies only against the
        /// configuration.
        /// </summary>
        public void AddCompilationAssembly(string assemblyName)
        {
            if (!_compilationAssemblies.Contains(assemblyName))
            {
                _compilationAssemblies.Add(assemblyName);
            }
        }

        /// <summary>
        /// Uses the assembly's full display name, so the entry is qualified with version, culture
        /// and token. A null assembly is ignored.
        /// </summary>
        public void AddCompilationAssembly(Assembly asm)
        {
            if (asm != null)
            {
                AddCompilationAssembly(asm.FullName);
            }
        }

        /// <summary>
        /// Like handler entries, tag prefix entries are not checked for duplicates here.
        /// </summary>
        public void AddTagPrefixEntry(string tagPrefix, string nspace, string assembly)
        {
            _tagPrefixes.Add(new TagPrefixEntry(tagPrefix, nspace, assembly));
        }

        /// <summary>
        /// A null assembly is ignored; otherwise its full display name is stored.
        /// </summary>
        public void AddTagPrefixEntry(string tagPrefix, string nspace, Assembly asm)
        {
            if (asm != null)
            {
                AddTagPrefixEntry(tagPrefix, nspace, asm.FullName);
            }
        }

        /// <summary>
        /// Short-circuits as soon as one of the three checks finds a wanted entry missing. Returns
        /// false when all three lists are empty.
        /// </summary>
        public bool HasUpdates(Configuration config)
        {
            return (HasHttpHandlerUpdates(config) || HasCompilationAssemblyUpdates(config) || HasTagPrefixUpdates(config));
        }

        /// <summary>
        /// Each step checks its own entries against config again, so HasUpdates need not be called
        /// first. Changes go only into the in-memory Configuration, which must be saved separately
        /// to reach the file.
        /// </summary>
        public void ApplyUpdates(Configuration config)
        {
            AddHttpHandlerUpdates(config);
            AddCompilationAssemblyUpdates(config);
            AddTagPrefixUpdates(config);
        }

        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Stops at the first entry not already registered.
        /// </summary>
        private bool HasHttpHandlerUpdates(Configuration config)
        {
            bool hasUpdates = false;
            foreach (HttpHandlerEntry entry in _httpHandlers)
            {
                if (!HasHttpHandlerEntry(config, entry))
                {
                    hasUpdates = true;
                    break;
                }
            }
            return hasUpdates;
        }

        /// <summary>
        /// An entry counts as present only when system.web/httpHandlers holds a handler with the
        /// same path, ignoring case, whose type name and assembly both match, version included.
        /// Handlers whose type string has no assembly part never match. Returns false when the
        /// section is absent or the entry's type name fails to parse.
        /// </summary>
        private static bool HasHttpHandlerEntry(Configuration config, HttpHandlerEntry entry)
        {
            bool hasEntry = false;
            if ((config != null) && (entry != null))
            {
                HttpHandlersSection httpHandlersSection = config.GetSection(HttpHandlersPath) as HttpHandlersSection;
                ConfigTypeName entryType = ConfigTypeName.Parse(entry.Type.AssemblyQualifiedName);
                if ((httpHandlersSection != null) && (entryType != null))
                {
                    foreach (HttpHandlerAction httpHandlerAction in httpHandlersSection.Handlers)
                    {
                        if (String.Compare(httpHandlerAction.Path, entry.Path, true) == 0)
                        {
                            ConfigTypeName httpHandlerType = ConfigTypeName.Parse(httpHandlerAction.Type);
                            if ((httpHandlerType != null) && httpHandlerType.Equals(entryType))
                            {
                                hasEntry = true;
                                break;
                            }
                        }
                    }
                }
            }
            return hasEntry;
        }

        /// <summary>
        /// Only entries missing from config are written. Each one is checked against the current
        /// section contents.
        /// </summary>
        private void AddHttpHandlerUpdates(Configuration config)
        {
            foreach (HttpHandlerEntry entry in _httpHandlers)
            {
                if (!HasHttpHandlerEntry(config, entry))
                {
                    AddHttpHandlerUpdate(config, entry);
                }
            }
        }

        /// <summary>
        /// Uses the existing httpHandlers section when present. Otherwise it creates one inside
        /// system.web, creating that group too if needed, and then fills it.
        /// </summary>
        private static void AddHttpHandlerUpdate(Configuration config, HttpHandlerEntry entry)
        {
            if ((config != null) && (entry != null))
            {
                HttpHandlersSection httpHandlersSection = config.GetSection(HttpHandlersPath) as HttpHandlersSection;
                if (httpHandlersSection != null)
                {
                    UpdateHttpHandlersSection(httpHandlersSection, entry);
                }
                else
                {
                    ConfigurationSectionGroup systemWebSectionGroup = GetSystemWebSectionGroup(config);
                    if (systemWebSectionGroup != null)
                    {
                        httpHandlersSection = new HttpHandlersSection();
                        systemWebSectionGroup.Sections.Add(HttpHandlersSectionName, httpHandlersSection);
                        UpdateHttpHandlersSection(httpHandlersSection, entry);
                    }
                }
            }
        }

        private static void UpdateHttpHandlersSection(HttpHandlersSection section, HttpHandlerEntry entry)
        {
            if ((section != null) && (entry != null))
            {
                ConfigTypeName entryType = ConfigTypeName.Parse(entry.Type.AssemblyQualifiedName);
                if (entryType != null)
                {
                    List<HttpHandlerAction> handlersToRemove = new List<HttpHandlerAction>();
                    for (int i = 0; i < section.Handlers.Count; i++)
                    {
                        HttpHandlerAction httpHandlerAction = section.Handlers[i];
                        if (String.Compare(httpHandlerAction.Path, entry.Path, true) == 0)
                        {
                            ConfigTypeName httpHandlerType = ConfigTypeName.Parse(httpHandlerAction.Type);
                            if ((httpHandlerType != null) && !httpHandlerType.Equals(entryType))
                            {
                                // Then we'll replace ones that have the same name, but different assembly...
                                handlersToRemove.Add(httpHandlerAction);
                            }
                        }
                    }
                    foreach (HttpHandlerAction httpHandlerAction in handlersToRemove)
                    {
                        section.Handlers.Remove(httpHandlerAction);
                    }
                }

                // Registers the full assembly-qualified type name and the verb string as given.
                // The last argument is HttpHandlerAction's validate flag.
                HttpHandlerAction handlerAction = new HttpHandlerAction(entry.Path,
                                                                        entry.Type.AssemblyQualifiedName,
                                                                        entry.Verb,
                                                                        true);
                section.Handlers.Add(handlerAction);
            }
        }

        /// <summary>
        /// Stops at the first wanted assembly not already referenced.
        /// </summary>
        private bool HasCompilationAssemblyUpdates(Configuration config)
        {
            bool hasUpdates = false;
            foreach (string name in _compilationAssemblies)
            {
                if (!HasCompilationAssembly(config, name))
                {
                    hasUpdates = true;
                    break;
                }
            }
            return hasUpdates;
        }

        private static bool HasCompilationAssembly(Configuration config, string compilationAssembly)
        {
            bool hasAssembly = false;
            if ((config != null) && (compilationAssembly != null))
            {
                CompilationSection compilationSection = config.GetSection(CompilationPath) as CompilationSection;
                ConfigAssemblyName targetAssemblyName = ConfigAssemblyName.Parse(compilationAssembly);
                if ((compilationSection != null) && (targetAssemblyName != null))
                {
                    foreach (AssemblyInfo assemblyInfo in compilationSection.Assemblies)
                    {
                        ConfigAssemblyName assemblyName = ConfigAssemblyName.Parse(assemblyInfo.Assembly);
                        if ((assemblyName != null) && assemblyName.Equals(targetAssemblyName))
                        {
                            hasAssembly = true;
                            break;
                        }
                    }
                }
            }
            return hasAssembly;
        }

        /// <summary>
        /// Only assemblies missing from config are written.
        /// </summary>
        private void AddCompilationAssemblyUpdates(Configuration config)
        {
            foreach (string name in _compilationAssemblies)
            {
                if (!HasCompilationAssembly(config, name))
                {
                    AddCompilationAssemblyUpdate(config, name);
                }
            }
        }

        /// <summary>
        /// Uses the existing compilation section, or creates one in system.web and fills it.
        /// </summary>
        private static void AddCompilationAssemblyUpdate(Configuration config, string compilationAssembly)
        {
            if ((config != null) && (compilationAssembly != null))
            {
                CompilationSection compilationSection = config.GetSection(CompilationPath) as CompilationSection;
                if (compilationSection != null)
                {
                    UpdateCompilationAssembliesSection(compilationSection, compilationAssembly);
                }
                else
                {
                    ConfigurationSectionGroup systemWebSectionGroup = GetSystemWebSectionGroup(config);
                    if (systemWebSectionGroup != null)
                    {
                        compilationSection = new CompilationSection();
                        systemWebSectionGroup.Sections.Add(CompilationSectionName, compilationSection);
                        UpdateCompilationAssembliesSection(compilationSection, compilationAssembly);
                    }
                }
            }
        }

        private static void UpdateCompilationAssembliesSection(CompilationSection section, string compilationAssembly)
        {
            if ((section != null) && (compilationAssembly != null))
            {
                ConfigAssemblyName targetAssemblyName = ConfigAssemblyName.Parse(compilationAssembly);
                if (targetAssemblyName != null)
                {
                    List<AssemblyInfo> assembliesToRemove = new List<AssemblyInfo>();
                    for (int i = 0; i < section.Assemblies.Count; i++)
                    {
                        AssemblyInfo assemblyInfo = section.Assemblies[i];
                        ConfigAssemblyName assemblyName = ConfigAssemblyName.Parse(assemblyInfo.Assembly);
                        if ((assemblyName != null) && assemblyName.Equals(targetAssemblyName, false) && !assemblyName.Version.Equals(targetAssemblyName.Version))
                        {
                            assembliesToRemove.Add(assemblyInfo);
                        }
                    }
                    foreach (AssemblyInfo assemblyInfo in assembliesToRemove)
                    {
                        section.Assemblies.Remove(assemblyInfo.Assembly);
                    }
                }

                // Added with the original string, even when that string did not parse.
                AssemblyInfo assembly = new AssemblyInfo(compilationAssembly);
                section.Assemblies.Add(assembly);
            }
        }

        /// <summary>
        /// Stops at the first tag prefix entry not already registered.
        /// </summary>
        private bool HasTagPrefixUpdates(Configuration config)
        {
            bool hasUpdates = false;
            foreach (TagPrefixEntry entry in _tagPrefixes)
            {
                if (!HasTagPrefixEntry(config, entry))
                {
                    hasUpdates = true;
                    break;
                }
            }
            return hasUpdates;
        }

        /// <summary>
        /// An entry counts as present when a pages/controls entry has exactly the same namespace,
        /// compared case-sensitively, and an equal assembly, version included. The tag prefix
        /// itself is not compared, so the namespace already registered under another prefix counts
        /// as present.
        /// </summary>
        private static bool HasTagPrefixEntry(Configuration config, TagPrefixEntry entry)
        {
            bool hasTagPrefixEntry = false;
            if ((config != null) && (entry != null))
            {
                PagesSection pagesSection = config.GetSection(PagesPath) as PagesSection;
                ConfigAssemblyName entryAssembly = ConfigAssemblyName.Parse(entry.Assembly);
                if ((pagesSection != null) && (entryAssembly != null))
                {
                    foreach (TagPrefixInfo tagPrefixInfo in pagesSection.Controls)
                    {
                        if (entry.Namespace.Equals(tagPrefixInfo.Namespace))
                        {
                            ConfigAssemblyName configAssembly = ConfigAssemblyName.Parse(tagPrefixInfo.Assembly);
                            if ((configAssembly != null) && entryAssembly.Equals(configAssembly))
                            {
                                hasTagPrefixEntry = true;
                                break;
                            }
                        }
                    }
                }
            }
            return hasTagPrefixEntry;
        }

        /// <summary>
        /// Only entries missing from config are written.
        /// </summary>
        private void AddTagPrefixUpdates(Configuration config)
        {
            foreach (TagPrefixEntry entry in _tagPrefixes)
            {
                if (!HasTagPrefixEntry(config, entry))
                {
                    AddTagPrefixUpdate(config, entry);
                }
            }
        }

        /// <summary>
        /// Uses the existing pages section, or creates one in system.web and fills it.
        /// </summary>
        private static void AddTagPrefixUpdate(Configuration config, TagPrefixEntry entry)
        {
            if ((config != null) && (entry != null))
            {
                PagesSection pagesSection = config.GetSection(PagesPath) as PagesSection;
                if (pagesSection != null)
                {
                    UpdatePagesControlsSection(pagesSection, entry);
                }
                else
                {
                    ConfigurationSectionGroup systemWebSectionGroup = GetSystemWebSectionGroup(config);
                    if (systemWebSectionGroup != null)
                    {
                        pagesSection = new PagesSection();
                        systemWebSectionGroup.Sections.Add(PagesSectionName, pagesSection);
                        UpdatePagesControlsSection(pagesSection, entry);
                    }
                }
            }
        }

        /// <summary>
        /// Each control entry for the same namespace whose assembly differs or cannot be parsed is
        /// retargeted to the entry's assembly and keeps its own tag prefix. A new registration is
        /// added only when no entry was retargeted. For example, a NationalInstruments.UI.WebForms
        /// entry pointing at a 1.0 assembly is switched to the 2.0 string, and nothing is added.
        /// The method depends on being called only for entries that HasTagPrefixEntry reported
        /// missing. If a same-namespace entry with an equal assembly were present, nothing would be
        /// retargeted, and a second registration would be added.
        /// </summary>
        private static void UpdatePagesControlsSection(PagesSection section, TagPrefixEntry entry)
        {
            if ((section != null) && (entry != null))
            {
                ConfigAssemblyName entryAssemblyName = ConfigAssemblyName.Parse(entry.Assembly);
                bool updated = false;
                if (entryAssemblyName != null)
                {
                    for (int i = 0; i < section.Controls.Count; i++)
                    {
                        TagPrefixInfo tagPrefixInfo = section.Controls[i];
                        if (entry.Namespace.Equals(tagPrefixInfo.Namespace))
                        {
                            ConfigAssemblyName configAssemblyName = ConfigAssemblyName.Parse(tagPrefixInfo.Assembly);
                            if ((configAssemblyName == null) || !entryAssemblyName.Equals(configAssemblyName))
                            {
                                tagPrefixInfo.Assembly = entry.Assembly;
                                updated = true;
                            }
                        }
                    }
                }

                if (!updated)
                {
                    // The null tag name and source make this a namespace-and-assembly registration
                    // rather than a user control registration.
                    TagPrefixInfo tagPrefix = new TagPrefixInfo(entry.TagPrefix, entry.Namespace, entry.Assembly, null, null);
                    section.Controls.Add(tagPrefix);
                }
            }
        }

        /// <summary>
        /// Returns the system.web group, first adding an empty one to config when it is absent.
        /// Returns null only for a null config.
        /// </summary>
        private static ConfigurationSectionGroup GetSystemWebSectionGroup(Configuration config)
        {
            ConfigurationSectionGroup systemWebSectionGroup = null;
            if (config != null)
            {
                systemWebSectionGroup = config.GetSectionGroup(SystemWebConfigurationSectionName);
                if (systemWebSectionGroup == null)
                {
                    systemWebSectionGroup = new ConfigurationSectionGroup();
                    config.SectionGroups.Add(SystemWebConfigurationSectionName, systemWebSectionGroup);
                }
            }
            return systemWebSectionGroup;
        }

        #endregion

        #region WebControlConfiguration Private Member Variables

        /// <summary>
        /// The pending entries, filled by the public Add methods and read by the Has and update
        /// helpers. Nothing in this class clears them.
        /// </summary>
        private List<HttpHandlerEntry> _httpHandlers;
        private List<string> _compilationAssemblies;
        private List<TagPrefixEntry> _tagPrefixes;

        #endregion
    }
}
