using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Provides options for getting control definition checksums.
    /// </summary>
    public class TypedControlDefinitionChecksumGenerationOptions
    {
        /// <summary>
        /// Initializes a new instance of the TypedControlDefinitionChecksumGenerationOptions class.
        /// </summary>
        public TypedControlDefinitionChecksumGenerationOptions(TypedControlDefinition definition)
        {
            // Stores the definition whose checksum is wanted; it cannot be changed after
            // construction.
            ControlDefinition = definition;
        }

        /// <summary>
        /// Gets the definition for which the checksum should be calculated.
        /// </summary>
        public TypedControlDefinition ControlDefinition
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Represents a <see cref="VisualDefinition"/> that defines a typed control.
    /// </summary>
    public abstract class TypedControlDefinition : VisualDefinition
    {
        /// <summary>
        /// Version 0 also hashes the referencing envoy's relative dependency name; version 1 hashes
        /// only the merge script and the additional checksum data.
        /// </summary>
        const int ChecksumVersion0 = 0;
        const int ChecksumVersion1 = 1;

        /// <summary>
        /// One cached checksum per version, so reading one version does not reuse the other's hash.
        /// </summary>
        string _version0Checksum;
        string _version1Checksum;

        /// <summary>
        /// Merge scripts are cached per direction; InvalidateChecksum clears them together with the
        /// checksums.
        /// </summary>
        MergeScriptBuildResult _cachedControlMergeScript;
        MergeScriptBuildResult _cachedIndicatorMergeScript;

        /// <summary>
        /// Gets the type definition associated with the referencing envoy.
        /// </summary>
        public ITypeDefinition TypeDefinition
        {
            get
            {
                // if the typed control definition is in a non library file then the referencing envoy is not needed; otherwise follow the chain of referencing envoys till we find the first type definition
                ITypeDefinition typeDefinition = ElementServices.File?.MainDefinition as ITypeDefinition;
                // In a library, the file's main definition may not be a type definition; the
                // referencing-envoy chain is then walked upward and the first type definition
                // found is returned.
                if (typeDefinition == null)
                {
                    for (Envoy referencingEnvoy = ReferencingEnvoy; referencingEnvoy != null; referencingEnvoy = referencingEnvoy.ElementServices.ReferencingEnvoy)
                    {
                        if (referencingEnvoy.ReferenceDefinition is ITypeDefinition definition)
                        {
                            return definition;
                        }
                    }
                }

                return typeDefinition;
            }
        }

        internal ValriTor CachedType
        {
            get
            {
                // Prefers the type from the signature cache; falls back to the type definition's
                // data type, or Unset when there is no type definition.
                var type = (TypeDefinition as Definition)?.ReferencingEnvoy.GetTypeFromSignatureCache() ?? ValriTor.Unset;
                if (!type.IsUnset())
                {
                    return type;
                }
                return TypeDefinition == null ? ValriTor.Unset : TypeDefinition.DataType;
            }
        }

        /// <summary>
        /// Gets the control definition checksum of this typed control definition.
        /// </summary>
        public ControlDefinitionChecksum Checksum
        {
            get
            {
                var checksumVersion = ChecksumVersion1;

                // Definitions associated with a by-reference root use version 0, so their checksum
                // also changes when the containing project items change.
                if (ReferencingEnvoy?.IsAssociatedWithByReferenceRoot() == true)
                {
                    // If the control is not embedded into a panel definition we include the containing, dependent, project items in the checksum.
                    checksumVersion = ChecksumVersion0;
                }

                return GetChecksum(checksumVersion);
            }
        }

        internal MergeScriptBuildResult CreateChecksumMergeScript(CreateControlDefinitionMergeScriptContext context)
        {
            return CreateMergeScript(context);
        }

        internal ControlDefinitionChecksum GetChecksum(int version)
        {
            // The ref local lets one code path fill whichever version's cache field is selected.
            ref var checksum = ref _version1Checksum;
            if (version == ChecksumVersion0)
            {
                checksum = ref _version0Checksum;
            }

            // When the merge script is null, nothing is cached and a checksum wrapping null is
            // returned; each later call tries to build it again.
            if (checksum == null)
            {
                var context = CreateControlDefinitionMergeScriptContext.CreateForChecksum();
                var mergeScript = CreateChecksumMergeScript(context);

                if (mergeScript != null)
                {
                    string forCheckSum;

                    // The builder starts with the merge script text; each additional item is then
                    // appended on a new line as Key=Value.
                    using (var pooledSBForKey = PooledStringBuilder.GetInstance(mergeScript.Script))
                    {
                        if (version == ChecksumVersion0)
                        {
                            pooledSBForKey.Append(ReferencingEnvoy.MakeRelativeDependencyName().ToSerializedString());
                        }

                        foreach (var item in context.AdditionalChecksumData)
                        {
                            pooledSBForKey.Append(Environment.NewLine);
                            pooledSBForKey.Append(item.Key);
                            pooledSBForKey.Append("=");
                            pooledSBForKey.Append(item.Value);
                        }

                        forCheckSum = pooledSBForKey.ToString();
                    }

                    using (var sha256 = HashAlgorithmHelper.CreateSHA256())
                    {
                        // UTF-8 keeps the hash independent of the system locale; the 32-byte
                        // SHA-256 hash becomes a 44-character Base64 string.
                        var bytes = Encoding.UTF8.GetBytes(forCheckSum);
                        var hash = sha256.ComputeHash(bytes);

                        checksum = Convert.ToBase64String(hash);
                    }
                }
            }
            return new ControlDefinitionChecksum(checksum, version);
        }

        /// <summary>
        /// Gets the merge script
        /// </summary>
        /// <param name="direction">The direction of the control for which the merge script is requested.</param>
        /// <returns>The cached merge script for the given direction.</returns>
        public MergeScriptBuildResult GetMergeScript(Directionality direction)
        {
            return GetCachedMergedScript(direction);
        }

        /// <summary>
        /// Not cached and should be used for the control factory dialog to get intermediate control definitions that should not be cached.
        /// </summary>
        public MergeScriptBuildResult GetControlFactoryMergeScript(Directionality direction)
        {
            var context = CreateControlDefinitionMergeScriptContext.CreateForControlFactory(direction);

            return CreateMergeScript(context);
        }

        private MergeScriptBuildResult GetCachedMergedScript(Directionality direction)
        {
            // Any direction other than Indicator uses the Control cache and the Control context.
            if (direction == Directionality.Indicator)
            {
                if (_cachedIndicatorMergeScript == null)
                {
                    var context = CreateControlDefinitionMergeScriptContext.CreateForMergeScript(Directionality.Indicator);
                    _cachedIndicatorMergeScript = CreateMergeScript(context);
                }

                return _cachedIndicatorMergeScript;
            }
            else
            {
                if (_cachedControlMergeScript == null)
                {
                    var context = CreateControlDefinitionMergeScriptContext.CreateForMergeScript(Directionality.Control);
                    _cachedControlMergeScript = CreateMergeScript(context);
                }

                return _cachedControlMergeScript;
            }
        }

        /// <summary>
        /// Invalidates the cached checksums and merge scripts.
        /// </summary>
        public void InvalidateMergeScriptChecksum()
        {
            // The checksum and merge script caches are cleared now; the enlisted change clears
            // them again on undo and redo so nothing stale is kept.
            InvalidateChecksum();

            // Force the checksum to change in an undo, redo operation
            TransactionRecruiter.EnlistNonPersistedElementChange(this, nameof(Checksum), true, false, (v, r) => InvalidateChecksum());
        }

        /// <summary>
        /// Creates the merge script for the given context.
        /// </summary>
        protected abstract MergeScriptBuildResult CreateMergeScript(CreateControlDefinitionMergeScriptContext context);

        /// <inheritdoc />
        public override bool IsValid
        {
            get
            {
                // Valid when no type definition dependency points back at this definition's
                // referencing envoy, and, if a root control is required, there is exactly one
                // valid one.
                return !HasRecursiveControlTypeDefinitionDependency &&
                    (TypeDefinition?.RequiresRootControl != true || HasValidRootControl);
            }
        }

        /// <summary>
        /// Gets the root control models from contained children
        /// </summary>
        /// <returns>The root control models from contained children</returns>
        public override IEnumerable<UIModel> GetRootControls()
        {
            foreach (var component in ControlPanel.Components.OfType<UIModel>())
            {
                // Grouped controls and components without a default bindable property are not
                // roots.
                if (!component.IsGroupedControl() && component.ToBindable().DefaultBindableProperty != null)
                {
                    yield return component;
                }
            }
        }

        /// <summary>
        /// Indicates whether this control definition has multiple root controls
        /// </summary>
        public bool HasMultipleRootControls
        {
            get
            {
                return GetRootControls().HasMoreThan(1);
            }
        }

        /// <summary>
        /// Indicates whether this control definition has no root control (typically when there are no UI components).
        /// </summary>
        public bool HasNoRootControl
        {
            get
            {
                return !GetRootControls().Any();
            }
        }

        private bool HasValidRootControl
        {
            get
            {
                // Needs exactly one root that does not itself depend on a type definition and
                // whose data type is not an invalid recursive type.
                return !HasNoRootControl
                    && !HasMultipleRootControls
                    && !HasTopLevelControlTypeDefinitionDependency
                    && !GetRootControlDataType().IsInvalidRecursiveType();
            }
        }

        private ValriTor GetRootControlDataType()
        {
            var rootControl = GetRootControls().FirstOrDefault();
            // Void when there is no root control.
            return rootControl == null ? SolvaNia.Void : rootControl.ToBindable().GetControlDataType();
        }

        /// <summary>
        /// Indicates whether this control definition control declares a top-level usage of a type-definition
        /// </summary>
        public bool HasTopLevelControlTypeDefinitionDependency
        {
            get
            {
                return GetRootControls().HasExactly(1) && GetRootControls().First().HasTypeDefinitionDependency();
            }
        }

        /// <summary>
        /// Indicates whether this control definition has any recursive type definitions.
        /// </summary>
        public bool HasRecursiveControlTypeDefinitionDependency
        {
            get
            {
                // A dependency that targets this definition's own referencing envoy makes the
                // definition refer to itself.
                foreach (var dependency in AllDependencies.OfType<TypeDefinitionDependency>())
                {
                    if (dependency.SelectedTargetEnvoy == ReferencingEnvoy)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <inheritdoc />
        protected override bool UsesUniqueIdentifier => true;

        private void InvalidateChecksum()
        {
            // Both checksum versions and both merge scripts are dropped together, so none is read
            // from a stale cache.
            _version0Checksum = _version1Checksum = null;
            _cachedControlMergeScript = null;
            _cachedIndicatorMergeScript = null;
        }
    }
}
