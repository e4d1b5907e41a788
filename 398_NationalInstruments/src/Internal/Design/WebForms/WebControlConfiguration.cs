/*
 * Collects the HTTP handlers, compilation assemblies and tag prefixes that the web controls need.
 * It then checks a web.config Configuration for them, or writes the missing ones into its
 * system.web group. Callers queue entries with the Add methods, may call HasUpdates to learn
 * whether anything is absent, and call ApplyUpdates to change the Configuration object in memory;
 * nothing here saves it. Existing entries are matched by parsing their type and assembly strings
 * with ConfigTypeName and ConfigAssemblyName rather than by raw text, so spacing and letter case
 * in assembly names do not stop a match, and neither does the version when one side lacks version
 * data. When a matching path, namespace or assembly is present with a different type or version,
 * the old entry is removed or rewritten instead of being left beside the new one.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Configuration;
using System.Web.Configuration;
using System.Reflection;
using System.Web.UI;
using System.Web;

namespace NationalInstruments.Internal.Design.WebForms
{
	/// <summary>
	/// Manages the configuration updates to the web.config file for a given web application
	/// required to enable the WebControls.
	/// </summary>
	internal class WebControlConfiguration
	{
		/// <summary>
		/// Creates a new instance of the WebControlConfiguration class.
		/// </summary>
		public WebControlConfiguration()
		{
			// The three queues start empty, so HasUpdates returns false and ApplyUpdates changes
			// nothing until entries are added.
			_httpHandlers = new List<HttpHandlerEntry>();
			_compilationAssemblies = new List<String>();
			_tagPrefixes = new List<TagPrefixEntry>();
		}

		/// <summary>
		/// Adds an HTTP handler to the configuration updates.
		/// </summary>
		public void AddHttpHandlerEntry(string path, Type type, string verb)
		{
			// Handler entries are not de-duplicated here, and type is dereferenced later for its
			// AssemblyQualifiedName when checking and applying, so it must not be null by then.
			_httpHandlers.Add(new HttpHandlerEntry(path, type, verb));
		}

		/// <summary>
		/// Adds a compilation assembly using the fully qualified name to the configuration updates.
		/// </summary>
		public void AddCompilationAssembly(string assemblyName)
		{
			// Duplicates are dropped by exact, case-sensitive string comparison, so two spellings
			// of one assembly (different spacing or case) are both queued; the config-level check
			// later treats them as equal.
			if (!_compilationAssemblies.Contains(assemblyName))
				_compilationAssemblies.Add(assemblyName);
		}

		/// <summary>
		/// Adds a compilation assembly to the configuration updates.
		/// </summary>
		public void AddCompilationAssembly(Assembly asm)
		{
			// A null assembly is ignored silently; otherwise its FullName (name, version, culture
			// and public key token) is queued.
			if (asm != null)
				AddCompilationAssembly(asm.FullName);
		}

		/// <summary>
		/// Adds a tag prefix configuration entry to the configuration updates. 
		/// </summary>
		public void AddTagPrefixEntry(string tagPrefix, string nspace, string assembly)
		{
			_tagPrefixes.Add(new TagPrefixEntry(tagPrefix, nspace, assembly));
		}

		///<summary>
		/// Adds a tag prefix configuration entry to the configuration updates. 
		///</summary>
		public void AddTagPrefixEntry(string tagPrefix, string nspace, Assembly asm)
		{
			// A null assembly is ignored; otherwise its FullName becomes the assembly string
			// matched against pages/controls entries.
			if (asm != null)
				AddTagPrefixEntry(tagPrefix, nspace, asm.FullName);
		}

		/// <summary>
		/// Returns true if updates to the config are required.
		/// </summary>
		public bool HasUpdates(Configuration config)
		{
			// Short-circuits at the first category with a queued entry not found in config; a
			// missing section or a null config counts as not found, so any queued entry then
			// reports an update.
			return HasHttpHandlerUpdates(config)
				|| HasCompilationAssemblyUpdates(config)
				|| HasTagPrefixUpdates(config);
		}

		/// <summary>
		/// Applies all config updates to the provided config instance.
		/// </summary>
		public void ApplyUpdates(Configuration config)
		{
			// Each pass re-checks every queued entry against the config before writing, so entries
			// already present are left as they are.
			AddHttpHandlerUpdates(config);
			AddCompilationAssemblyUpdates(config);
			AddTagPrefixUpdates(config);
		}

		/// <summary>
		/// True as soon as one queued handler has no matching path-and-type entry; false when the
		/// queue is empty.
		/// </summary>
		private bool HasHttpHandlerUpdates(Configuration config)
		{
			bool needsUpdate = false;
			foreach (HttpHandlerEntry entry in _httpHandlers)
			{
				if (!HasHttpHandlerEntry(config, entry))
				{
					needsUpdate = true;
					break;
				}
			}
			return needsUpdate;
		}

		private static bool HasHttpHandlerEntry(Configuration config, HttpHandlerEntry entry)
		{
			bool hasEntry = false;
			if (config != null && entry != null)
			{
				HttpHandlersSection section = config.GetSection(HttpHandlersPath) as HttpHandlersSection;
				ConfigTypeName entryTypeName = ConfigTypeName.Parse(entry.Type.AssemblyQualifiedName);
				// If either the section is missing or the queued type cannot be parsed, the result
				// stays false and the handler is reported missing; unparseable handler types in
				// the config never match.
				if (section != null && entryTypeName != null)
				{
					foreach (HttpHandlerAction handler in section.Handlers)
					{
						if (String.Compare(handler.Path, entry.Path, true) == 0)
						{
							ConfigTypeName handlerTypeName = ConfigTypeName.Parse(handler.Type);
							if (handlerTypeName != null && handlerTypeName.Equals(entryTypeName))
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

		private void AddHttpHandlerUpdates(Configuration config)
		{
			foreach (HttpHandlerEntry entry in _httpHandlers)
			{
				if (!HasHttpHandlerEntry(config, entry))
					AddHttpHandlerUpdate(config, entry);
			}
		}

		/// <summary>
		/// Writes into the existing httpHandlers section when there is one; otherwise creates that
		/// section under system.web, creating system.web as well if needed, before adding the
		/// handler.
		/// </summary>
		private static void AddHttpHandlerUpdate(Configuration config, HttpHandlerEntry entry)
		{
			if (config != null && entry != null)
			{
				HttpHandlersSection section = config.GetSection(HttpHandlersPath) as HttpHandlersSection;
				if (section != null)
					UpdateHttpHandlersSection(section, entry);
				else
				{
					ConfigurationSectionGroup sysWebGroup = GetSystemWebSectionGroup(config);
					if (sysWebGroup != null)
					{
						section = new HttpHandlersSection();
						sysWebGroup.Sections.Add(HttpHandlersSectionName, section);

						UpdateHttpHandlersSection(section, entry);
					}
				}
			}
		}

		/// <summary>
		/// Replaces, rather than duplicates, a handler at the same path. Entries at that path whose
		/// type parses but differs are removed, then the new handler is appended with validation
		/// enabled. Example: 'x.axd' mapped to Old.Type is removed and 'x.axd' mapped to entry.Type
		/// is added, while handlers at other paths stay untouched.
		/// </summary>
		private static void UpdateHttpHandlersSection(HttpHandlersSection section, HttpHandlerEntry entry)
		{
			if (section != null && entry != null)
			{
				ConfigTypeName entryTypeName = ConfigTypeName.Parse(entry.Type.AssemblyQualifiedName);
				// remove old handlers that match the path but not the type.
				// we only remove the handler if the path matches to
				// prevent disabling other handlers
				if (entryTypeName != null)
				{
					// Removals are collected first and applied after the loop so the Handlers
					// collection is not changed while it is being indexed.
					List<HttpHandlerAction> itemsToRemove = new List<HttpHandlerAction>();
					for (int i = 0; i < section.Handlers.Count; i++)
					{
						HttpHandlerAction item = section.Handlers[i];
						if (String.Compare(item.Path, entry.Path, true) == 0)
						{
							ConfigTypeName typeName = ConfigTypeName.Parse(item.Type);
							if (typeName != null && !typeName.Equals(entryTypeName))
								itemsToRemove.Add(item);
						}
					}

					foreach (HttpHandlerAction itemToRemove in itemsToRemove)
						section.Handlers.Remove(itemToRemove);
				}

				// The new handler is added even when the queued type could not be parsed, since
				// that case skips only the removal step.
				HttpHandlerAction newItem = new HttpHandlerAction(entry.Path, entry.Type.AssemblyQualifiedName, entry.Verb, true);
				section.Handlers.Add(newItem);
			}
		}

		private bool HasCompilationAssemblyUpdates(Configuration config)
		{
			bool needsUpdate = false;
			foreach (string assemblyName in _compilationAssemblies)
			{
				if (!HasCompilationAssembly(config, assemblyName))
				{
					needsUpdate = true;
					break;
				}
			}
			return needsUpdate;
		}

		/// <summary>
		/// An assembly counts as present when any compilation/assemblies entry parses to the same
		/// name and, if both sides carry version, culture and token, the same values for all three.
		/// An unparseable string on either side never matches.
		/// </summary>
		private static bool HasCompilationAssembly(Configuration config, string compilationAssembly)
		{
			bool hasAssembly = false;
			if (config != null && compilationAssembly != null)
			{
				CompilationSection section = config.GetSection(CompilationPath) as CompilationSection;
				ConfigAssemblyName entryAssemblyName = ConfigAssemblyName.Parse(compilationAssembly);
				if (section != null && entryAssemblyName != null)
				{
					foreach (AssemblyInfo assemblyItem in section.Assemblies)
					{
						ConfigAssemblyName assemblyName = ConfigAssemblyName.Parse(assemblyItem.Assembly);
						if (assemblyName != null && assemblyName.Equals(entryAssemblyName))
						{
							hasAssembly = true;
							break;
						}
					}
				}
			}
			return hasAssembly;
		}

		private void AddCompilationAssemblyUpdates(Configuration config)
		{
			foreach (string assemblyName in _compilationAssemblies)
			{
				if (!HasCompilationAssembly(config, assemblyName))
					AddCompilationAssemblyUpdate(config, assemblyName);
			}
		}

		/// <summary>
		/// Same create-if-missing pattern as for handlers, using the compilation section under
		/// system.web.
		/// </summary>
		private static void AddCompilationAssemblyUpdate(Configuration config, string compilationAssembly)
		{
			if (config != null && compilationAssembly != null)
			{
				CompilationSection section = config.GetSection(CompilationPath) as CompilationSection;
				if (section != null)
					UpdateCompilationAssembliesSection(section, compilationAssembly);
				else
				{
					ConfigurationSectionGroup sysWebGroup = GetSystemWebSectionGroup(config);
					if (sysWebGroup != null)
					{
						section = new CompilationSection();
						sysWebGroup.Sections.Add(CompilationSectionName, section);
						UpdateCompilationAssembliesSection(section, compilationAssembly);
					}
				}
			}
		}

		private static void UpdateCompilationAssembliesSection(CompilationSection section, string compilationAssembly)
		{
			if (section != null && compilationAssembly != null)
			{
				ConfigAssemblyName entryAssemblyName = ConfigAssemblyName.Parse(compilationAssembly);
				// Remove old compilation assembly references that are the same syntax but don't match via version checking.
				// We don't match the entire fully qualified assembly path here to avoid removing lines that are still
				// needed in the case of other applications using this configuration.
				if (entryAssemblyName != null)
				{
					List<AssemblyInfo> itemsToRemove = new List<AssemblyInfo>();
					for (int i = 0; i < section.Assemblies.Count; i++)
					{
						AssemblyInfo item = section.Assemblies[i];
						ConfigAssemblyName assemblyName = ConfigAssemblyName.Parse(item.Assembly);
						// Equals with includeVersion false compares only name, culture and token,
						// so the version test then picks out just the other versions of the same
						// assembly.
						if (assemblyName != null 
							&& assemblyName.Equals(entryAssemblyName, false) 
							&& !assemblyName.Version.Equals(entryAssemblyName.Version))
							itemsToRemove.Add(item);
					}

					// Assemblies are removed by their assembly string after the scan, so the
					// collection is not modified while being indexed.
					foreach (AssemblyInfo itemToRemove in itemsToRemove)
						section.Assemblies.Remove(itemToRemove.Assembly);
				}

				AssemblyInfo newItem = new AssemblyInfo(compilationAssembly);
				section.Assemblies.Add(newItem);
			}
		}

		private bool HasTagPrefixUpdates(Configuration config)
		{
			bool needsUpdate = false;
			foreach (TagPrefixEntry entry in _tagPrefixes)
			{
				if (!HasTagPrefixEntry(config, entry))
				{
					needsUpdate = true;
					break;
				}
			}
			return needsUpdate;
		}

		/// <summary>
		/// A tag prefix counts as present when an entry for the same namespace (compared
		/// case-sensitively) names an equal assembly. The tag prefix text itself is not compared,
		/// so an existing entry with another prefix still satisfies the check.
		/// </summary>
		private static bool HasTagPrefixEntry(Configuration config, TagPrefixEntry entry)
		{
			bool hasEntry = false;
			if (config != null && entry != null)
			{
				PagesSection section = config.GetSection(PagesPath) as PagesSection;
				ConfigAssemblyName entryAssemblyName = ConfigAssemblyName.Parse(entry.Assembly);
				if (section != null && entryAssemblyName != null)
				{
					foreach (TagPrefixInfo tagInfo in section.Controls)
					{
						if (entry.Namespace.Equals(tagInfo.Namespace))
						{
							ConfigAssemblyName assemblyName = ConfigAssemblyName.Parse(tagInfo.Assembly);
							if (assemblyName != null && entryAssemblyName.Equals(assemblyName))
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

		private void AddTagPrefixUpdates(Configuration config)
		{
			foreach (TagPrefixEntry entry in _tagPrefixes)
			{
				if (!HasTagPrefixEntry(config, entry))
					AddTagPrefixUpdate(config, entry);
			}
		}

		/// <summary>
		/// Same create-if-missing pattern as for handlers, using the pages section under
		/// system.web.
		/// </summary>
		private static void AddTagPrefixUpdate(Configuration config, TagPrefixEntry entry)
		{
			if (config != null && entry != null)
			{
				PagesSection section = config.GetSection(PagesPath) as PagesSection;
				if (section != null)
					UpdatePagesControlsSection(section, entry);
				else
				{
					ConfigurationSectionGroup sysWebGroup = GetSystemWebSectionGroup(config);
					if (sysWebGroup != null)
					{
						section = new PagesSection();
						sysWebGroup.Sections.Add(PagesSectionName, section);
						UpdatePagesControlsSection(section, entry);
					}
				}
			}
		}

		/// <summary>
		/// Rewrites the assembly of every existing entry for the same namespace whose assembly
		/// string is unparseable or differs, and appends a new entry only when none was rewritten.
		/// Example: pages/controls registers prefix 'x' for a namespace at version 1.0 and 2.0 is
		/// queued; that entry's Assembly becomes the 2.0 string and keeps prefix 'x', so no second
		/// entry is added.
		/// </summary>
		private static void UpdatePagesControlsSection(PagesSection section, TagPrefixEntry entry)
		{
			if (section != null && entry != null)
			{
				ConfigAssemblyName entryAssemblyName = ConfigAssemblyName.Parse(entry.Assembly);
				bool foundMatch = false;
				// With an unparseable queued assembly no existing entry is touched and a new one
				// is always appended.
				if (entryAssemblyName != null)
				{
					// set the assembly if an entry for the namespace exists, but it needs to be updated
					for (int i = 0; i < section.Controls.Count; i++)
					{
						TagPrefixInfo item = section.Controls[i];
						if (entry.Namespace.Equals(item.Namespace))
						{
							ConfigAssemblyName assemblyName = ConfigAssemblyName.Parse(item.Assembly);
							if (assemblyName == null || !entryAssemblyName.Equals(assemblyName))
							{
								item.Assembly = entry.Assembly;
								foundMatch = true;
							}
						}
					}
				}

				// We should only add the entry if an appropriate one doesn't already exist
				if (!foundMatch)
				{
					// Tag name and source are null, giving a namespace-and-assembly registration
					// rather than a single user control.
					TagPrefixInfo newItem = new TagPrefixInfo(entry.TagPrefix, entry.Namespace, entry.Assembly, null, null);
					section.Controls.Add(newItem);
				}
			}
		}

		/// <summary>
		/// Returns system.web, adding an empty section group under that name when the configuration
		/// lacks it; returns null only for a null config.
		/// </summary>
		private static ConfigurationSectionGroup GetSystemWebSectionGroup(Configuration config)
		{
			ConfigurationSectionGroup sysWebGroup = null;
			if (config != null)
			{
				sysWebGroup = config.GetSectionGroup(SystemWebConfigurationSectionName);
				if (sysWebGroup == null)
				{
					// need to add it
					sysWebGroup = new ConfigurationSectionGroup();
					config.SectionGroups.Add(SystemWebConfigurationSectionName, sysWebGroup);
				}
			}
			return sysWebGroup;
		}

		#region private helper classes
		/// <summary>
		/// Queued handler data, not changed after construction.
		/// </summary>
		private class HttpHandlerEntry
		{
			private string _path;
			private Type _type;
			private string _verb;

			public HttpHandlerEntry(string path, Type type, string verb)
			{
				_path = path;
				_type = type;
				_verb = verb;
			}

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
		}

		/// <summary>
		/// Queued pages/controls registration, not changed after construction; Assembly is a
		/// full-name string parsed only when compared.
		/// </summary>
		private class TagPrefixEntry
		{
			private string _tagPrefix;
			private string _namespace;
			private string _assembly;

			public TagPrefixEntry(string tagPrefix, string nspace, string assembly)
			{
				_tagPrefix = tagPrefix;
				_namespace = nspace;
				_assembly = assembly;
			}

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
		}

		/// <summary>
		/// Parsed assembly identity. An instance is either qualified, with version, culture and
		/// token all set, or unqualified, with only a name; comparisons let an unqualified side
		/// match by name alone.
		/// </summary>
		private class ConfigAssemblyName
		{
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

			// This regex captures these groups:
			// Name, QualifiedInfo (true if version, culture, and publickeytoken were found), Version, Culture, PublicKeyToken
			private static readonly Regex NameMatcher = new Regex(
				@"^\s*" // matches leading spaces
				+ @"(?<" + GroupNameName + ">[^\\s,]+)" // matches assembly name
				+ @"(?<" + GroupNameQualifiedInfo + @">\s*,\s*Version\s*=\s*(?<" + GroupNameVersion 
				+ @">[^\s,]+)\s*,\s*Culture\s*=\s*(?<" + GroupNameCulture + @">[^\s,]+)\s*,\s*PublicKeyToken\s*=\s*(?<" + GroupNamePublicKeyToken + @">\w+))?" // matches qualified info
				+ @"\s*$", // matches trailing spaces
				RegexOptions.IgnoreCase
			);

			public static ConfigAssemblyName Parse(string fullname)
			{
				ConfigAssemblyName asmName = null;
				Match qualifiedMatch = NameMatcher.Match(fullname);
				if (qualifiedMatch.Success)
				{
					try
					{
						string name = qualifiedMatch.Groups[GroupNameName].Value;
						if (qualifiedMatch.Groups[GroupNameQualifiedInfo].Success)
						{
							Version version = new Version(qualifiedMatch.Groups[GroupNameVersion].Value);
							string culture = qualifiedMatch.Groups[GroupNameCulture].Value;
							string publicKeyToken = qualifiedMatch.Groups[GroupNamePublicKeyToken].Value;
							asmName = new ConfigAssemblyName(name, version, culture, publicKeyToken);
						}
						else
						{
							asmName = new ConfigAssemblyName(name);
						}
					}
					// thrown when the version number string is incorrectly formatted
					catch (ArgumentException)
					{
					}
					// thrown when the version number string contains invalid num
					catch (FormatException)
					{
					}
				}
				return asmName;
			}

			private bool _isQualified;
			private string _name;
			private Version _version;
			private string _culture;
			private string _publicKeyToken;

			// group name to match the assembly name within a namespace;ClrNamespace=;Assembly=; string
			private const string GroupNameName = "Name";
			// group name to match version and beyond if a version number is present
			private const string GroupNameQualifiedInfo = "QualifiedInfo";
			// group name to match the version number of the name namespace;ClrNamespace=;Assembly=; string
			private const string GroupNameVersion = "Version";
			// group name to match the assembly culture name within a namespace;ClrNamespace=;Assembly=; string
			private const string GroupNameCulture = "Culture";
			// group name to match the assembly public key within a namespace;ClrNamespace=;Assembly=; string
			private const string GroupNamePublicKeyToken = "PublicKeyToken";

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

			public override bool Equals(object obj)
			{
				return Equals(obj as ConfigAssemblyName);
			}

			public bool Equals(ConfigAssemblyName assemblyName)
			{
				return Equals(assemblyName, true);
			}

			/// <summary>
			/// Names compare ignoring case. If either side is unqualified, the names decide alone;
			/// otherwise culture and token must match ignoring case, and the version must be equal
			/// unless includeVersion is false. Example: 'Foo' equals any qualified 'foo', while two
			/// qualified 'Foo' entries at 1.0 and 2.0 are equal only with includeVersion false.
			/// </summary>
			public bool Equals(ConfigAssemblyName assemblyName, bool includeVersion)
			{
				bool equals = false;
				if (assemblyName != null)
				{
					if (String.Compare(Name, assemblyName.Name, true) == 0)
					{
						if (!IsQualified || !assemblyName.IsQualified ||
							(((includeVersion && Version.Equals(assemblyName.Version)) || !includeVersion)
                                && (String.Compare(Culture, assemblyName.Culture, true) == 0)
                                && (String.Compare(PublicKeyToken, assemblyName.PublicKeyToken, true) == 0)))
						{
							equals = true;
						}
					}
				}
				return equals;
			}

			public override int GetHashCode()
			{
				return base.GetHashCode();
			}
		}

		/// <summary>
		/// Parsed type reference made of a type name and its assembly; both parts must parse, so
		/// text with no comma-separated assembly gives null.
		/// </summary>
		private class ConfigTypeName
		{
			private ConfigTypeName(string name, ConfigAssemblyName assembly)
			{
				_name = name;
				_assembly = assembly;
			}

			// This regex captures these groups:
			// Type, Assembly (A ConfigAssemblyName compatiable string)
			private static readonly Regex NameMatcher = new Regex(
				@"^\s*" // matches leading spaces		
				+ @"(?<" + GroupNameType + @">[^\s,]+)"
				+ @"\s*,\s*(?<" + GroupNameAssembly + @">.*)"
				+ @"$", // matches end of string
				RegexOptions.IgnoreCase
			);

			public static ConfigTypeName Parse(string fullname)
			{
				ConfigTypeName typeName = null;
				Match typeMatch = NameMatcher.Match(fullname);
				if (typeMatch.Success)
				{
					string name = typeMatch.Groups[GroupNameType].Value;
					ConfigAssemblyName configAsm = ConfigAssemblyName.Parse(typeMatch.Groups[GroupNameAssembly].Value);
					if (configAsm != null)
						typeName = new ConfigTypeName(name, configAsm);
				}
				return typeName;
			}

			private string _name;
			private ConfigAssemblyName _assembly;

			private const string GroupNameType = "Type";
			private const string GroupNameAssembly = "Assembly";

			public string Name
			{
				get { return _name; }
			}
			
			public ConfigAssemblyName Assembly
			{
				get { return _assembly; }
			}
			
			public override bool Equals(object obj)
			{
				return Equals(obj as ConfigTypeName);
			}

			public bool Equals(ConfigTypeName typeName)
			{
				return Equals(typeName, true);
			}

			public bool Equals(ConfigTypeName typeName, bool includeVersion)
			{
				bool matches = false;
				if (typeName != null)
				{
					// Type names compare case-sensitively, unlike assembly names, which compare
					// ignoring case.
					matches = Name.Equals(typeName.Name) && Assembly.Equals(typeName.Assembly, includeVersion);
				}
				return matches;
			}

			public override int GetHashCode()
			{
				return base.GetHashCode();
			}
		}
		#endregion

		/// <summary>
		/// Queues filled by the Add methods and read by both HasUpdates and ApplyUpdates.
		/// </summary>
		private List<HttpHandlerEntry>	_httpHandlers;
		private List<string>			_compilationAssemblies;
		private List<TagPrefixEntry>	_tagPrefixes;

		private const string SystemWebConfigurationSectionName	= "system.web";

		private const string HttpHandlersSectionName	= "httpHandlers";
		/// <summary>
		/// Section paths in the form taken by Configuration.GetSection, such as
		/// 'system.web/httpHandlers'.
		/// </summary>
		private const string HttpHandlersPath			= SystemWebConfigurationSectionName + "/" + HttpHandlersSectionName;

		private const string CompilationSectionName	= "compilation";
		private const string CompilationPath		= SystemWebConfigurationSectionName + "/" + CompilationSectionName;


		private const string PagesSectionName	= "pages";
		private const string PagesPath			= SystemWebConfigurationSectionName + "/" + PagesSectionName;

		/// <summary>
		/// Public names for callers building entries; nothing in this class reads them.
		/// </summary>
		public const string DefaultTagPrefix = "ni";
		public const string NamespaceUI	= "NationalInstruments.UI";
		public const string NamespaceWebForms = "NationalInstruments.UI.WebForms";
		public const string NamespaceNetworkVariableWebForms = "NationalInstruments.NetworkVariable.WebForms";
	}
}
