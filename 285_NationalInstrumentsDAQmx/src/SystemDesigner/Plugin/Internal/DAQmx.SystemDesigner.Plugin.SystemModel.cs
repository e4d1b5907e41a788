using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.Internal
{
	using NationalInstruments.SourceModel;

	/// <summary>
	/// Reports an error on a device whose alias fails device-name validation, or whose alias is
	/// already held by another device still in the same tree with that alias. The cache outlives
	/// each check, so the first device seen with an alias keeps it and later ones are flagged.
	/// </summary>
	internal class DaqHardwareAliasChecker : ErrorDetector
	{
		protected override void CheckCore(IProcess process, IErrorReporter reporter)
		{
			// A failed validation returns before the cache is touched, so an invalid alias is
			// never recorded and never blocks another device.
			string alias = process.GetUserAlias();
			if (NameValidation.NameValidator.ValidateName(alias, NameValidation.NameValidationType.Device) != NameValidation.NameValidationResult.Valid)
			{
				reporter.SetErrorOnResource(process, DaqHardwareAliasCheckerErrorMessage.InvalidAlias);
				return;
			}

			// Only a different content registered under this alias can make a duplicate;
			// re-checking the owner itself falls through and re-records it.
			if (aliasCache.ContainsKey(alias) && aliasCache[alias] != process)
			{
				var errantContent = aliasCache[alias];
				// The cached owner may since have been removed from the tree or renamed. It counts
				// as a duplicate only if it is still among the tree's contents and still carries
				// this exact alias.
				if (process.Tree.SelfAndDescendantContent.Contains(errantContent) && errantContent.GetUserAlias().Equals(alias))
				{
					// The duplicate error goes on the device being checked, never on the cached
					// owner, so the owner stays error-free.
					reporter.SetErrorOnResource(process, DaqHardwareAliasCheckerErrorMessage.DuplicateAlias);
					return;
				}
				else
				{
					// A stale owner is dropped so this device can claim the alias in the next
					// step.
					aliasCache.Remove(alias);
				}
			}
			
			// Reached for a first use, a repeat check by the owner, or after a stale entry was
			// dropped; in every case this device becomes the alias owner.
			aliasCache[alias] = process;
		}

		readonly Dictionary<string, ISystemModelContent> aliasCache = new Dictionary<string, ISystemModelContent>();
	}
}
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.Internal
{
	using System.Linq;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.SystemDiagram.SourceModel;
    
    /// <summary>
    /// Service that provides a default hardware alias for a system model content.
    /// </summary>
    internal class DaqHardwareAliasService : HardwareAliasService
    {
        /// <summary>
        /// Gets the default hardware alias for the specified system model content.
        /// </summary>
        /// <param name="content">The system model content for which to get the alias.</param>
        /// <returns>The hardware alias for the specified system model content.</returns>
        public override string GetDefaultHardwareAlias(ISystemModelContent content)
        {
            string initialAliasString;
            int index;
            string aliasString;
            
            // A FieldDAQ bank is named after its one FieldDAQ device ancestor, numbered from 1, so
            // a device "FD1" gives "FD1-Bank1", then "FD1-Bank2" if that is taken.
            if (content.IsFieldDAQBank())
            {
				// Single throws unless exactly one ancestor is a FieldDAQ device, so a bank must
				// sit under exactly one such device.
				var device = content.AncestorContent.Single(ancestor => ancestor.IsFieldDAQDevice());
				initialAliasString = device.GetUserAlias() + "-Bank{0}";
				index = 1;
				aliasString = string.Format(initialAliasString, index);
            }
            else
            {
                // Other devices start from the model name with whitespace removed and parentheses
                // replaced. The bare name is tried first, then suffixes from 1: "USB 6001 (A)"
                // gives "USB6001_A", then "USB6001_A_1", "USB6001_A_2".
                var name = ReplaceParentheses(content.GetModelName().RemoveAllWhiteSpace());
                initialAliasString = name + "_{0}";
                // Starting at 0 means the first increment yields suffix 1; the bare name stands in
                // for suffix 0.
                index = 0;                
                aliasString = name;
            }

            // Produce a unique alias using an incrementing counter.
            while (IsAliasTaken(content.Tree, aliasString))
            {
                // The loop ends at the first free alias; each pass scans the whole tree, so cost
                // grows with both device count and the number of taken suffixes.
                index++;
                aliasString = string.Format(initialAliasString, index);
            }

            return aliasString;
        }

		public override bool ValidateHardwareAlias(string hardwareAlias, ISystemModelContent content, out string message)
		{
			// Every alias is accepted here; invalid and duplicate aliases are reported by the
			// error detector instead.
			message = null;
			return true;
		}
        
        /// <summary>
        /// Replaces parentheses with underscores.
        /// </summary>
        /// <param name="alias">A string that may contain parentheses.</param>
        /// <returns>Returns a string with parentheses replaced with underscores.</returns>
        private static string ReplaceParentheses(string alias)
        {
            // Trimming underscores after the replacement drops the ones made from a leading or
            // trailing parenthesis, so "(X)" becomes "X" rather than "_X_". Underscores already at
            // either end are trimmed too.
            return alias.Replace('(', '_').Replace(')', '_').Trim('_');
        }

        /// <summary>
        /// Determines whether the alias is already taken in this system model.
        /// </summary>
        /// <param name="tree">The system model being checked for the given alias.</param>
        /// <param name="alias">The hardware alias to check.</param>
        /// <returns>True if the alias is already taken. False otherwise.</returns>
        private bool IsAliasTaken(ISystemModelContent tree, string alias)
        {
            // Only DAQ-kind content is compared, so an alias used by other content in the tree
            // does not count as taken. The comparison is ordinal and case-sensitive.
            return tree.SelfAndDescendantContent
            	.Where(content => content.IsDaqKind())
            	.Any(content => content.GetUserAlias() == alias);
        }

        
    }
}
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Reflection;
    using System.Xml.Linq;
    using NationalInstruments.Core;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// Represents the system model XML namespace of this plugin.
    /// </summary>
    [Foundation.PreserveAttribute(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchemaAttribute("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel", "19.0.0d2")]
    public sealed class DAQmxSystemDesignerPluginSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The namespace has no mutations yet.
        /// </summary>
        private readonly IXmlMutation[] statelessMutations = new IXmlMutation[0];
        public DAQmxSystemDesignerPluginSystemModelNamespaceSchema() 
            : base(Assembly.GetExecutingAssembly())
        {
            #region Initialize the schema version.
             // Version and oldest compatible version are both the current version, so only files
             // saved with this schema version count as compatible.
             Version = VersionExtensions.Parse(CurrentVersion);
             OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
            #endregion
        }

        /// <summary>
        /// Must match the namespace given in the ParsableNamespaceSchema attribute on this class.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel";
        public const string NamespaceSchemaLayerName = "http://www.ni.com/DAQmx.SystemDesigner.Plugin";
        public override IEnumerable<IXmlMutation> Mutations
        {
            get
            {
                foreach (var mutation in statelessMutations)
                    yield return mutation;
            }
        }
        /// <summary>
        /// Must match the version given in the ParsableNamespaceSchema attribute on this class.
        /// </summary>
        public const string CurrentVersion = "19.0.0d2";

        /// <inheritdoc />
        public override string FeatureSetName
        {
            get { return LocalizedStrings.DAQmxSystemDesignerPluginSystemModelFeatureName; }
        }

        /// <inheritdoc />
        public override string NamespaceName
        {
            get { return ParsableNamespaceName; }
        }

        /// <inheritdoc />
        public string LayerName
        {
            get { return NamespaceSchemaLayerName; }
        }
    }
}
