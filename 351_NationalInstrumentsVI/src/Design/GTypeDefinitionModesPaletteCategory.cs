/*
 * Fills a GType definition's palette with one nested methods category that holds a leaf for each
 * member function with an associated envoy. PopulateItemsAsync loads the envoy and holds a read
 * lock on its reference definition while the category is built. A new
 * GTypeDefinitionMethodsPaletteCategory is filled directly through AddElement, with no access
 * check, and its InitializeAsync is not called on this path.
 */
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Custom GTypeDefinition palette category for GTypeDefinitions that 
    /// ensures that the methods category comes before the properties category.
    /// </summary>
    internal class GTypeDefinitionModesPaletteCategory : GTypeDefinitionPaletteCategory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GTypeDefinitionModesPaletteCategory"/> class.
        /// </summary>
        /// <param name="gtypeEnvoy">The GType envoy.</param>
        /// <param name="paletteKey">The palette key.</param>
        /// <param name="uniqueId">The unique id.</param>
        public GTypeDefinitionModesPaletteCategory(Envoy gtypeEnvoy, PaletteKey paletteKey, string uniqueId)
            : base(gtypeEnvoy, paletteKey, uniqueId)
        {
        }

        /// <inheritdoc/>
        protected override async Task PopulateItemsAsync()
        {
            // If loading the envoy throws EnvoyLoadException, the exception is swallowed and the
            // palette gets no methods category.
            try
            {
                // The read lock is taken through a null-conditional call, and a using on a null
                // value is allowed, so a null definition just skips locking.
                using (await Envoy.LoadAsync())
                using (Envoy.ReferenceDefinition?.AcquireModelReadLock())
                {
                    // The definition is checked inside the lock so the category is only built from
                    // a loaded, locked definition.
                    if (Envoy.ReferenceDefinition != null)
                    {
                        AddMethodsPaletteCategoryContainingAllMembersToPalette();
                    }                    
                }
            }
            catch (EnvoyLoadException)
            {
            }
        }

        private void AddMethodsPaletteCategoryContainingAllMembersToPalette()
        {
            var methodsPaletteCategory = new GTypeDefinitionMethodsPaletteCategory(Envoy, PaletteKey);
            // This line requires the reference definition to be a GTypeDefinition, because the
            // direct cast throws otherwise.
            var gtype = (GTypeDefinition)Envoy.ReferenceDefinition;
            // Same order as the methods category uses: by the last part of each member's target.
            var sortedMethodNodes = gtype.MemberFunctions.OrderBy(member => member.Target.Last);
            foreach (var methodNode in sortedMethodNodes)
            {
                var methodEnvoy = methodNode.SelectedMethodCallTarget?.AssociatedEnvoy;
                if (methodEnvoy != null)
                {
                    var element = CreateMemberFunctionPaletteLeaf(methodEnvoy);
                    methodsPaletteCategory.AddElement(element);
                }
            }
            // The methods category is added only after it is filled, so it enters the palette with
            // all of its leaves.
            AddElement(methodsPaletteCategory);
        }

        /// <summary>
        /// Builds a leaf the same way the methods category does, with merge script data from the
        /// palette key, priority 0.5 and ids taken from the member envoy.
        /// </summary>
        private PaletteElement CreateMemberFunctionPaletteLeaf(Envoy memberFunctionEnvoy)
        {
            var mergeScriptData = memberFunctionEnvoy.GetMergeScriptData(PaletteKey.BaseName, PaletteKey.BindingKeywords.Select(keyword => (BindingKeyword)keyword));
            var element = new GTypeDefinitionPaletteLeafWithDynamicImage(
                memberFunctionEnvoy,
                mergeScriptData,
                GTypeDefinitionPalette.GetUniqueId(GTypeDefinitionPaletteElementKind.MethodLeaf, memberFunctionEnvoy),
                0.5)
            {
                ElementId = ComponentItemPaletteElementLeaf.GetComponentElementId(memberFunctionEnvoy)
            };

            return element;
        }
    }
}
