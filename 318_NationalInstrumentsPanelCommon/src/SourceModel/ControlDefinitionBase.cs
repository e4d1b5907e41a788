using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Provides behavior to be shared by all control definitions
    /// (operations, controls, indicators, and custom controls).
    /// </summary>
    /// <remarks>
    /// <para>Control definitions are identified by their library
    /// relative path.</para>
    /// </remarks>
    public abstract class ControlDefinitionBase : PanelDefinition
    {
        /// <summary>
        /// <see cref="PropertySymbol"/> object for the Checksum property.
        /// </summary>
        public static readonly PropertySymbol ChecksumPropertySymbol =
            ExposeStaticPropertyForLinkedContextPropagation<ControlDefinitionBase>(
                nameof(Checksum),
                obj => false,
                (obj, value) => obj.InvalidateMergeScriptChecksum(),
                PropertySerializers.BooleanSerializer,
                true);

        /// <summary>
        /// Null or empty means not yet computed. The getter rebuilds it lazily, and
        /// InvalidateMergeScriptChecksum clears it.
        /// </summary>
        private string _checksum;
        private MergeScriptBuildResult _cachedControlMergeScript;
        private MergeScriptBuildResult _cachedIndicatorMergeScript;

        /// <summary>TypeDefinition of the control.</summary>
        public ITypeDefinition TypeDefinition
        {
            get
            {
                var typeDefinition = ElementServices.File?.MainDefinition as ITypeDefinition;
                if (typeDefinition == null)
                {
                    // When the file's main definition is not a type definition, walk outward
                    // through the referencing envoys until one refers to an ITypeDefinition. The
                    // result is null if none does.
                    var envoy = ReferencingEnvoy;
                    while (envoy != null && !(envoy.ReferenceDefinition is ITypeDefinition))
                    {
                        envoy = envoy.ElementServices.ReferencingEnvoy;
                    }

                    typeDefinition = envoy?.ReferenceDefinition as ITypeDefinition;
                }

                return typeDefinition;
            }
        }

        /// <summary>
        /// Representation of a PF type from the cached type of the control.
        /// </summary>
        internal ValriTor CachedType
        {
            get
            {
                // The signature cache on the type definition's envoy is preferred. The
                // definition's own DataType is the fallback when the cache gives Unset or when
                // TypeDefinition is not a Definition.
                var cachedType = (TypeDefinition as Definition)?.ReferencingEnvoy.GetTypeFromSignatureCache() ?? ValriTor.Unset;
                if (!cachedType.IsUnset())
                {
                    return cachedType;
                }

                return TypeDefinition != null
                    ? TypeDefinition.DataType
                    : ValriTor.Unset;
            }
        }

        /// <summary>
        /// Checksum of the control definition provided as a Base64 encoded string.
        /// The checksum can be used to determine if the definition has been modified.
        /// </summary>
        /// <remarks>
        /// This is a case sensitive string value.
        /// </remarks>
        public string Checksum
        {
            get
            {
                if (string.IsNullOrEmpty(_checksum))
                {
                    using (var sha256 = HashAlgorithmHelper.CreateSHA256())
                    {
                        var mergeScriptContext = CreateControlDefinitionMergeScriptContext.CreateForChecksum();
                        var mergeScript = CreateMergeScript(mergeScriptContext);

                        if (mergeScript != null)
                        {
                            var sb = new PooledStringBuilder(mergeScript.Script);

                            // The envoy's relative name is used to disambiguate control definitions that would otherwise have the same checksum.
                            sb.Append(ReferencingEnvoy.MakeRelativeDependencyName().ToEncodedString());
                            
                            // Extra key=value lines each start on a new line, so a definition that
                            // contributes additional data hashes differently from one that does
                            // not, even with the same script and envoy name.
                            foreach (var data in mergeScriptContext.AdditionalChecksumData)
                            {
                                sb.Append(Environment.NewLine);
                                sb.Append(data.Key);
                                sb.Append("=");
                                sb.Append(data.Value);
                            }

                            var scriptAndEnvoy = sb.ToString();
                            // UTF-8 is used so the hash of non-ASCII text does not depend on the
                            // machine's system locale.
                            var hashBytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(scriptAndEnvoy));
                            _checksum = Convert.ToBase64String(hashBytes);
                        }
                        else
                        {
                            // An empty checksum is never cached in effect, because the getter
                            // treats empty like null and retries on the next read.
                            _checksum = string.Empty;
                        }
                    }
                }

                return _checksum;
            }
        }

        /// <summary>
        /// Get merge script for the given direction. The directionality is used to determine the datatype. 
        /// </summary>
        /// <param name="direction">Direction of the definition. <see cref="Directionality"/></param>
        public MergeScriptBuildResult GetMergeScript(Directionality direction)
        {
            return GetCachedMergedScript(direction);
        }

        /// <summary>
        /// Gets the merge script for control factory scripting.
        /// </summary>
        /// <param name="direction">Direction of the definition. <see cref="Directionality"/></param>
        public MergeScriptBuildResult GetControlFactoryMergeScript(Directionality direction)
        {
            // Control factory scripts are rebuilt on each call and never cached, because their
            // context differs from the one used for the cached merge scripts.
            var context = CreateControlDefinitionMergeScriptContext.CreateForControlFactory(direction);
            return CreateMergeScript(context);
        }

        /// <summary>
        /// Only Indicator has its own cache. Every other direction shares the Control script.
        /// </summary>
        private MergeScriptBuildResult GetCachedMergedScript(Directionality direction)
        {
            if (direction == Directionality.Indicator)
            {
                if (_cachedIndicatorMergeScript == null)
                {
                    var context = CreateControlDefinitionMergeScriptContext.CreateForMergeScript(Directionality.Indicator);
                    _cachedIndicatorMergeScript = CreateMergeScript(context);
                }

                return _cachedIndicatorMergeScript;
            }
            
            if (_cachedControlMergeScript == null)
            {
                var context = CreateControlDefinitionMergeScriptContext.CreateForMergeScript(Directionality.Control);
                _cachedControlMergeScript = CreateMergeScript(context);
            }

            return _cachedControlMergeScript;
        }

        /// <summary>
        /// Create and get the merge script.
        /// </summary>
        /// <remarks>
        /// <para>Used for the checksum and compiling the definitions.</para>
        /// </remarks>
        protected abstract MergeScriptBuildResult CreateMergeScript(CreateControlDefinitionMergeScriptContext context);

        /// <summary>
        /// Guarantee that the GetMergeScript will return an up to date version by invalidating any existing cached version.
        /// </summary>
        public void InvalidateMergeScriptChecksum()
        {
            Action invalidateAction = () =>
            {
                _checksum = null;
                _cachedControlMergeScript = null;
                _cachedIndicatorMergeScript = null;
            };

            // Clear the caches at once, so reads within the current transaction already rebuild.
            invalidateAction();
            // The same reset is enlisted with the transaction, so undo and redo also drop the
            // cached scripts and checksum rather than leaving values built from the other state.
            TransactionRecruiter.EnlistNonPersistedElementChange(
                this,
                ChecksumPropertySymbol.Name,
                true,
                false,
                (v, r) => invalidateAction(),
                TransactionHints.None);
        }

        /// <summary>
        /// Is the control valid.
        /// </summary>
        public bool IsValid
        {
            // HasRecursiveControlTypeDefinitionDependency must be tested first. Root-control
            // checks can build the data type, and a self-referencing definition would recurse
            // without end. A definition without a type definition needs no root control.
            get { return !HasRecursiveControlTypeDefinitionDependency && (TypeDefinition?.RequiresRootControl != true || HasValidRootControl); }
        }

        private bool HasValidRootControl
        {
            get
            {
                // A valid root needs exactly one root control, no type-definition dependency on
                // that root, and a data type that is not an invalid recursive type.
                return !HasNoRootControl &&
                    !HasMultipleRootControls &&
                    !HasTopLevelControlTypeDefinitionDependency &&
                    !PFTypes.IsInvalidRecursiveType(GetRootControlDataType());
            }
        }

        private ValriTor GetRootControlDataType()
        {
            // With several roots, only the first is used. Callers reach this only after
            // HasMultipleRootControls is false.
            var rootControl = GetRootControls().FirstOrDefault();
            // Void stands in for "no root", so the recursive-type check passes when the definition
            // has no root control.
            return rootControl == null ? PFTypes.Void : rootControl.ToBindable().GetControlDataType();
        }

        /// <summary>
        /// Returns the root control of the control definition
        /// </summary>
        public IEnumerable<UIModel> GetRootControls()
        {
            // Only non-grouped components with a default bindable property count as roots.
            // Components without one are decorations; see HasDecorations.
            foreach (var control in ControlPanel.Components.OfType<UIModel>())
            {
                // Grouped controls are not encapsulated by the control definition, so skip those controls.
                if (!IsGroupedControl(control) && control.ToBindable().DefaultBindableProperty != null)
                {
                    yield return control;
                }
            }
        }

        /// <summary>
        /// Returns true if the control passed in is the root control of the control definition
        /// </summary>
        /// <param name="control">The control in question.</param>
        /// <returns>True if the control is the root control. False otherwise.</returns>
        public static bool IsRootControl(UIModel control)
        {
            // This test differs from GetRootControls. It checks the owner panel instead of the
            // bindable property, so a decoration directly on the root panel also returns true.
            return  control.Owner is IRootPanel &&
                !IsGroupedControl(control);
        }

        /// <summary>
        /// Checks whether the control is an owned control (ex. scrollbar) grouped with a larger control (ex. numeric).
        /// </summary>
        private static bool IsGroupedControl(UIModel control)
        {
            // Without an IGroupedControlInfoService the control is treated as not grouped.
            var groupedControlInfoService = control.QueryService<IGroupedControlInfoService>().FirstOrDefault();
            return groupedControlInfoService?.GetGroupedControlInfo(control) != null;
        }

        /// <summary>
        /// Returns true if control definition uses have multiple root controls
        /// </summary>
        /// <returns>True is the control has multiple root controls</returns>
        public bool HasMultipleRootControls
        {
            // This enumerates lazily and stops after the second match, so the whole panel is not
            // scanned.
            get { return GetRootControls().HasMoreThan(1); }
        }

        /// <summary>
        /// Returns true if control definition has no root controls.
        /// </summary>
        public bool HasNoRootControl
        {
            get { return !GetRootControls().Any(); }
        }

        /// <summary>
        /// Check if there is an exactly one top level root bindable that has a TypeDefinition Dependency
        /// </summary>
        /// <returns>True if the is exactly one top level root bindable that has a TypeDefinition Dependency, otherwise false</returns>
        public bool HasTopLevelControlTypeDefinitionDependency
        {
            // This is false when there are zero or several roots. Those cases are reported by
            // HasNoRootControl and HasMultipleRootControls instead.
            get { return GetRootControls().HasExactly(1) && TypeDefinitionSupport.HasTypeDefinitionDependency(GetRootControls().First()); }
        }
        
        /// <summary>Check if the control has extra decorations that are not the root control.</summary>
        public bool HasDecorations()
        {
            foreach (var control in ControlPanel.Components.OfType<UIModel>())
            {
                // Grouped controls are not counted as decorations.
                if (!IsGroupedControl(control) && control.ToBindable().DefaultBindableProperty == null)
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Detect if there is a TypeDefinitionDependency that points to the current ReferencingEnvoy definition. A stackoverflow would result if the merge script is created.
        /// </summary>
        public bool HasRecursiveControlTypeDefinitionDependency
        {
            get 
            {
                // This compares by reference to the current ReferencingEnvoy. A null
                // ReferencingEnvoy matches dependencies whose target is also null.
                return this.AllDependencies
                    .OfType<TypeDefinitionDependency>()
                    .Any(t => t.SelectedTargetEnvoy == ReferencingEnvoy);
            }
        }

        /// <summary>
        /// When true name changes are automatically handled as simple element renames, otherwise they create new elements.
        /// </summary>
        protected override bool UsesUniqueIdentifier
        {
            get { return true; }
        }
    }
}
