using System.Collections.Generic;
using System.Windows;

// Written new (declared in no part): the overlay help of a document, which the menu document and its edit control of part
// 318 give: the help callouts a document offers for its areas (IProvideOverlayHelp) and the areas of a view they point
// at, marked by attached properties (OverlayHelp). The shell's overlay that shows them is not in the tree.
namespace NationalInstruments.ContextualHelp.View
{
    /// <summary>
    /// The areas of the shell's views that overlay help points at.
    /// </summary>
    public static partial class OverlayHelpProviderVisualId
    {
        /// <summary>A document's window or editor, as a front panel's.</summary>
        public const string FrontPanelDocumentWindowOrEditor = "FrontPanelDocumentWindowOrEditor";

        /// <summary>The primary content of an editor.</summary>
        public const string PrimaryContent = "PrimaryContent";
    }

    /// <summary>
    /// A help callout a document offers for an area of its view.
    /// </summary>
    public class DocumentOverlayHelpContent
    {
        /// <summary>Initializes a new instance of the <see cref="DocumentOverlayHelpContent"/> class.</summary>
        /// <param name="providerVisualId">The area (<see cref="OverlayHelpProviderVisualId"/>).</param>
        /// <param name="id">The identity of the help text.</param>
        /// <param name="title">The callout's title.</param>
        public DocumentOverlayHelpContent(string providerVisualId, string id, string title)
        {
            ProviderVisualId = providerVisualId;
            Id = id;
            Title = title;
        }

        /// <summary>Gets the area the callout points at.</summary>
        public string ProviderVisualId { get; }

        /// <summary>Gets the identity of the help text.</summary>
        public string Id { get; }

        /// <summary>Gets the callout's title.</summary>
        public string Title { get; }
    }

    /// <summary>
    /// A document that offers overlay help.
    /// </summary>
    public interface IProvideOverlayHelp
    {
        /// <summary>Gets the document's help callouts.</summary>
        /// <returns>The callouts.</returns>
        IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent();
    }

    /// <summary>
    /// The attached properties that mark a visual as an area overlay help points at: its area, its title and the identity
    /// of its help text.
    /// </summary>
    public static class OverlayHelp
    {
        /// <summary>The area a visual is (<see cref="OverlayHelpProviderVisualId"/>).</summary>
        public static readonly DependencyProperty ProviderVisualIdProperty = DependencyProperty.RegisterAttached(
            "ProviderVisualId", typeof(string), typeof(OverlayHelp), new PropertyMetadata(null));

        /// <summary>The title of a visual's callout.</summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.RegisterAttached(
            "Title", typeof(string), typeof(OverlayHelp), new PropertyMetadata(null));

        /// <summary>The identity of a visual's help text.</summary>
        public static readonly DependencyProperty IdProperty = DependencyProperty.RegisterAttached(
            "Id", typeof(string), typeof(OverlayHelp), new PropertyMetadata(null));

        /// <summary>Sets the area a visual is.</summary>
        public static void SetProviderVisualId(DependencyObject visual, string value) => visual.SetValue(ProviderVisualIdProperty, value);

        /// <summary>Gets the area a visual is.</summary>
        public static string GetProviderVisualId(DependencyObject visual) => (string)visual.GetValue(ProviderVisualIdProperty);

        /// <summary>Sets the title of a visual's callout.</summary>
        public static void SetTitle(DependencyObject visual, string value) => visual.SetValue(TitleProperty, value);

        /// <summary>Gets the title of a visual's callout.</summary>
        public static string GetTitle(DependencyObject visual) => (string)visual.GetValue(TitleProperty);

        /// <summary>Sets the identity of a visual's help text.</summary>
        public static void SetId(DependencyObject visual, string value) => visual.SetValue(IdProperty, value);

        /// <summary>Gets the identity of a visual's help text.</summary>
        public static string GetId(DependencyObject visual) => (string)visual.GetValue(IdProperty);

        /// <summary>Where a visual's callout stands relative to the visual.</summary>
        public static readonly DependencyProperty RelativePositionProperty = DependencyProperty.RegisterAttached(
            "RelativePosition", typeof(OverlayHelpRelativePosition), typeof(OverlayHelp), new PropertyMetadata(OverlayHelpRelativePosition.Bottom));

        /// <summary>Sets where a visual's callout stands relative to the visual.</summary>
        public static void SetRelativePosition(DependencyObject visual, OverlayHelpRelativePosition value) => visual.SetValue(RelativePositionProperty, value);

        /// <summary>Gets where a visual's callout stands relative to the visual.</summary>
        public static OverlayHelpRelativePosition GetRelativePosition(DependencyObject visual) => (OverlayHelpRelativePosition)visual.GetValue(RelativePositionProperty);
    }

    /// <summary>
    /// Where an overlay help callout stands relative to the visual it points at (212's compare filter button names Bottom).
    /// </summary>
    public enum OverlayHelpRelativePosition
    {
        /// <summary>Below the visual.</summary>
        Bottom
    }
}
