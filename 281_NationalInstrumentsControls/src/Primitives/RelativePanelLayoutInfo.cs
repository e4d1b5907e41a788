/*
 * Holds the layout rectangle of a child in a relative panel, together with an optional state
 * object, and neither value can change after construction. Empty wraps Rect.Empty with a null
 * state. ToString writes the type name and Bounds, then the state text when a state is present.
 */
using System;
using System.Windows;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <include file='doc\RelativePanelLayoutInfo.uex' path='docs/doc[@for="RelativePanelLayoutInfo"]/*' />
    public sealed class RelativePanelLayoutInfo
    {
        /// <include file='doc\RelativePanelLayoutInfo.uex' path='docs/doc[@for="RelativePanelLayoutInfo.Empty"]/*' />
        public static readonly RelativePanelLayoutInfo Empty = new RelativePanelLayoutInfo(Rect.Empty);

        /// <include file='doc\RelativePanelLayoutInfo.uex' path='docs/doc[@for="RelativePanelLayoutInfo.Bounds"]/*' />
        public Rect Bounds { get; }

        /// <include file='doc\RelativePanelLayoutInfo.uex' path='docs/doc[@for="RelativePanelLayoutInfo.State"]/*' />
        public object State { get; }

        /// <include file='doc\RelativePanelLayoutInfo.uex' path='docs/doc[@for="RelativePanelLayoutInfo.ToString"]/*' />
        public override string ToString()
        {
            // Stays null when there is no State, so the text ends after Bounds.
            string state = null;
            if (State != null)
            {
                state = ", State=";
                string stateText = State.ToString();
                string stateTypeName = State.GetType().GetDisplayName();
                // The bracketed type name is added only when the state's own text doesn't already
                // contain it, so the name never appears twice.
                if (!stateText.Contains(stateTypeName))
                {
                    state += "[" + stateTypeName + "] ";
                }
                state += stateText;
            }
            return "{0}: Bounds={1}{2}".FormatWithCurrentCulture(
                GetType().GetDisplayName(),
                Bounds,
                state);
        }

        /// <include file='doc\RelativePanelLayoutInfo.uex' path='docs/doc[@for="RelativePanelLayoutInfo.RelativePanelLayoutInfo"]/*' />
        public RelativePanelLayoutInfo(Rect bounds, object state)
        {
            Bounds = bounds;
            State = state;
        }

        /// <include file='doc\RelativePanelLayoutInfo.uex' path='docs/doc[@for="RelativePanelLayoutInfo.RelativePanelLayoutInfo.;2"]/*' />
        public RelativePanelLayoutInfo(Rect bounds)
            : this(bounds, null)
        {
        }
    }
}
