using System.Windows;
using MediaAnimation = System.Windows.Media.Animation;
using System.Windows.Media;
using System.Windows.Data;
using System.Linq;
using System;
using NationalInstruments.SourceModel.Modeling;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// ElementWrapper that is specific to all IViewElements that represent a Modgel on a
    /// A modelgraph-based designer.
    /// </summary>
    public class ElementPositionViewModel : ElementViewModel
    {
        /// <summary>
        /// Constructs an ElementWrapper over a single view element.
        /// </summary>
        /// <param name="viewElement"> The view element to bind to. </param>
        /// <exclude />
        [SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors",
            Justification = "TODO")]
        public ElementPositionViewModel(Element viewElement)
            : base(viewElement)
        {
            // Left and Top are virtual, so overrides run here before any derived constructor body.
            // Seeding the last values means later notifications fire only for a real change.
            _lastLeftValue = Left;
            _lastTopValue = Top;
        }

        /// <summary>
        /// Constructs an ElementWrapper over many view elements.
        /// </summary>
        /// <param name="elements"> The view element to bind to. </param>
        /// <exclude />
        [SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors",
            Justification = "TODO")]
        public ElementPositionViewModel(IEnumerable<Element> elements)
            : base(elements)
        {
            // Same seeding as the single-element constructor. Elements that disagree seed 0.
            _lastLeftValue = Left;
            _lastTopValue = Top;
        }

        /// <summary>
        /// Gets the X position of the element
        /// </summary>
        public virtual double Left
        {
            get
            {
                if (IsSingleViewModel) { return ((IViewElement)Element).Left; }
                // When the elements disagree, GetProperty returns null and this yields 0. For
                // Lefts of 10 and 20 the result is 0.
                return ConvertToDefault((double?)GetProperty<IViewElement>(viewElement => viewElement.Left));
            }
        }

        /// <summary>
        /// Gets the Y position of the element.
        /// </summary>
        public virtual double Top
        {
            get
            {
                if (IsSingleViewModel) { return ((IViewElement)Element).Top; }
                return ConvertToDefault((double?)GetProperty<IViewElement>(viewElement => viewElement.Top));
            }
        }

        /// <summary>
        /// Gets the X position of the element that should be bound to on the designer canvas
        /// </summary>
        public virtual double EffectiveLeft
        {
            // The last settled Left. The visual sits here on the canvas while the translate
            // transform carries any offset still in flight.
            get { return _lastLeftValue; }
        }

        /// <summary>
        /// Gets the Y position of the element that is bound to on the designer canvas.
        /// </summary>
        public virtual double EffectiveTop
        {
            get { return _lastTopValue; }
        }

        /// <summary>
        /// Binds this BindingSourceModel to the specified visual.
        /// </summary>
        /// <param name="visual"> The visual to bind. </param>
        /// <exclude />
        [SuppressMessageAttribute("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#",
            Justification = "TODO")]
        public override void BindToView(FrameworkElement visual)
        {
            // Captured before base.BindToView replaces Visual. Afterwards the two would always
            // match.
            bool alreadyHasVisual = (visual == this.Visual);

            // Set up our RenderTransform
            base.BindToView(visual);

            // One translate transform per view model, added once to the shared group so it moves
            // with the group to later views.
            if (_positionTransform == null)
            {
                _positionTransform = new TranslateTransform();
                _positionTransform.X = 0;
                _positionTransform.Y = 0;

                VisualTransforms.Children.Add(_positionTransform);
            }

            // A new view gets canvas bindings to EffectiveLeft and EffectiveTop. It starts with no
            // pending offset, and the last values are resynced to the model.
            if (!alreadyHasVisual)
            {
                // Bind to whatever doesn't have a corresponding Binding

                var circuitLeftBinding = new Binding("EffectiveLeft");
                circuitLeftBinding.Source = this;
                visual.SetBinding(OffsetCanvas.LeftProperty, circuitLeftBinding);

                var circuitTopBinding = new Binding("EffectiveTop");
                circuitTopBinding.Source = this;
                visual.SetBinding(OffsetCanvas.TopProperty, circuitTopBinding);

                _positionTransform.X = 0;
                _positionTransform.Y = 0;
                _lastLeftValue = Left;
                _lastTopValue = Top;
            }

            // Raised on every call so a re-bound view reads the current values.
            NotifyPropertyChanged("EffectiveLeft");
            NotifyPropertyChanged("EffectiveTop");
        }

        /// <summary>
        /// Rebind is called when a different view element is being wrapped up in the current
        /// ElementWrapper.
        /// </summary>
        /// <param name="oldElement">The old ViewElement being removed from binding.</param>
        /// <param name="newElement">The new ViewElement being bound into this wrapper</param>
        protected override void Rebind(Element oldElement, Element newElement)
        {
            base.Rebind(oldElement, newElement);
            // true applies the new element's position directly instead of animating it.
            NotifyLeftChanged(true);
            NotifyTopChanged(true);
        }

        /// <summary>
        /// Overrides the base implementation to handle left and top property changes of the view element.
        /// </summary>
        /// <param name="sender"> The parent element. </param>
        /// <param name="propertyName"> The property name that changed. </param>
        protected override void ViewElementPropertyChanged(object sender, string propertyName)
        {
            base.ViewElementPropertyChanged(sender, propertyName);

            if (propertyName == "Left")
            {
                // During an atomic action the change is deferred and delivered once through
                // UserModificationComplete.
                if (InUserModification)
                {
                    NeedUserModificationComplete();
                }
                else
                {
                    NotifyLeftChanged(false);
                }
            }
            else if (propertyName == "Top")
            {
                if (InUserModification)
                {
                    NeedUserModificationComplete();
                }
                else
                {
                    NotifyTopChanged(false);
                }
            }
        }

        /// <summary>
        /// Occurs when a user modification complete has occurred.
        /// </summary>
        protected override void UserModificationComplete()
        {
            base.UserModificationComplete();
            NotifyLeftChanged(false);
            NotifyTopChanged(false);
        }

        /// <summary>
        /// Occurs when the outer transaction completes
        /// </summary>
        protected override void OutermostTransactionComplete()
        {
            base.OutermostTransactionComplete();

            // While an animation runs, AtomicAnimationComplete does the finalizing instead.
            if (!IsAnimatingPropertyChanges)
            {
                // if we are not animating, but we have a transform running, we must unset it before reapplying
                FinalizePosition();
            }
        }

        /// <summary>
        /// Occurs when the property change animations are complete.
        /// </summary>
        /// <param name="sender"> Sender of the event. </param>
        /// <param name="e"> Event arguments.</param>
        /// <exclude />
        protected override void AtomicAnimationComplete(object sender, EventArgs e)
        {
            base.AtomicAnimationComplete(sender, e);
            // The base clears IsAnimatingPropertyChanges before the position settles.
            FinalizePosition();
        }

        /// <summary>
        /// This method will set the Left and Top back to canvas values, and also clear the translate transform.
        /// </summary>
        private void FinalizePosition()
        {
            if (_positionTransform != null)
            {
                _positionTransform.X = 0;
                _positionTransform.Y = 0;
            }

            // The offset is cleared before the last values move, so the visual stays put. With a
            // last Left of 100, an offset of 30 and a Left of 130, the transform becomes 0 and
            // EffectiveLeft becomes 130.
            NotifyLeftChanged(true);
            NotifyTopChanged(true);
        }

        /// <summary>
        /// This code should be eliminated when the Silverlight bug blocking us is fixed. M854126 is the Silverlight
        /// bug causing the hack.
        /// </summary>
        protected virtual double SilverlightHackNudge()
        {
            return 0;
        }

        /// <summary>
        /// Call to notify that the CircuitElement's Left has changed.
        /// </summary>
        /// <param name="finalizingPosition"> True if we are finalizing our position, false if we are starting a user gesture. </param>
        protected void NotifyLeftChanged(bool finalizingPosition)
        {
            // Requires BindToView to have created the transform. It animates from the current X to
            // the gap between the model Left and the settled canvas Left, and the canvas value is
            // untouched until finalizing. For a last Left of 100 and a new Left of 130, the
            // transform animates to 30.
            if (!finalizingPosition &&
                 AnimatePropertyChanges)
            {
                // NOTE: This should be a translate transform animation now. Model property won't be set until moveComplete.
                MediaAnimation.Timeline animation = DocumentEditor.CreateDoubleAnimation(
                    this,
                    this._positionTransform,
                    "X",
                    _positionTransform.X,
                    Left - _lastLeftValue + SilverlightHackNudge());

                AddToAtomicAnimation(animation);
            }
            else
            {
                // While a transaction runs inside an atomic action or notification, the offset
                // goes into the transform and the last value stays. A later finalize therefore
                // still sees the change.
                if (_positionTransform != null && TransactionManager.IsTransacting && TransactionManager.InAtomicActionOrNotification)
                {
                    // NOTE(390378): If only our parent notification is being processed we still need to k generate the transform and the last left value is not updated
                    _positionTransform.X = Left - _lastLeftValue + SilverlightHackNudge();
                }
                else if (_lastLeftValue != Left)
                {
                    // Both names are raised because EffectiveLeft now reports the new value.
                    _lastLeftValue = Left;
                    NotifyPropertyChanged("Left");
                    NotifyPropertyChanged("EffectiveLeft");
                }
            }
        }

        /// <summary>
        /// Call to notify that the CircuitElement's Top has changed.
        /// </summary>
        /// <param name="finalizingPosition"> True if we are finalizing our position, false if we are starting a user gesture. </param>
        protected void NotifyTopChanged(bool finalizingPosition)
        {
            // Mirrors NotifyLeftChanged for the vertical axis.
            if (!finalizingPosition &&
                AnimatePropertyChanges)
            {
                // NOTE: This should be a translate transform animation now. Model property won't be set until moveComplete.
                MediaAnimation.Timeline animation = DocumentEditor.CreateDoubleAnimation(this, this._positionTransform, "Y", _positionTransform.Y, Top - _lastTopValue);
                AddToAtomicAnimation(animation);
            }
            else
            {
                if (_positionTransform != null && TransactionManager.IsTransacting && TransactionManager.InAtomicActionOrNotification)
                {
                    // NOTE(390378): If only our parent notification is being processed we still need to k generate the transform and the last top value is not updated
                    _positionTransform.Y = Top - _lastTopValue;
                }
                else if (_lastTopValue != Top)
                {
                    // Both names are raised because EffectiveTop now reports the new value.
                    _lastTopValue = Top;
                    NotifyPropertyChanged("Top");
                    NotifyPropertyChanged("EffectiveTop");
                }
            }
        }

        private double _lastTopValue;
        private double _lastLeftValue;
        private TranslateTransform _positionTransform;
    }
}
