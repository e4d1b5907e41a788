/*
 * Keeps a scale host's Margin bound to the scale's InnerMargin, with the margin placed toward one
 * side chosen from where the host sits in a layered graph. InitializeCore binds two private
 * properties to the host's LayeredGraph target orientation and target position. A change to either
 * one runs UpdateMarginBinding, which rebuilds the Margin binding with a converter whose base
 * thickness has 1 on a single side. The presenter is always collapsed, because its only effect is
 * that binding, and UninitializeCore clears the three bindings it set.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class InnerMarginPresenter : ScaleComponentPresenter
    {
        /// <summary>
        /// Binding path, relative to the host, to the scale's InnerMargin value that feeds the
        /// thickness converter.
        /// </summary>
        private const string InnerMarginPropertyPath = "Scale.InnerMargin";
        #region Attached properties

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static InnerMarginPresenter()
        {
        }
         #region HostPosition
        
        /// <summary>
        /// Mirrors the host's target position so that a change to it runs
        /// OnHostAttachedPropertyChanged and the margin side is recomputed.
        /// </summary>
        private static readonly DependencyProperty HostPositionProperty = DependencyProperty.Register(
            "HostPosition", typeof(RelativePosition), typeof(InnerMarginPresenter),new PropertyMetadata(RelativePosition.Near, OnHostAttachedPropertyChanged));

        private RelativePosition HostPosition
        {
            get { return (RelativePosition)GetValue(HostPositionProperty); }
            set { SetValue(HostPositionProperty, value); }
        }
        #endregion
        #region HostOrientation
        
        /// <summary>
        /// Mirrors the host's target orientation for the same reason as HostPosition.
        /// </summary>
        private static readonly DependencyProperty HostOrientationProperty = DependencyProperty.Register(
            "HostOrientation", typeof(Orientation), typeof(InnerMarginPresenter), new PropertyMetadata(Orientation.Horizontal, OnHostAttachedPropertyChanged));

        private Orientation HostOrientation
        {
            get { return (Orientation)GetValue(HostOrientationProperty); }
            set { SetValue(HostOrientationProperty, value); }
        }
        #endregion
        #endregion


        protected override bool IsCompatibleCore(ScaleHost host, IScale scale)
        {
            // A scale is compatible only when its type supplies a type argument to Axis<>; for any
            // other scale the count is zero.
            return GenericMemberUtility.GetAssignedTypeArguments(typeof(Axis<>), scale.GetType()).Count > 0;
        }

        protected override Visibility CalculateDesiredVisibility(IScale scale)
        {
            // The presenter draws nothing itself; its only work is the Margin binding on the host.
            return Visibility.Collapsed;
        }

        protected override void InitializeCore(ScaleHost host, IScale scale)
        {
            // These bindings are set before UpdateMarginBinding so that later orientation or
            // position changes on the host reach the change callback.
            this.SetBinding(HostOrientationProperty, Create.Binding(host, LayeredGraph.TargetOrientationProperty));
            this.SetBinding(HostPositionProperty, Create.Binding(host, LayeredGraph.TargetPositionProperty));
            UpdateMarginBinding(host);
        }

        protected override void UninitializeCore(ScaleHost host, IScale scale)
        {
            host.ClearBinding(FrameworkElement.MarginProperty);
            this.ClearBinding(HostPositionProperty);
            this.ClearBinding(HostOrientationProperty);
        }

        private static void OnHostAttachedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Reads the current values from the host rather than from e, so it makes no difference
            // which of the two properties changed.
            UpdateMarginBinding(d.AssertType<InnerMarginPresenter>().Host);
        }

        private static void UpdateMarginBinding(ScaleHost host)
        {
            // Host is null when the presenter has no host, and then there is nothing to bind.
            if (host == null)
            {
                return;
            }

            var targetPosition = LayeredGraph.GetTargetPosition(host);
            // Combines whether the host's orientation is horizontal with whether its position is
            // Near to pick one CartesianEdge.
            var edge = LayeredGraph.GetTargetOrientation(host).IsHorizontal()
                .ToEdge(targetPosition == RelativePosition.Near);
            Thickness thickness;
            // Each edge gets a base thickness with 1 on exactly one side: for example,
            // HorizontalNear gives Bottom = 1 and VerticalFar gives Right = 1. Any other edge
            // value falls back to Top = 1.
            switch (edge)
            {
                case CartesianEdge.HorizontalFar:
                    thickness = new Thickness { Top = 1 };
                    break;
                case CartesianEdge.HorizontalNear:
                    thickness = new Thickness { Bottom = 1 };
                    break;
                case CartesianEdge.VerticalFar:
                    thickness = new Thickness { Right = 1 };
                    break;
                case CartesianEdge.VerticalNear:
                    thickness = new Thickness { Left = 1 };
                    break;
                default:
                    thickness = new Thickness { Top = 1 };
                    break;
            }
            var converter = new DoubleToThicknessConverter { BaseThickness = thickness };
            var binding = Create.Binding(host, InnerMarginPropertyPath, converter);
            // SetBinding replaces any earlier Margin binding on the host, so repeated updates
            // leave a single binding.
            host.SetBinding(FrameworkElement.MarginProperty, binding);
        }
    }
}
