using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part): how a split editor shows its two editors, as 341's system diagram documents
    // switch between their diagram and their table (full views) and read which one is shown.

    /// <summary>How a <see cref="SplitEditControl"/> shows its two editors.</summary>
    public enum SplitEditControlViewState
    {
        /// <summary>Both editors, one above the other.</summary>
        Split,

        /// <summary>Only the editor above.</summary>
        FirstFull,

        /// <summary>Only the editor below.</summary>
        SecondFull,
    }

    public partial class SplitEditControlInfo
    {
        /// <summary>Gets or sets whether the split editor opens showing only its first editor.</summary>
        public bool StartInFull { get; set; }

        /// <summary>Gets or sets whether the split editor marks which of its editors is active (true at first; this split
        /// editor draws no mark, so the value is only held for the editors that set it, 341's system designer).</summary>
        public bool ShowActiveCue { get; set; } = true;
    }

    public partial class SplitEditControl
    {
        /// <summary>Gets how the editors are shown now.</summary>
        public SplitEditControlViewState SplitViewState { get; private set; }

        /// <summary>Gets the edit control the user works in now.</summary>
        public DocumentEditControl ActiveEditControl => ((SplitEditControlInfo)EditorInfo).SecondIsActive ? SecondEditControl : FirstEditControl;

        /// <summary>Shows only the editor above, which the user then works in.</summary>
        public void SetFirstFullView() => SetViewState(SplitEditControlViewState.FirstFull);

        /// <summary>Shows only the editor below, which the user then works in.</summary>
        public void SetSecondFullView() => SetViewState(SplitEditControlViewState.SecondFull);

        /// <summary>Shows both editors again; the one the user works in stays so.</summary>
        public void SetLastSplitView() => SetViewState(SplitEditControlViewState.Split);

        private void SetViewState(SplitEditControlViewState state)
        {
            SplitViewState = state;
            if (Content is Grid grid && grid.RowDefinitions.Count == 2)
            {
                grid.RowDefinitions[0].Height = state == SplitEditControlViewState.SecondFull ? new GridLength(0) : new GridLength(1, GridUnitType.Star);
                grid.RowDefinitions[1].Height = state == SplitEditControlViewState.FirstFull ? new GridLength(0) : new GridLength(1, GridUnitType.Star);
            }
            SetShown(FirstEditControl, state != SplitEditControlViewState.SecondFull);
            SetShown(SecondEditControl, state != SplitEditControlViewState.FirstFull);
            if (state == SplitEditControlViewState.Split)
            {
                return;
            }
            var info = (SplitEditControlInfo)EditorInfo;
            var secondIsActive = state == SplitEditControlViewState.SecondFull;
            if (info.SecondIsActive != secondIsActive)
            {
                info.SecondIsActive = secondIsActive;
                ActiveEditControl?.Activate();
            }
        }

        private static void SetShown(DocumentEditControl editControl, bool shown)
        {
            if (editControl != null)
            {
                editControl.Visibility = shown ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
