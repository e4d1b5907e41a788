namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Tagging;
    using QuaneniaSoftware.Text.Utility;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
    using System;
    using System.Collections.Generic;

    /// <summary>Provides quick info for collapsed regions in a syntax editor when hovering over the text that indicates the region is collapsed.</summary>
    public class CollapsedRegionQuickInfoProvider : QuickInfoProviderBase {

        /// <summary>
        /// Context handed to the quick info session. Equality by tag range lets the base class see
        /// that a hover over the same collapsed region already has its tip open, so the tip is not
        /// reopened on every hover.
        /// </summary>
        private class CollapsedRegionContext {
            public TagSnapshotRange<IIntraTextSpacerTag> TagRange;

            /// <summary>Determines whether the specified Object is equal to the current object.</summary>
            /// <param name="obj">The Object to compare with the current object.</param>
            /// <returns>true if the specified Object is equal to the current object; otherwise, false.</returns>
            public override bool Equals(object obj) {
                var asContext = obj as CollapsedRegionContext;
                return ((asContext != null) && ((object)asContext.TagRange).Equals(this.TagRange));
            }

            /// <summary>Serves as a hash function for a particular type. </summary>
            /// <returns>A hash code for the current object.</returns>
            public override int GetHashCode() {
                // Hash follows the same tag range that Equals compares, so contexts that are equal
                // also hash equally.
                return ((object)this.TagRange).GetHashCode();
            }
        }

        /// <summary>
        /// Length cap passed to the plain-text content provider, so a very large collapsed region
        /// does not produce an oversized tip.
        /// </summary>
        private int maxLength = 300;

        /// <summary>Initializes a new instance of the <see cref="CollapsedRegionQuickInfoProvider"/> class.</summary>
        public CollapsedRegionQuickInfoProvider() : base("CollapsedRegion", new[] { new Ordering("SquiggleTag", OrderPlacement.Before) }) {
        }

        /// <summary>Gets an <see cref="IEnumerable{T}"/> containing the types of contexts this provider is capable of processing.</summary>
        /// <returns>An <see cref="IEnumerable{T}"/> containing the types of contexts this provider is capable of processing.</returns>
        protected override IEnumerable<Type> ContextTypes {
            get {
                // The base class closes only sessions whose context is one of these types, so tips
                // opened by other providers are left alone.
                return new[] { typeof(CollapsedRegionQuickInfoProvider.CollapsedRegionContext) };
            }
        }

        /// <summary>Gets the quick info content from the specified <see cref="TextSnapshotRange"/> instance.</summary>
        /// <param name="snapshotRange">The <see cref="TextSnapshotRange"/> instance to retrieve the information from.</param>
        /// <returns>The quick info content from the specified <see cref="TextSnapshotRange"/> instance.</returns>
        protected virtual object GetContent(TextSnapshotRange snapshotRange) {
            return PlainTextContentProvider.FromSnapshotRange(snapshotRange, this.maxLength).GetContent();
        }

        /// <summary>Returns the context for the specified hit test result.</summary>
        /// <param name="hitTestResult">A <see cref="IHitTestResult"/> instance.</param>
        /// <returns>The context for the specified hit test result or <c>null</c> if there is no context.</returns>
        public override object GetContext(IHitTestResult hitTestResult) {
            if (hitTestResult == null) throw new ArgumentNullException("hitTestResult");

            // Only a hover directly over the spacer that stands in for a collapsed region gives a
            // context. A zero-length range has no hidden text to show, and spacer tags that are
            // not collapsed regions are ignored.
            if (hitTestResult.Type == HitTestResultType.ViewTextAreaOverIntraTextSpacer) {
                if (hitTestResult.IntraTextSpacerTag != null) {
                    if (!hitTestResult.IntraTextSpacerTag.SnapshotRange.IsZeroLength) {
                        if (hitTestResult.IntraTextSpacerTag.Tag is ICollapsedRegionTag) return new CollapsedRegionContext() { TagRange = hitTestResult.IntraTextSpacerTag };
                    }
                }
            }

            return null;
        }

        /// <summary>Returns the context for the specified offset.</summary>
        /// <param name="view">The <see cref="IEditorView"/> instance to check in.</param>
        /// <param name="offset">The offset to retrieve the context for.</param>
        /// <returns>The context for the specified cursor offset or <c>null</c> if there is no context.</returns>
        public override object GetContext(IEditorView view, int offset) {
            // Offset lookup never yields a context; this provider reacts only to hit tests over
            // the spacer.
            return null;
        }

        /// <summary>Requests opening the provider-specific <see cref="IIntelliPromptSession"/> at the specified location.</summary>
        /// <param name="view">The <see cref="IEditorView"/> to open in.</param>
        /// <param name="context">The context that indicates where the session is being requested.</param>
        /// <returns><c>true</c> if a <see cref="IIntelliPromptSession"/> was opened; otherwise, <c>false</c>.</returns>
        protected override bool RequestSession(IEditorView view, object context) {
            var session = new QuickInfoSession();
            session.Context = context;

            CollapsedRegionContext contextAsCollapsedRegionContext = context as CollapsedRegionContext;
            if (contextAsCollapsedRegionContext != null) {
                TextSnapshotRange snapshotRange = contextAsCollapsedRegionContext.TagRange.SnapshotRange;

                // The content comes from the hidden range, and the session is anchored to that
                // same range so the tip stays tied to the region.
                session.Content = this.GetContent(snapshotRange);
                session.Open(view, snapshotRange.TextRange);

                return true;
            }

            // A context of any other type opens nothing.
            return false;
        }
    }
}
