using System;
using System.Windows.Media.Animation;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Animation that cross-fades between two render data collections.
    /// </summary>
    public class NineGridDataAnimation : AnimationTimeline
    {
        /// <summary>
        /// Gets the current value of the animation, fading out the origin items and fading in the target items.
        /// </summary>
        /// <param name="defaultOriginValue">The origin value provided to the timeline if the animation does not have its own starting value.</param>
        /// <param name="defaultDestinationValue">The destination value provided to the timeline if the animation does not have its own destination value.</param>
        /// <param name="animationClock">An <see cref="T:System.Windows.Media.Animation.AnimationClock" /> that generates time values.</param>
        /// <returns>
        /// A <see cref="T:NationalInstruments.Core.RenderDataCollection" /> that represents the value of the property being animated.
        /// </returns>
        public override object GetCurrentValue(object defaultOriginValue, object defaultDestinationValue, AnimationClock animationClock)
        {
            try
            {
                // The combined collection is rebuilt when none exists yet, when the clock has no
                // iteration, or on the first iteration; later iterations reuse it, so a change to
                // To after the first iteration is not picked up until the next first iteration.
                if (_dataToAnimate == null ||
                    animationClock.CurrentIteration == null ||
                    animationClock.CurrentIteration == 1)
                {
                    _dataToAnimate = new RenderDataCollection();
                    // First iteration
                    var origin = defaultOriginValue as RenderDataCollection;
                    if (origin != null)
                    {
                        // Clones are added so the opacity writes below never touch the items of
                        // the origin or target collections.
                        foreach (var render in origin.CloneItems())
                        {
                            _dataToAnimate.DataSource.Add(render);
                        }
                    }

                    // Everything before this index came from the origin and fades out; everything
                    // from it onward came from To and fades in.
                    _fromDataCount = _dataToAnimate.DataSource.Count;
                    if (To != null)
                    {
                        foreach (var render in To.CloneItems())
                        {
                            _dataToAnimate.DataSource.Add(render);
                        }
                    }
                }

                // At zero progress, or with no progress, the unmodified origin value is returned
                // rather than the combined collection.
                if (animationClock.CurrentProgress == null ||
                    animationClock.CurrentProgress.Value == 0.0)
                {
                    return defaultOriginValue;
                }

                // At full progress To itself is returned, so the final value holds only the target
                // items at their own opacity.
                if (animationClock.CurrentProgress.Value == 1.0)
                {
                    return To;
                }

                var index = 0;
                foreach (var render in _dataToAnimate.DataSource)
                {
                    if (index < _fromDataCount)
                    {
                        // Outgoing items stay fully opaque until progress passes 0.25, then fall
                        // linearly; at progress 0.5 opacity is 0.75, and just before 1.0 it is
                        // near 0.25.
                        render.Opacity = Math.Min(1, 1.25 - animationClock.CurrentProgress.Value);
                    }
                    else
                    {
                        // Incoming items start at 0.25 and reach full opacity at progress 0.75; at
                        // progress 0.5 opacity is 0.75, so both sets overlap during the middle of
                        // the fade.
                        render.Opacity = Math.Min(1, 0.25 + animationClock.CurrentProgress.Value);
                    }

                    index++;
                }

                return _dataToAnimate;
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // Any caught failure falls back to the base timeline value instead of surfacing
                // from the animation clock.
                return base.GetCurrentValue(defaultOriginValue, defaultDestinationValue, animationClock);
            }
        }

        /// <summary>
        /// Gets or sets the target value of the animation.
        /// </summary>
        /// <value>
        /// The target value of the animation. The default value is null.
        /// </value>
        public RenderDataCollection To
        {
            get
            {
                return _to;
            }
            set
            {
                _to = value;
            }
        }

        /// <summary>
        /// Gets the type of object this <see cref="T:System.Windows.Media.Animation.Timeline" /> can animate.
        /// </summary>
        /// <value>
        /// The type of object this <see cref="T:System.Windows.Media.Animation.Timeline" /> can animate. For <see cref="T:NationalInstruments.Core.NineGridDataAnimation" />, this property always returns type <see cref="T:NationalInstruments.Core.RenderDataCollection" />.
        /// </value>
        public override Type TargetPropertyType
        {
            get
            {
                return typeof(RenderDataCollection);
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="T:NationalInstruments.Core.NineGridDataAnimation" /> with the same target value.
        /// </summary>
        /// <returns>The new instance.</returns>
        protected override System.Windows.Freezable CreateInstanceCore()
        {
            // The clone shares the same target collection reference; the combined collection and
            // origin count are not copied and are rebuilt on first use.
            return new NineGridDataAnimation
            {
                To = _to
            };
        }

        private RenderDataCollection _dataToAnimate;

        private int _fromDataCount;

        private RenderDataCollection _to;
    }
}
