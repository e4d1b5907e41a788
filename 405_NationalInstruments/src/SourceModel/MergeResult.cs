using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A merge script built from elements (what is pasted or dropped from a palette): its text and the parse tables
    /// its elements need.
    /// </summary>
    public class MergeScriptBuildResult
    {
        /// <summary>
        /// Creates the result.
        /// </summary>
        /// <param name="script">The text of the script.</param>
        /// <param name="parseTables">The parse tables it needs.</param>
        public MergeScriptBuildResult(string script, IEnumerable<IParseTable> parseTables)
        {
            Script = script;
            ParseTables = parseTables;
        }

        /// <summary>Gets the result of no elements: an empty script.</summary>
        public static MergeScriptBuildResult Empty { get; } = new MergeScriptBuildResult(string.Empty, new IParseTable[0]);

        /// <summary>Gets the text of the script.</summary>
        public string Script { get; }

        /// <summary>Gets the parse tables the script's elements need.</summary>
        public IEnumerable<IParseTable> ParseTables { get; }

        /// <summary>
        /// Merges the script's elements into a target (a diagram, a panel: an <see cref="IMergeTarget"/>), in the open
        /// transaction, and gives the first element of a type that the target added (a constant merged onto a diagram).
        /// </summary>
        /// <typeparam name="T">The type of the element wanted.</typeparam>
        /// <param name="target">The target.</param>
        /// <returns>The first element of the type added, or null.</returns>
        public T MergeInto<T>(Element target) where T : Element
        {
            if (target == null || string.IsNullOrEmpty(Script))
            {
                return null;
            }
            var merged = new MergeScriptResolver(MergeScript.FromString(Script, target.Host), target.Host).Merge(target);
            return merged?.ElementsAdded?.OfType<T>().FirstOrDefault();
        }
    }

    /// <summary>
    /// What a merge into a target added: the merged elements, as they stand in the target.
    /// </summary>
    public class MergeResult
    {
        /// <summary>Gets or sets the elements added by the merge.</summary>
        public IList<Element> ElementsAdded { get; set; }

        /// <summary>Gets or sets the elements added that stood at the top of the merge script (not nested in another).</summary>
        public IList<Element> PrimaryElementsAdded { get; set; } = new List<Element>();
    }

    /// <summary>
    /// An element that merged elements (pasted or dropped) can be put into.
    /// </summary>
    public interface IMergeTarget
    {
        /// <summary>Puts the merged elements into the target.</summary>
        /// <param name="resolver">The resolver of the merge.</param>
        /// <param name="toMerge">The elements.</param>
        /// <returns>What was added.</returns>
        MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge);
    }

    /// <summary>
    /// Resolves a merge into a target: the names the merged elements take there.
    /// </summary>
    public partial class MergeScriptResolver
    {
        /// <summary>
        /// Gets a name for a merged element that none of the names already in its scope is: the name itself, or the
        /// name made unique as the tree's unique names are (<see cref="Core.UniqueNameHelpers"/>).
        /// </summary>
        /// <param name="desiredName">The merged element's name.</param>
        /// <param name="scope">The element whose scope the name is unique in.</param>
        /// <param name="existingNames">The names already in the scope.</param>
        /// <returns>The unique name.</returns>
        public virtual string GetUniqueName(string desiredName, Element scope, IEnumerable<string> existingNames)
        {
            return Core.UniqueNameHelpers.CreateUniqueName(existingNames, desiredName);
        }

        /// <summary>Gets or sets where the merged elements are inserted in their new owners; null puts them last.</summary>
        public IMergeItemInsertionIndexer Indexer { get; set; }
    }

    /// <summary>
    /// Gives the index a merged element is inserted at among the components of its new owner.
    /// </summary>
    public interface IMergeItemInsertionIndexer
    {
        /// <summary>Gets the index to insert a merged element at.</summary>
        /// <param name="newOwner">The owner it is merged into.</param>
        /// <param name="parsedElement">The merged element.</param>
        /// <returns>The index among the owner's components, or -1 to put it last.</returns>
        int GetInsertIndex(Element newOwner, Element parsedElement);
    }

    /// <summary>
    /// A panel's service that prepares the models merged into it (a pasted control takes a name unique in the
    /// target, say).
    /// </summary>
    public interface IUIModelMergeSourceService
    {
        /// <summary>Prepares a merged model.</summary>
        /// <param name="forModel">The merged model.</param>
        /// <param name="resolver">The resolver of the merge.</param>
        /// <param name="target">The target it is merged into.</param>
        /// <param name="startingMergeLocation">The element the merge starts at.</param>
        void ProcessItem(UIModel forModel, MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation);

        /// <summary>Gets the elements selected along with a model.</summary>
        /// <param name="forModel">The model.</param>
        /// <returns>The elements.</returns>
        IEnumerable<Element> ItemsToAddToSelection(UIModel forModel);

        /// <summary>Gets the elements written into a merge script along with a model.</summary>
        /// <param name="forModel">The model.</param>
        /// <param name="isPrimary">Whether the model is one of those the script was asked for.</param>
        /// <returns>The elements.</returns>
        IEnumerable<MergeElement> GetItemsToAddToBuilder(UIModel forModel, bool isPrimary);

        /// <summary>Adds the data that travels with a model to a merge script being built.</summary>
        /// <param name="forModel">The model.</param>
        /// <param name="builder">The merge script builder.</param>
        void AddFusedParameters(UIModel forModel, MergeScriptBuilder builder);
    }
}
