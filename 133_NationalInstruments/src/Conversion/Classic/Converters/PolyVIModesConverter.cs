/*
 * Builds a modes palette from a classic polymorphic VI. The root category is named after the poly
 * VI file, and each instance becomes a leaf that calls that instance's converted output. For each
 * instance, the converter looks up the instance's conversion entry, waits until that entry has
 * finished its Converting phase, and then reads its RelativeDependencyName as the call target.
 * Colon-separated menu names place leaves in nested categories, reusing categories already created
 * for earlier instances.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Conversion.Classic.Reporting;
using System.Linq;

namespace NationalInstruments.Conversion.Classic.Converters
{
    public class PolyVIModesConverter : DefinitionGeneratingConverter
    {
        /// <summary>
        /// Either supplied through the internal constructor or fetched from the base converter when
        /// conversion starts.
        /// </summary>
        PaletteDefinition _modesPaletteDefinition = null;
        private readonly PolyVirtualInstrument _polyVI;

        public PolyVIModesConverter(ICompositionHost host, ConversionEntry entry)
            : this(host, entry, null)
        {
        }

        internal PolyVIModesConverter(ICompositionHost host, ConversionEntry conversionEntry, PaletteDefinition modesPaletteDefinition) 
            : base(host, conversionEntry)
        {
            _polyVI = conversionEntry.ClassicFile as PolyVirtualInstrument;

            _modesPaletteDefinition = modesPaletteDefinition;

            // Construction fails when the entry's classic file is not a PolyVirtualInstrument.
            if (_polyVI == null)
            {
                throw new InvalidStateException("File must be a VI in order to be converted successfully.");
            }
        }

        protected override async Task ConvertInternalAsync()
        {
            _modesPaletteDefinition = _modesPaletteDefinition ?? GetDefinition<PaletteDefinition>();
            // Replaces any existing binding keywords with the single keyword Modes.
            _modesPaletteDefinition.BindingKeywords = new BindingKeyword[] { new BindingKeyword("Modes") };

            // The definition must already contain a ModesPaletteContentCategory root item; First
            // throws if it does not.
            var root = _modesPaletteDefinition.RootItems.OfType<ModesPaletteContentCategory>().First();
            using (var transaction = _modesPaletteDefinition.TransactionManager.BeginTransaction("Creating Modes Palette from Poly VI"))
            {
                root.Display = LVPathHelper.GetFileNameWithoutExtension(_polyVI.Path);
                root.UniqueId = PaletteConverterHelpers.GetCategoryUniqueId(root);

                transaction.Commit();
            }

            // Instances are handled one at a time in their listed order, so the palette order
            // follows the poly VI's instance list.
            foreach (var instance in _polyVI.Instances)
            {
                LVPath path;
                if (_polyVI.TryResolvePath(instance.Path, out path))
                {
                    // The entry's conversion behavior must implement IPolyVIConversionBehavior.
                    // Its instance behavior is used to find the entry for the instance file.
                    var polyVIInstanceConversionBehavior = ((IPolyVIConversionBehavior)ConversionEntry.ConversionBehavior).InstanceBehavior;
                    var instanceConversionEntry = ConversionEntry.ConversionEntryManager.FindEntry(path, polyVIInstanceConversionBehavior);

                    // The instance's converter is read only after the instance entry reports its
                    // Converting phase as complete.
                    await instanceConversionEntry.GetPhaseCompletion(ConversionPhase.Converting).Task;
                    AddMethodCallToPalette(instanceConversionEntry, root, instance.MenuItemName);
                }
                else
                {
                    // An instance whose path does not resolve is logged and left out of the
                    // palette.
                    ConversionEntry.ErrorLog.LogMessage(ConversionMessageFactory.PolymorphicVIInstanceInvalid(LVPathHelper.LVPathToString(instance.Path)));
                }
            }
        }

        /// <summary>
        /// Adds one leaf for an instance in a single transaction. For example, the name
        /// Math:Scalar:Add creates or reuses category Math under the root, then Scalar under Math,
        /// and adds leaf Add. An empty name adds a leaf directly under the root, labelled with the
        /// target's last segment.
        /// </summary>
        private void AddMethodCallToPalette(ConversionEntry instanceConversionEntry, ModesPaletteContentCategory root, string name)
        {
            QualifiedName methodCallTarget = ((DefinitionGeneratingConverter)instanceConversionEntry.Converter).RelativeDependencyName;
            using (var transaction = _modesPaletteDefinition.TransactionManager.BeginTransaction("Creating Modes Palette from Poly VI"))
            {
                var parent = root;
                if (string.IsNullOrEmpty(name))
                {
                    var leaf = PaletteContentLeaf.Create(ElementCreateInfo.ForNew);
                    leaf.MethodTarget = methodCallTarget;
                    leaf.Display = methodCallTarget.Last;
                    parent.AddChild(leaf);
                }
                else
                {
                    var categories = name.Split(':');
                    var depth = 1;
                    foreach (var category in categories)
                    {
                        // The last segment always becomes the leaf, and every earlier segment is a
                        // category.
                        if (depth.Equals(categories.Length))
                        {
                            var leaf = PaletteContentLeaf.Create(ElementCreateInfo.ForNew);
                            leaf.MethodTarget = methodCallTarget;
                            leaf.Display = category;
                            parent.AddChild(leaf);
                        }
                        else
                        {
                            // Only the first child with the same display text is checked, and it
                            // is reused only if it is a modes category. A same-named leaf leads to
                            // a new category beside it.
                            if (parent.ChildPaletteItems.FirstOrDefault(item => item.Display.Equals(category)) is ModesPaletteContentCategory existingCategory)
                            {
                                parent = existingCategory;
                            }
                            else
                            {
                                var newCategory = ModesPaletteContentCategory.Create(ElementCreateInfo.ForNew);
                                newCategory.Display = category;
                                parent.AddChild(newCategory);
                                // The unique id is assigned after AddChild, so the category
                                // already sits under its parent.
                                newCategory.UniqueId = PaletteConverterHelpers.GetCategoryUniqueId(newCategory);
                                parent = newCategory;
                            }
                        }

                        depth++;
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Converts the modes palette document type string to the binding keyword reported as this
        /// converter's output type.
        /// </summary>
        public override BindingKeyword NextGenModelDefinitionType
        {
            get
            {
                return (NationalInstruments.Core.BindingKeyword)NationalInstruments.SourceModel.ModesPaletteDocumentType.ModelDefinitionTypeString;
            }
        }
    }
}
