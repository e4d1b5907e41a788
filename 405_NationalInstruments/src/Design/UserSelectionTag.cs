using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the selection a designer had around a user transaction, which the menu editor's selection tool of
    // part 318 records when the transaction commits and restores when it is undone or redone.

    /// <summary>
    /// Tags a transaction with a designer's selection before it (<see cref="InitialElementSelection"/>) and after it
    /// (<see cref="FinalElementSelection"/>).
    /// </summary>
    public class UserSelectionTag : BasicTag
    {
        private UserSelectionTag(string designerId, Element rootModel, ElementSelection selection)
            : base(nameof(UserSelectionTag))
        {
            DesignerId = designerId;
            RootModel = rootModel;
            InitialElementSelection = selection;
            FinalElementSelection = selection;
        }

        /// <summary>Gets the designer whose selection the tag holds.</summary>
        public string DesignerId { get; }

        /// <summary>Gets the root element the designer shows.</summary>
        public Element RootModel { get; }

        /// <summary>Gets the selection when the transaction was first recorded.</summary>
        public ElementSelection InitialElementSelection { get; }

        /// <summary>Gets the selection recorded last.</summary>
        public ElementSelection FinalElementSelection { get; private set; }

        /// <summary>Records a designer's selection in a transaction: the first record is the selection before and after
        /// it; a later one is the selection after it.</summary>
        /// <param name="transactionInfo">The transaction.</param>
        /// <param name="selection">The selected view models (null ones are skipped; one that provides model elements,
        /// <see cref="IProvideModelElementSelection"/>, adds them).</param>
        /// <param name="designerId">The designer.</param>
        /// <param name="rootModel">The root element the designer shows.</param>
        public static void UpdateSelection(ITransactionInfo transactionInfo, IEnumerable<IViewModel> selection, string designerId, Element rootModel)
        {
            var viewModels = selection.Where(viewModel => viewModel != null).ToList();
            var elementSelection = new ElementSelection(viewModels.Select(viewModel => viewModel.Model).OfType<Element>());
            viewModels.OfType<IProvideModelElementSelection>().ToList().ForEach(provider => provider.AddToSelection(elementSelection));
            var tag = GetTag(transactionInfo, designerId, rootModel);
            if (tag == null)
            {
                transactionInfo.Tags.Add(new UserSelectionTag(designerId, rootModel, elementSelection));
            }
            else
            {
                tag.FinalElementSelection = elementSelection;
            }
        }

        /// <summary>Gets the selection a transaction recorded for a designer, or null.</summary>
        /// <param name="transactionInfo">The transaction.</param>
        /// <param name="designerId">The designer.</param>
        /// <param name="rootModel">The root element the designer shows.</param>
        /// <returns>The tag, or null.</returns>
        public static UserSelectionTag GetTag(ITransactionInfo transactionInfo, string designerId, Element rootModel)
        {
            return transactionInfo?.Tags?.OfType<UserSelectionTag>().FirstOrDefault(tag => tag.DesignerId == designerId && tag.RootModel == rootModel);
        }
    }

    /// <summary>
    /// The tags of a transaction, as the designers' selection tools read them (in this namespace, apart from the
    /// restricted tag owners' GetTag, which an open transaction also answers to).
    /// </summary>
    public static class TransactionInfoTagExtensions
    {
        /// <summary>Gets the tags of a type that a transaction holds.</summary>
        /// <typeparam name="T">The type of tag.</typeparam>
        /// <param name="transactionInfo">The transaction.</param>
        /// <returns>The tags, in the order they were added.</returns>
        public static IEnumerable<T> GetTag<T>(this ITransactionInfo transactionInfo)
        {
            return transactionInfo?.Tags?.OfType<T>() ?? Enumerable.Empty<T>();
        }
    }
}
