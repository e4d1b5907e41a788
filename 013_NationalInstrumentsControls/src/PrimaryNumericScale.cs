/*
 * Builds a numeric scale that can show a second, dependent scale next to it. Both default
 * presenter factories wrap the base presenter in a private host component and pair it with a panel
 * presenter inside a composite presenter, with the panel presenter added first. When the host
 * component initializes, it creates two sub-hosts in the scale's panel and binds layout properties
 * from the outer host onto them. The first sub-host gets the wrapped presenter and this scale, and
 * the second binds its scale to DependentScale. Uninitializing removes both sub-hosts and clears
 * their scales.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

// ReSharper disable CheckNamespace
namespace NationalInstruments.Controls
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// The numeric scale that acts as the primary scale in a set of <see cref="NumericScale"/> components.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Design",
        "CA1010:Collections should implement generic interface",
        Justification = "Moving to roslyn")]
    [SuppressMessage(
        "Microsoft.Design",
        "CA1710:Rename NationalInstruments.Controls.PrimaryNumericScale to end in 'Collection'.",
        Justification = "Moving to roslyn")]
    public class PrimaryNumericScale : NumericScale
    {
        /// <summary>Identifies the <see cref="DependentScale"/> dependency property.</summary>
        public static readonly DependencyProperty DependentScaleProperty =
            DependencyProperty.Register(
                "DependentScale",
                typeof(DependentNumericScale),
                typeof(PrimaryNumericScale),
                new PropertyMetadata(null, DependentScaleChangedShim));

        /// <inheritdoc/>
        protected override IScalePresenter CreateDefaultLinearPresenter<TOwner, TValue, TOffset>(
            ScaleHost host, TOwner owner)
        {
            // Linear layout gives the panel presenter both the target orientation and target
            // position properties, while the radial factory below gives it only the position.
            ScaleCartesianPanelPresenter panelPresenter =
                new ScaleCartesianPanelPresenter(
                    NumericPointerScale.TargetOrientationProperty,
                    NumericPointerScale.TargetPositionProperty);
            // The base presenter is not returned directly: CreatePresenter wraps it so that it is
            // shown inside the primary sub-host rather than in the outer host.
            return CreatePresenter(
                base.CreateDefaultLinearPresenter<TOwner, TValue, TOffset>(host, owner),
                panelPresenter);
        }

        /// <inheritdoc/>
        protected override IScalePresenter CreateDefaultRadialPresenter<TOwner, TValue, TOffset>(
            ScaleHost host, TOwner owner)
        {
            // A radial panel takes only the target position property, because no orientation
            // property is passed for radial layout.
            var panelPresenter =
                new ScaleRadialPanelPresenter(NumericPointerScale.TargetPositionProperty);
            return
                CreatePresenter(base.CreateDefaultRadialPresenter<TOwner, TValue, TOffset>(host, owner), panelPresenter);
        }

        /// <summary>
        /// The panel presenter is added before the host component because InitializeCore expects
        /// the host's child RelativeScalePanel to have been set up by an earlier component.
        /// </summary>
        private static IScalePresenter CreatePresenter(
            IScalePresenter basePresenter, IScalePresenter panelPresenter)
        {
            PrimaryNumericScaleHost primaryPresenter = new PrimaryNumericScaleHost(basePresenter);
            CompositeScalePresenter presenter = new CompositeScalePresenter();
            presenter.Add(panelPresenter);
            presenter.Add(primaryPresenter);
            return presenter;
        }

        /// <summary>
        /// Points the default style key at this type, so WPF looks up a style keyed for
        /// PrimaryNumericScale rather than the one for the base scale.
        /// </summary>
        static PrimaryNumericScale()
        {
            FrameworkContentElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(PrimaryNumericScale),
                new FrameworkPropertyMetadata(typeof(PrimaryNumericScale)));
        }

        /// <summary>
        /// The <see cref="DependentNumericScale"/> that is linked to this <see cref="PrimaryNumericScale"/>.
        /// </summary>
        /// <remarks>
        /// When a <see cref="DependentScale"/> is specified, the ranges of the two scales will be linked. When you
        /// change the <see cref="DataRange{TData}.Range"/> of the primary scale, the range on the dependent scale will
        /// automatically be updated. When the <see cref="DataRange{TData}.Range"/> is changed on the dependent scale,
        /// the range on the primary scale will be updated. The direction that the ranges flow depends on the
        /// <see cref="DependentNumericScale.RangeLink"/> on this <see cref="PrimaryNumericScale"/>.
        /// </remarks>
        public DependentNumericScale DependentScale
        {
            get { return (DependentNumericScale)GetValue(DependentScaleProperty); }
            set { SetValue(DependentScaleProperty, value); }
        }

        /// <summary>
        /// Forwards the old and new values to the virtual instance handler. The casts hold because
        /// the property is registered with type DependentNumericScale.
        /// </summary>
        private static void DependentScaleChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PrimaryNumericScale)d).OnDependentScaleChanged((DependentNumericScale)e.OldValue, (DependentNumericScale)e.NewValue);
        }

        /// <summary>
        /// Called when the <see cref="DependentScale"/> property changes.
        /// </summary>
        /// <param name="oldValue">The <see cref="NumericScale"/> that was previously the <see cref="DependentScale"/>.</param>
        /// <param name="newValue">The <see cref="NumericScale"/> that is the new <see cref="DependentScale"/>.</param>
        protected virtual void OnDependentScaleChanged(DependentNumericScale oldValue, DependentNumericScale newValue)
        {
        }

#pragma warning disable SA1600 // Elements must be documented -- suppressed for readability of the private class
        /// <summary>
        /// A scale component that splits the outer host into a primary sub-host and a dependent
        /// sub-host inside the shared panel.
        /// </summary>
        private sealed class PrimaryNumericScaleHost : ScaleComponentPresenter
        {
            /// <summary>
            /// Order matters here: the first PrimaryPropertyCount entries are bound only on the
            /// primary sub-host, and every later entry is bound on both sub-hosts.
            /// </summary>
            private static readonly DependencyProperty[] _presenterDependencyProperties =
            {
                NumericPointerScale.IsRangeEditableProperty,
                NumericPointerScale.ScaleLocationProperty,
                NumericPointerScale.RangeProperty,
                NumericPointerScale.TargetOrientationProperty,
                NumericPointerScale.TargetPositionProperty,
                RelativeCartesianHostPanel.EdgeProperty,
                RelativeCartesianScalePanel.IncludeOverhangInSizeProperty,
                RelativeRadialHostPanel.EdgeProperty,
                RelativeRadialScalePanel.ArcSweepProperty
            };

            private readonly IScalePresenter _basePresenter;
            /// <summary>
            /// With a value of 1, only IsRangeEditableProperty is withheld from the dependent
            /// sub-host, so range editing on the outer host reaches the primary scale alone.
            /// </summary>
            private const int PrimaryPropertyCount = 1;

            public PrimaryNumericScaleHost(IScalePresenter basePresenter)
            {
                _basePresenter = basePresenter;
            }

            protected override bool IsCompatibleCore(ScaleHost host, IScale scale)
            {
                return scale is PrimaryNumericScale;
            }

            protected override Visibility CalculateDesiredVisibility(IScale scale)
            {
                // The component itself always reports visible, because each sub-host's visibility
                // is bound separately to its own presenter.
                return Visibility.Visible;
            }

            protected override void InitializeCore(ScaleHost host, IScale scale)
            {
                // It's okay for generic name, as this component is for scales.
                // ReSharper disable NotResolvedInText
                RelativeScalePanel panel =
                    ((Decorator)host).Child.AssertType<RelativeScalePanel>(
                        "Host panel should have been initialized by earlier component.");
                PrimaryNumericScale actualScale = scale.AssertType<PrimaryNumericScale>();
                // ReSharper restore NotResolvedInText
                Tuple<ScaleHost, ScaleHost> childScales;
                // When visuals are already recorded on the panel, nothing is created, so a
                // repeated initialization does not add duplicate sub-hosts.
                if (!TryGetComponentVisuals(panel, out childScales, false))
                {
                    Control owner = host.Owner;
                    // Both sub-hosts share the outer host's owner control.
                    ScaleHost primarySubHost = new ScaleHost(owner);
                    ScaleHost dependentSubHost = new ScaleHost(owner);

                    childScales = Tuple.Create(primarySubHost, dependentSubHost);

                    for (int i = 0; i < _presenterDependencyProperties.Length; ++i)
                    {
                        DependencyProperty property = _presenterDependencyProperties[i];
                        // For example, i = 0 (IsRangeEditable) binds the primary sub-host only,
                        // while i = 1 through 8 bind both sub-hosts.
                        bool isPrimaryProperty = i < PrimaryPropertyCount;
                        // A single binding whose source is the outer host is reused for both
                        // sub-hosts.
                        Binding binding = Create.Binding(host, property);
                        primarySubHost.SetBinding(property, binding);
                        if (!isPrimaryProperty)
                        {
                            dependentSubHost.SetBinding(property, binding);
                        }
                    }

                    // Each sub-host's visibility follows the DesiredVisibility of its own
                    // presenter through a path binding on itself.
                    primarySubHost.SetBinding(
                        FrameworkElement.VisibilityProperty,
                        Create.Binding(primarySubHost, "Presenter.DesiredVisibility"));
                    dependentSubHost.SetBinding(
                        FrameworkElement.VisibilityProperty,
                        Create.Binding(dependentSubHost, "Presenter.DesiredVisibility"));
                    // Placing the dependent sub-host in the Secondary group lets the panel lay it
                    // out apart from the primary one.
                    RelativeScalePanel.SetGroup(dependentSubHost, RelativeScalePanelGroup.Secondary);

                    // The primary sub-host gets a fixed presenter and scale. The dependent
                    // sub-host's scale is bound instead, so it follows later changes to
                    // DependentScale.
                    primarySubHost.Presenter = _basePresenter;
                    primarySubHost.Scale = actualScale;
                    dependentSubHost.SetBinding(
                        ScaleHost.ScaleProperty,
                        Create.Binding(actualScale, PrimaryNumericScale.DependentScaleProperty));

                    panel.Children.Add(primarySubHost);
                    panel.Children.Add(dependentSubHost);
                    // The tuple is stored on the panel so that UninitializeCore and later
                    // InitializeCore calls can find the sub-hosts.
                    SetComponentVisuals(panel, childScales);
                }
            }

            protected override void UninitializeCore(ScaleHost host, IScale scale)
            {
                Tuple<ScaleHost, ScaleHost> childScales;
                RelativePanel panel = ((Decorator)host).Child as RelativePanel;
                // The sub-hosts are removed only when visuals were recorded, with the dependent
                // one first, the reverse of the order they were added in.
                if (TryGetComponentVisuals(panel, out childScales, true))
                {
                    RemoveHost(panel, childScales.Item2);
                    RemoveHost(panel, childScales.Item1);
                }
            }

            private static void RemoveHost(Panel panel, ScaleHost host)
            {
                panel.Children.Remove(host);
                host.Scale = null;
            }
        }
#pragma warning restore SA1600 // Elements must be documented
    }
}
