/*
 * Builds the host's panel tree for a Scale: a container RelativeCartesianScalePanel that holds an
 * inner panel in the Divisions group. Both panels are bound to the orientation and position
 * properties given to the constructor. Initialize replaces any other host child and does nothing
 * when the child is already a RelativeCartesianScalePanel. Uninitialize leaves the panels in
 * place. The presenter shows nothing of its own, so its desired visibility is always Collapsed,
 * and CreateScalePanel also binds IsInverted from orientation through a shared converter.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class ScaleCartesianPanelPresenter : ScaleComponentPresenter
    {
        /// <summary>
        /// Created on first access and then shared by every instance.
        /// </summary>
        private static MatchedValueConverter _orientationToInversionConverter;

        private readonly DependencyProperty _orientationProperty;
        private readonly DependencyProperty _positionProperty;

        public bool ClipToBounds { get; set; }

        public ScaleCartesianPanelPresenter(
            DependencyProperty orientationProperty,
            DependencyProperty positionProperty)
        {
            _orientationProperty = orientationProperty;
            _positionProperty = positionProperty;
        }

        /// <inheritdoc/>
        protected override bool IsCompatibleCore(ScaleHost host, IScale scale)
        {
            bool isCompatible = scale is Scale;

            if (!isCompatible)
            {
                Log.Warning(
                    LogCategory,
                    "Cartesian presenter is incompatible with non-{0}: {1}",
                    typeof(Scale),
                    scale);
            }

            return isCompatible;
        }

        protected override Visibility CalculateDesiredVisibility(IScale scale)
        {
            return Visibility.Collapsed;
        }

        /// <inheritdoc/>
        protected override void InitializeCore(ScaleHost host, IScale scale)
        {
            // An existing RelativeCartesianScalePanel child is kept, so a repeated Initialize does
            // not rebuild the tree or lose what other components added to it.
            if (!(host.Child is RelativeCartesianScalePanel))
            {
                if (host.Child != null)
                {
                    Log.Verbose(
                        LogCategory,
                        "Replacing existing host child '{0}' with new {1}.",
                        host.Child,
                        typeof(RelativeCartesianScalePanel));
                }

                RelativeCartesianScalePanel panel = CreateScalePanel(
                    host,
                    _orientationProperty,
                    _positionProperty,
                    ClipToBounds);

                // Tags the inner panel as the Divisions group; divisions presenters look it up as
                // the first nested RelativeScalePanel of the host child.
                RelativeScalePanel.SetGroup(panel, RelativeScalePanelGroup.Divisions);

                RelativeCartesianScalePanel containerPanel = CreateScalePanel(
                    host,
                    _orientationProperty,
                    _positionProperty,
                    ClipToBounds);

                containerPanel.Children.Add(panel);

                // The inner and outer panels receive different layout-information targets, and the
                // container's target is set only after it has become the host child.
                panel.AttachedLayoutInformationTarget = 0;

                host.Child = containerPanel;

                containerPanel.AttachedLayoutInformationTarget = 1;
            }
        }

        /// <inheritdoc/>
        protected override void UninitializeCore(ScaleHost host, IScale scale)
        {
            /* unused */
        }

        private static MatchedValueConverter OrientationToInversionConverter
        {
            get
            {
                if (_orientationToInversionConverter == null)
                {
                    // Vertical is the only match and gives true; the default result is false, so
                    // only vertical panels are bound as inverted.
                    _orientationToInversionConverter = new MatchedValueConverter
                    {
                        DefaultValue = Orientation.Horizontal,
                        DefaultResult = false,
                        Matches = { new MatchPair { Value = Orientation.Vertical, Result = true } }
                    };
                }

                return _orientationToInversionConverter;
            }
        }

        internal static RelativeCartesianScalePanel CreateScalePanel(
            ScaleHost host,
            DependencyProperty orientationProperty,
            DependencyProperty positionProperty,
            bool clipToBounds = false)
        {
            RelativeCartesianScalePanel panel = new RelativeCartesianScalePanel { ClipToBounds = clipToBounds };
            panel.SetBinding(RelativeCartesianScalePanel.OrientationProperty, Create.Binding(host, orientationProperty));
            panel.SetBinding(RelativeCartesianScalePanel.PositionProperty, Create.Binding(host, positionProperty));
            panel.SetBinding(RelativeCartesianScalePanel.IsInvertedProperty, Create.Binding(host, orientationProperty, OrientationToInversionConverter));
            // A named host gives the panel that name plus "Panel"; for example, host "XAxis"
            // yields "XAxisPanel". Both panels built in InitializeCore get the same name, and an
            // unnamed host leaves them unnamed.
            if (!string.IsNullOrEmpty(host.Name))
            {
                panel.Name = host.Name + "Panel";
            }

            return panel;
        }
    }
}
