using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// Describes a tree element view model
    /// </summary>
    public interface ITreeElementViewModel : INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// Gets the element.
        /// </summary>
        object Element { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; }

        /// <summary>
        /// Gets the visual member of the current element,
        /// In this case, the visual is a component of the element being modelled
        /// </summary>
        FrameworkElement Visual { get; }

        /// <summary>
        /// Gets the parent of current element
        /// </summary>
        ITreeElementViewModel Parent { get; }

        /// <summary>
        /// Gets the children of the current element
        /// </summary>
        ObservableCollection<ITreeElementViewModel> Children { get; }

        #endregion

        #region Statistics

        /// <summary>
        /// Gets the collected stats.
        /// </summary>
        /// <value>The collected stats.</value>
        ObservableCollection<TreeElementViewModelStats> CollectedStats { get; }

        /// <summary>
        /// Computes the stats drawn from the element
        /// </summary>
        void ComputeStats();

        #endregion

        /// <summary>
        /// Determines whether the specified element query is element.
        /// </summary>
        /// <param name="elementQuery">The element query.</param>
        /// <returns>
        /// 	<c>true</c> if the specified element query is element; otherwise, <c>false</c>.
        /// </returns>
        bool IsElement(object elementQuery);

        /// <summary>
        /// Generates the bookmarks that occur as you look through the tree view
        /// </summary>
        /// <returns></returns>
        ObservableCollection<TreeBookmark> GenerateBookmarks();

        /// <summary>
        /// Searches for tree element.
        /// </summary>
        /// <param name="substring">The substring.</param>
        /// <returns></returns>
        ObservableCollection<ITreeElementViewModel> SearchForTreeElement(string substring);

        /// <summary>
        /// Tries to return a more accurate visual
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <returns></returns>
        FrameworkElement TryGetMoreAccurateVisual(FrameworkElement visual);

        /// <summary>
        /// Creates the new view model using the name and the element
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        ITreeElementViewModel CreateNewViewModel(string name, object element);
    }

    /// <summary>
    /// Returns a TreeElementviewModel
    /// </summary>
    /// <returns></returns>
    public delegate ITreeElementViewModel TreeBookmarkElementAccessorFunc();

    /// <summary>
    /// Returns a VisualTreeElement that describes a collection
    /// Of visuals that make up the UI
    /// </summary>
    /// <returns></returns>
    public delegate DependencyObject TreeBookmarkVisualAccessorFunc();
}
