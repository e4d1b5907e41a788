/*
 * Builds a palette category that lists the member functions of a GType definition, keeping only
 * those the palette's caller may access. The constructor only stores its inputs and sets list view
 * styles; no elements exist until InitializeAsync runs. InitializeAsync reads the envoy's
 * reference definition, orders its member functions by `Target.Last`, and skips any without an
 * associated envoy. For each remaining one it asks DoesCallerHaveAccessAsync about the palette
 * key's envoy, and adds a leaf only when access is allowed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Dfir;
using TypeDefinitionMemberFunction = NationalInstruments.MocCommon.SourceModel.TypeDefinitionMemberFunction;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Palette category for the MethodGType definition's member functions.
    /// </summary>
    public class GTypeDefinitionMethodsPaletteCategory : PaletteElementCategory
    {
        /// <summary>
        /// Envoy whose reference definition supplies the member functions listed in this category.
        /// </summary>
        private Envoy _envoy;
        /// <summary>
        /// Supplies both the caller envoy used for access checks and the base name and binding
        /// keywords used to build each leaf's merge script data.
        /// </summary>
        private PaletteKey _paletteKey;
        private const string TypeMethodsPaletteCategory = "Methods";
        private static readonly string _classMethodsPaletteCategoryIconPath = ResourceHelpers.MakeResourceString(
            typeof(GTypeDefinitionMethodsPaletteCategory),
            "Design/Resources/ClassGTypeMethodPaletteCategory_40x40.xml");

        /// <summary>
        /// Initializes a new instance of the <see cref="GTypeDefinitionMethodsPaletteCategory"/> class. 
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="paletteKey">The palette key.</param>
        public GTypeDefinitionMethodsPaletteCategory(Envoy envoy, PaletteKey paletteKey) :
            base(TypeMethodsPaletteCategory, _classMethodsPaletteCategoryIconPath, GTypeDefinitionPalette.GetUniqueId(GTypeDefinitionPaletteElementKind.MethodsCategory, envoy), 0.3)
        {
            _envoy = envoy;
            _paletteKey = paletteKey;

            DefaultPaletteViewStyleForDocked = PaletteViewStyle.List;
            DefaultPaletteViewStyleForContext = PaletteViewStyle.List;
        }

        /// <summary>
        /// Asynchronously initializes the category. All leaves will be added.
        /// </summary>
        public async Task InitializeAsync()
        {
            // When the reference definition is null or not a GTypeDefinition, the pattern match
            // fails and the category stays empty.
            if (_envoy.ReferenceDefinition is GTypeDefinition double_GType)
            {
                // Members are copied to a list and then ordered by the last part of their target,
                // so leaves are added in that order.
                var memberFunctions = double_GType.MemberFunctions.ToList().OrderBy(member => member.Target.Last);
                foreach (var memberFunction in memberFunctions)
                {
                    var memberEnvoy = memberFunction.SelectedMethodCallTarget?.AssociatedEnvoy;
                    if (memberEnvoy != null)
                    {
                        // Access is judged for the palette key's envoy, which is the caller, not
                        // for the envoy that owns the type.
                        bool callerHasAccess = await DoesCallerHaveAccessAsync(_paletteKey.Envoy, memberFunction);
                        if (callerHasAccess)
                        {
                            // The palette key's binding keywords are cast to BindingKeyword one by
                            // one to match what GetMergeScriptData expects.
                            var mergeScriptData = memberEnvoy.GetMergeScriptData(_paletteKey.BaseName, _paletteKey.BindingKeywords.Select(keyword => (BindingKeyword)keyword));
                            // Each leaf gets priority 0.5 and a unique id built from the
                            // MethodLeaf kind and the member's envoy.
                            var element = new GTypeDefinitionPaletteLeafWithDynamicImage(
                                memberEnvoy,
                                mergeScriptData,
                                GTypeDefinitionPalette.GetUniqueId(GTypeDefinitionPaletteElementKind.MethodLeaf, memberEnvoy),
                                0.5)
                            {
                                ElementId = ComponentItemPaletteElementLeaf.GetComponentElementId(memberEnvoy)
                            };
                            AddElement(element);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the access scope verifier reports Valid; a missing member envoy,
        /// a missing caller or an unset caller type gives false.
        /// </summary>
        private async Task<bool> DoesCallerHaveAccessAsync(Envoy callerEnvoy, TypeDefinitionMemberFunction member)
        {
            // The member envoy is looked up again here, so the method does not depend on the
            // caller having checked it.
            var memberEnvoy = member.SelectedMethodCallTarget?.AssociatedEnvoy;

            if (memberEnvoy == null || callerEnvoy == null)
            {
                return false;
            }

            var memberDeclaringType = member.TypeDefinition.CreateType();

            var callerTypeContext = await callerEnvoy.GetTypeFromSignatureCacheAsync();
            // If the caller's signature cache yields no type, no declaring type can be compared,
            // so access is denied.
            if (callerTypeContext.IsUnset())
            {
                return false;
            }
            var callerDeclaringType = callerTypeContext.GetDeclaringType();

            // Compares the member's declaring type and absolute qualified name against the
            // caller's declaring type and relative dependency name.
            var accessValidity = GTypeAccessScopeVerifier.VerifyAccessScope(
                memberDeclaringType,
                memberEnvoy.MakeAbsoluteQualifiedName(),
                callerDeclaringType,
                callerEnvoy.MakeRelativeDependencyName());

            return accessValidity == GTypeAccessScopeValidity.Valid;
        }
    }
}
