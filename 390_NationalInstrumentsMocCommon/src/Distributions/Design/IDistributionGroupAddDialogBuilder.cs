using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Interface for adding items to an AB2D add dialog.
    /// </summary>
    public interface IDistributionGroupAddDialogBuilder
    {
        /// <summary>
        /// Adds an item to an add dialog.
        /// </summary>
        /// <param name="provider">The content provider that supplies the item.</param>
        /// <param name="target">The build target name.</param>
        /// <param name="item">The item to add to the dialog.</param>
        void AddItem(IDistributionMemberContentTypeContentProvider provider, QualifiedName target, object item);
    }

    /// <summary>
    /// Interface for adding items to an AB2D add dialog.
    /// </summary>
    /// <typeparam name="T">The type of items.</typeparam>
    public interface IDistributionGroupAddDialogBuilder<T> : IDistributionGroupAddDialogBuilder
    {
        /// <summary>
        /// Adds an item to an add dialog.
        /// </summary>
        /// <param name="provider">The content provider that supplies the item.</param>
        /// <param name="target">The build target name.</param>
        /// <param name="item">The item to add to the dialog.</param>
        void AddItem(IDistributionMemberContentTypeContentProvider provider, QualifiedName target, T item);
    }
}
