/*
 * Implements the merge-script API on top of a MergeScriptBuilder. Property substitutions are
 * forwarded to the builder's property context. AddElement passes elements to the builder and
 * records each one's path in ElementsAdded, skipping any element whose self or ancestor is already
 * recorded. The DPaths are fixed strings that walk from the Definition ancestor to the
 * MappingManager and to its root superimposition.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A flavor of API that writes to a merge script builder.
    /// </summary>
    internal abstract class MergeScriptApiBase : MergeScriptApi
    {
        /// <summary>
        /// Selects the Mapping whose ProductName is 'Root Superimposition', the same name
        /// FindParsedRootSuperimpositionId matches.
        /// </summary>
        public const string DefaultRootSuperimpositionDPath = @"ancestor::=Definition/=EnvoySuperimpositionContainer/=MappingManager/=Mapping[@ProductName = 'Root Superimposition']";
        public const string DefaultMappingManagerDPath = @"ancestor::=Definition/=EnvoySuperimpositionContainer/=MappingManager";

        /// <inheritdoc/>
        public override IDictionary<Element, string> ElementsAdded { get; } =
            new Dictionary<Element, string>();

        /// <inheritdoc/>
        public override ISet<Element> ElementsConsidered { get; } = new HashSet<Element>();

        protected MergeScriptApiBase(MergeScriptBuilder builder)
        {
            Builder = builder;
        }

        protected MergeScriptBuilder Builder { get; }

        /// <inheritdoc/>
        public override void AddPropertySubstitution(PropertySubstitution propertySubstitution)
        {
            Builder.PropertyContext.AddPropertySubstitution(propertySubstitution);
        }

        /// <inheritdoc/>
        public override void AddElement(Element element, string path)
        {
            // An element inside an already-added subtree is skipped, because its ancestor already
            // carries it into the script.
            if (element.GetSelfAndAncestors().Any(ElementsAdded.ContainsKey))
            {
                return;
            }

            // Only reports an error; the element is still added afterwards.
            AssertElementNotAlreadyAdded(element);
            var elementInfo = new MergeElementInfo(element) { Path = path };
            Builder.AddElement(elementInfo);
            // Recording the path here is what the ancestor check at the top of this method relies
            // on.
            ElementsAdded[element] = path;
        }

        private void AssertElementNotAlreadyAdded(Element element)
        {
            foreach (var existingElement in ElementsAdded.Keys)
            {
                // Fires when the new element is an already-added element or one of its ancestors,
                // meaning the new subtree would contain content already in the script.
                if (existingElement.GetSelfAndAncestors().Contains(element))
                {
                    Log.ReportError(1079508276,
                        $"Tried to add element: {element} to a merge script that already contains it, an ancestor of it, or a descendant of it.");
                }
                else if (element.GetSelfAndAncestors().Contains(existingElement))
                {
                    Log.ReportError(1079508276,
                        $"Tried to add element: {element} to a merge script that already contains it, an ancestor of it, or a descendant of it.");
                }
            }
        }

        /// <inheritdoc/>
        public override IReadOnlyCollection<Element> AllElements => Builder.Elements.ToList();

        /// <inheritdoc/>
        public override string RootSuperimpositionDPath => DefaultRootSuperimpositionDPath;

        /// <inheritdoc/>
        public override string MappingManagerDPath => DefaultMappingManagerDPath;
    }
}
