using System.Globalization;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Presents the labels of a set of labeled scale divisions: one visual per visible division value, made by the
    /// label presenter of the divisions and placed at the division's relative position.
    /// </summary>
    /// <typeparam name="TData">The data type of the scale.</typeparam>
    internal class ScaleLabeledDivisionsPresenter<TData> : ScaleDivisionsPresenter<TData>
    {
        /// <summary>The presenter used when the divisions have no label presenter of their own.</summary>
        private static readonly ValuePresenter _defaultLabelPresenter = CreateDefaultLabelPresenter();

        public ScaleLabeledDivisionsPresenter(ScaleLabeledDivisions scaleDivisions, DependencyProperty sourceProperty)
            : this(scaleDivisions, sourceProperty, RelativeScalePanelStack.MajorDivisions)
        {
        }

        protected ScaleLabeledDivisionsPresenter(ScaleLabeledDivisions scaleDivisions, DependencyProperty sourceProperty, RelativeScalePanelStack stack)
            : base(scaleDivisions, sourceProperty, stack, RelativeScalePanelGroup.Label)
        {
        }

        /// <summary>Gets the labeled divisions this presenter presents.</summary>
        protected ScaleLabeledDivisions LabeledDivisions => (ScaleLabeledDivisions)ScaleDivisions;

        /// <summary>Gets the arguments the labels are presented with: the scale as context, the current culture, and the label brush
        /// (else the foreground of the host's owner).</summary>
        protected ValuePresenterArgs PresenterArgs => new ValuePresenterArgs(
            HostScale,
            CultureInfo.CurrentCulture,
            LabeledDivisions.LabelBrush ?? (Host?.Owner as System.Windows.Controls.Control)?.Foreground);

        protected override Visibility CalculateDesiredVisibility(IScale scale)
        {
            return LabeledDivisions.LabelVisibility;
        }

        protected override bool UpdateVisual(int index, TData division, ref UIElement visual)
        {
            var divisions = LabeledDivisions;
            var presenter = divisions.LabelPresenter ?? _defaultLabelPresenter;
            var newVisual = Visualize(presenter, division, PresenterArgs, visual);
            if (newVisual != null)
            {
                RelativePanel.SetRelativeOrientation(newVisual, divisions.LabelOrientation);
                RelativePanel.SetRelativeHorizontalAlignment(newVisual, divisions.LabelAlignment);
                visual = newVisual;
            }

            return base.UpdateVisual(index, division, ref visual);
        }

        /// <summary>Returns the visual of one division label.</summary>
        /// <param name="presenter">The label presenter.</param>
        /// <param name="value">The division value.</param>
        /// <param name="args">The presentation arguments.</param>
        /// <param name="existingVisual">The visual the label had, for reuse.</param>
        /// <returns>The visual of the label.</returns>
        protected virtual UIElement Visualize(ValuePresenter presenter, TData value, ValuePresenterArgs args, UIElement existingVisual)
        {
            return presenter.Visualize(value, args, existingVisual);
        }

        private static ValuePresenter CreateDefaultLabelPresenter()
        {
            var presenter = new GeneralValueFormatter();
            presenter.Freeze();
            return presenter;
        }
    }
}
