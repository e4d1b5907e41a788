/*
 * An abstract Windows Forms linear numeric pointer control that keeps its fill, interaction and
 * scale settings in a LinearNumericPointerManager and exposes them as properties and change
 * events. Each property getter and setter first checks that the control is not disposed, validates
 * some inputs, then reads or writes the manager, while the private ShouldSerialize and Reset
 * helpers ask the manager about the same property key. Change notification runs in a loop keyed by
 * property: the constructor subscribes one virtual On...Changed method per key to
 * PropertyChangedEvents, that method calls RaiseEvent with the key, and the public event accessors
 * add and remove user handlers under the same key. Dispose undoes these subscriptions and disposes
 * the tool-tip binding. Tool tips use HitTest so that hovering over the control area reports the
 * control's current Value.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.Drawing.Imaging;
using NationalInstruments.UI.WindowsForms.Internal;

namespace NationalInstruments.UI.WindowsForms
{
	/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Docs/*' />
	[Designer("NationalInstruments.UI.Internal.Design.WindowsForms.LinearNumericPointerDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	public abstract class LinearNumericPointer : NumericPointer, ILinearNumericPointer
	{
		/// <summary>
		/// Binding between this control and its manager, created at the end of the constructor and
		/// owned by this control; Dispose disposes it and sets it to null so later Dispose calls
		/// skip it.
		/// </summary>
		private ControlManagerBinding m_nanToolTipManager;

        /// <summary>
        ///  Creates an instance of this class.
        /// </summary>
		protected LinearNumericPointer()
		{
			// Subscribes all eight On...Changed methods to PropertyChangedEvents under the
			// manager's property keys. These methods are virtual, so a subclass override runs for
			// each notification. The LinearNumericPointerManager property must already yield the
			// manager here, because the constructor body reads it before anything else.
			PropertyChangedEvents.AddHandler(LinearNumericPointerManager.PropertyFillMode, new PropertyChangedNotificationHandler(this.OnFillModeChanged));
			PropertyChangedEvents.AddHandler(LinearNumericPointerManager.PropertyFillBaseValue, new PropertyChangedNotificationHandler(this.OnFillBaseValueChanged));
			PropertyChangedEvents.AddHandler(LinearNumericPointerManager.PropertyFillColor, new PropertyChangedNotificationHandler(this.OnFillColorChanged));
			PropertyChangedEvents.AddHandler(LinearNumericPointerManager.PropertyFillStyle, new PropertyChangedNotificationHandler(this.OnFillStyleChanged));
			PropertyChangedEvents.AddHandler(LinearNumericPointerManager.PropertyFillBackColor, new PropertyChangedNotificationHandler(this.OnFillBackColorChanged));
			PropertyChangedEvents.AddHandler(LinearNumericPointerManager.PropertyInteractionMode, new PropertyChangedNotificationHandler(this.OnInteractionModeChanged));
			PropertyChangedEvents.AddHandler(LinearNumericPointerManager.PropertyScalePosition, new PropertyChangedNotificationHandler(this.OnScalePositionChanged));
			PropertyChangedEvents.AddHandler(LinearNumericPointerManager.PropertyInvertedScale, new PropertyChangedNotificationHandler(this.OnInvertedScaleChanged));

            // Created after the handlers are registered, passing both this control and its
            // manager.
            m_nanToolTipManager = new ControlManagerBinding(this, LinearNumericPointerManager);
		}

        /// <summary>
        /// Factory override that supplies the manager this class relies on: it wraps this control
        /// in a WindowsFormsControlBroker. The private LinearNumericPointerManager property casts
        /// Manager back to this type, so a subclass that returned a different manager type would
        /// make that property yield null.
        /// </summary>
        internal override ControlBaseManager CreateManager()
        {
            return new LinearNumericPointerManager(new WindowsFormsControlBroker(this));
        }

		/// <summary>
		/// Disposes the control
		/// </summary>
		/// <param name="disposing">Whether the method is called from IDisposable.Dispose or the finalizer.</param>
		protected override void Dispose(bool disposing)
		{
            // Managed cleanup happens only when disposing is true; a call from the finalizer goes
            // straight to base.Dispose.
            if (disposing)
			{
				// The lock together with the IsDisposed check means that if Dispose runs more than
				// once, the cleanup below runs only while the control is not yet disposed.
				lock (this)
				{
                    if (!IsDisposed)
                    {
                        // The manager is flagged as disposing before the binding is torn down and
                        // before the handlers are removed, so the manager sees the flag throughout
                        // the rest of this cleanup.
                        LinearNumericPointerManager.IsControlDisposing = true;

                        if (m_nanToolTipManager != null)
                        {
                            m_nanToolTipManager.Dispose();
                            m_nanToolTipManager = null;
                        }

                        // A fresh delegate can be passed to RemoveHandler because delegates that
                        // target the same method on the same instance compare equal, so each line
                        // removes the handler added by the matching line in the constructor.
                        PropertyChangedEvents.RemoveHandler(LinearNumericPointerManager.PropertyFillMode, new PropertyChangedNotificationHandler(this.OnFillModeChanged));
                        PropertyChangedEvents.RemoveHandler(LinearNumericPointerManager.PropertyFillBaseValue, new PropertyChangedNotificationHandler(this.OnFillBaseValueChanged));
                        PropertyChangedEvents.RemoveHandler(LinearNumericPointerManager.PropertyFillColor, new PropertyChangedNotificationHandler(this.OnFillColorChanged));
                        PropertyChangedEvents.RemoveHandler(LinearNumericPointerManager.PropertyFillStyle, new PropertyChangedNotificationHandler(this.OnFillStyleChanged));
                        PropertyChangedEvents.RemoveHandler(LinearNumericPointerManager.PropertyFillBackColor, new PropertyChangedNotificationHandler(this.OnFillBackColorChanged));
                        PropertyChangedEvents.RemoveHandler(LinearNumericPointerManager.PropertyInteractionMode, new PropertyChangedNotificationHandler(this.OnInteractionModeChanged));
                        PropertyChangedEvents.RemoveHandler(LinearNumericPointerManager.PropertyScalePosition, new PropertyChangedNotificationHandler(this.OnScalePositionChanged));
                        PropertyChangedEvents.RemoveHandler(LinearNumericPointerManager.PropertyInvertedScale, new PropertyChangedNotificationHandler(this.OnInvertedScaleChanged));
                    }
                }
            }

            // Called after the local cleanup, whether or not disposing is true, so the manager is
            // still reachable while the handlers are being removed.
            base.Dispose(disposing);
		}

        /// <summary>
        /// Typed view of the inherited Manager. The as cast returns null rather than throwing if
        /// Manager is not a LinearNumericPointerManager.
        /// </summary>
        private LinearNumericPointerManager LinearNumericPointerManager
        {
            get { return Manager as LinearNumericPointerManager; }
        }

        #region Public Properties

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="FillMode"]/*' />
		[
		DescriptionAttribute("The direction for filling the fill area of the control."),
		CategoryAttribute("Appearance")
		]
		public NumericFillMode FillMode
		{
			// Like every accessor in this region, the getter throws if the control is disposed and
			// then reads the value held by the manager. The control itself keeps no copy of the
			// value.
			get
			{
				ThrowExceptionIfDisposed();
				return LinearNumericPointerManager.FillMode;
			}
			set
			{	
				ThrowExceptionIfDisposed();
				// Enum.IsDefined rejects any value that is not a declared member, such as an
				// integer cast to NumericFillMode that matches no name, before the value reaches
				// the manager.
				if (!Enum.IsDefined(typeof(NumericFillMode), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(NumericFillMode));
				}

				LinearNumericPointerManager.FillMode = value;
			}
		}

		/// <summary>
		/// Found by the designer and serializer through the ShouldSerializeFillMode and
		/// ResetFillMode naming pattern, which is why these private methods have no callers in this
		/// class; both defer to the manager's record for the property key.
		/// </summary>
		private bool ShouldSerializeFillMode()
		{
			return LinearNumericPointerManager.ShouldSerializeValue(LinearNumericPointerManager.PropertyFillMode);	
		}

		private void ResetFillMode()
		{
			LinearNumericPointerManager.ResetValue(LinearNumericPointerManager.PropertyFillMode);
		}

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="FillBaseValue"]/*' />
		[
		CategoryAttribute("Appearance"),
		DescriptionAttribute("The value at which the fill begins.")
		]
		public double FillBaseValue
		{
			get
			{
				ThrowExceptionIfDisposed();
				return LinearNumericPointerManager.FillBaseValue;
			}
			set 
			{
				ThrowExceptionIfDisposed();
				// Only NaN is rejected here; positive and negative infinity pass through to the
				// manager unchanged.
				if (Double.IsNaN(value))
				{
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaN("value");
				}

				LinearNumericPointerManager.FillBaseValue = value;
			}
		}

		private bool ShouldSerializeFillBaseValue()
		{
			return LinearNumericPointerManager.ShouldSerializeValue(LinearNumericPointerManager.PropertyFillBaseValue);	
		}

		private void ResetFillBaseValue()
		{
			LinearNumericPointerManager.ResetValue(LinearNumericPointerManager.PropertyFillBaseValue);
		}

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="FillColor"]/*' />
		[
		RefreshProperties(RefreshProperties.Repaint),
		CategoryAttribute("Appearance"),
		DescriptionAttribute("The color of the fill area of the control.")
		]
		public Color FillColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return LinearNumericPointerManager.FillColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// There is no validation, so any Color value is handed to the manager as is.
				LinearNumericPointerManager.FillColor = value;
			}
		}

		private bool ShouldSerializeFillColor()
		{
			return LinearNumericPointerManager.ShouldSerializeValue(LinearNumericPointerManager.PropertyFillColor);	
		}

		private void ResetFillColor()
		{
			LinearNumericPointerManager.ResetValue(LinearNumericPointerManager.PropertyFillColor);
		}

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="FillStyle"]/*' />
		[
		RefreshProperties(RefreshProperties.Repaint),
		Editor("NationalInstruments.UI.Internal.Design.LinearNumericPointerFillStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor)),
		CategoryAttribute("Appearance"),	
		DescriptionAttribute("The style used to draw the fill color.")
		]
		public FillStyle FillStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return LinearNumericPointerManager.FillStyle;
			}
			set
			{	
				ThrowExceptionIfDisposed();
				// A null FillStyle is rejected with an argument-null exception before the manager
				// sees it.
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}

				LinearNumericPointerManager.FillStyle = value;
			}
		}
 
		private bool ShouldSerializeFillStyle()
		{
			return LinearNumericPointerManager.ShouldSerializeValue(LinearNumericPointerManager.PropertyFillStyle);	
		}

		private void ResetFillStyle()
		{
			LinearNumericPointerManager.ResetValue(LinearNumericPointerManager.PropertyFillStyle);
		}

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="FillBackColor"]/*' />
		[
		CategoryAttribute("Appearance"),
		RefreshProperties(RefreshProperties.Repaint),
		DescriptionAttribute("The background color of the fill area.")
		]
		public Color FillBackColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return LinearNumericPointerManager.FillBackColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				LinearNumericPointerManager.FillBackColor = value;
			}
		}
        
		private bool ShouldSerializeFillBackColor()
		{
			return LinearNumericPointerManager.ShouldSerializeValue(LinearNumericPointerManager.PropertyFillBackColor);	
		}

		private void ResetFillBackColor()
		{
			LinearNumericPointerManager.ResetValue(LinearNumericPointerManager.PropertyFillBackColor);
		}

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="InteractionMode"]/*' />
		[
		CategoryAttribute("Behavior"),
		DescriptionAttribute("The user interactions that are supported by the control.")
		]
		public LinearNumericPointerInteractionModes InteractionMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return LinearNumericPointerManager.InteractionMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Unlike FillMode and ScalePosition, this setter does no Enum.IsDefined check, so
				// any value, including a combination of bits, is passed to the manager.
				LinearNumericPointerManager.InteractionMode = value;
			}
		}

		private bool ShouldSerializeInteractionMode()
		{
			return LinearNumericPointerManager.ShouldSerializeValue(LinearNumericPointerManager.PropertyInteractionMode);	
		}

		private void ResetInteractionMode()
		{
			LinearNumericPointerManager.ResetValue(LinearNumericPointerManager.PropertyInteractionMode);
		}

        /// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="ScalePosition"]/*' />
        [
        CategoryAttribute("Scale"),
        DescriptionAttribute("The vertical or horizontal orientation of the scale."),
        RefreshProperties(RefreshProperties.Repaint)
        ]
		public NumericScalePosition ScalePosition
		{
			get
			{	
				ThrowExceptionIfDisposed();
				return LinearNumericPointerManager.ScalePosition;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Same check as FillMode: only declared NumericScalePosition members are accepted.
				if (!Enum.IsDefined(typeof(NumericScalePosition), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(NumericScalePosition));
				}

				LinearNumericPointerManager.ScalePosition = value;
			}
		}  

		private bool ShouldSerializeScalePosition()
		{
			return LinearNumericPointerManager.ShouldSerializeValue(LinearNumericPointerManager.PropertyScalePosition);	
		}

		private void ResetScalePosition()
		{
			// Reset clears the stored value for the key through the manager; the
			// ScalePositionChanged path then depends on whether the manager raises a change
			// notification for that key.
			LinearNumericPointerManager.ResetValue(LinearNumericPointerManager.PropertyScalePosition );
		}

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="InvertedScale"]/*' />
        [
        CategoryAttribute("Scale"),
        DescriptionAttribute("Indicates if the scale is inverted.")
        ]
		public bool InvertedScale
		{
			get
			{	
				ThrowExceptionIfDisposed();
				return LinearNumericPointerManager.InvertedScale;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Plain pass-through; both true and false are valid.
				LinearNumericPointerManager.InvertedScale = value;
			}
		}

		private bool ShouldSerializeInvertedScale()
		{
			return LinearNumericPointerManager.ShouldSerializeValue(LinearNumericPointerManager.PropertyInvertedScale);	
		}

		private void ResetInvertedScale()
		{
			LinearNumericPointerManager.ResetValue(LinearNumericPointerManager.PropertyInvertedScale);
		}

        #endregion

        #region Event Emitters

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="OnFillModeChanged"]/*' />
		protected virtual void OnFillModeChanged(EventArgs e)
		{
			// Reached through the PropertyChangedEvents subscription made in the constructor. It
			// throws if the control is disposed, then RaiseEvent invokes the handlers that the
			// FillModeChanged add accessor stored under the same key.
			ThrowExceptionIfDisposed();
		
			RaiseEvent(e, LinearNumericPointerManager.PropertyFillMode);	
		}

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="OnFillBaseValueChanged"]/*' />
		protected virtual void OnFillBaseValueChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
		
			// Same pattern as OnFillModeChanged, using the FillBaseValue key.
			RaiseEvent(e, LinearNumericPointerManager.PropertyFillBaseValue);	
		}

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="OnFillColorChanged"]/*' />
		protected virtual void OnFillColorChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
		
			// Same pattern, using the FillColor key.
			RaiseEvent(e, LinearNumericPointerManager.PropertyFillColor);	
		}

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="OnFillStyleChanged"]/*' />
		protected virtual void OnFillStyleChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
		
			// Same pattern, using the FillStyle key.
			RaiseEvent(e, LinearNumericPointerManager.PropertyFillStyle);	
		}

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="OnFillBackColorChanged"]/*' />
		protected virtual void OnFillBackColorChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
		
			// Same pattern, using the FillBackColor key.
			RaiseEvent(e, LinearNumericPointerManager.PropertyFillBackColor);	
		}

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="OnInteractionModeChanged"]/*' />
		protected virtual void OnInteractionModeChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
		
			// Same pattern, using the InteractionMode key.
			RaiseEvent(e, LinearNumericPointerManager.PropertyInteractionMode);	
		}

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="OnScalePositionChanged"]/*' />
		protected virtual void OnScalePositionChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
		
			// Same pattern, using the ScalePosition key.
			RaiseEvent(e, LinearNumericPointerManager.PropertyScalePosition);	
		}

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="OnInvertedScaleChanged"]/*' />
		protected virtual void OnInvertedScaleChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
		
			// Same pattern, using the InvertedScale key.
			RaiseEvent(e, LinearNumericPointerManager.PropertyInvertedScale);	
		}
        #endregion

        #region Events

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="FillModeChanged"]/*' />
		[
			CategoryAttribute("Property Changed"),
			DescriptionAttribute("Occurs when the fill mode changes.")
		]
		public event System.EventHandler FillModeChanged
		{
			// The event has no backing field. Handlers are stored under the property key, and that
			// key is what OnFillModeChanged passes to RaiseEvent, so the key in both places must
			// match.
			add
			{
				AddEventHandler(LinearNumericPointerManager.PropertyFillMode, value);
			}
			remove
			{
				RemoveEventHandler(LinearNumericPointerManager.PropertyFillMode, value);
			}
		}

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="FillBaseValueChanged"]/*' />
		[
			CategoryAttribute("Property Changed"),
			DescriptionAttribute("Occurs when the fill base value changes.")
		]
		public event System.EventHandler FillBaseValueChanged
		{
			add
			{
				// Stored under the FillBaseValue key that OnFillBaseValueChanged raises.
				AddEventHandler(LinearNumericPointerManager.PropertyFillBaseValue, value);
			}
			remove
			{
				RemoveEventHandler(LinearNumericPointerManager.PropertyFillBaseValue, value); 
			}
		}

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="FillColorChanged"]/*' />
		[
			CategoryAttribute("Property Changed"),
			DescriptionAttribute("Occurs when the fill color changes.")
		]
		public event System.EventHandler FillColorChanged
		{
			add
			{
				// Stored under the FillColor key that OnFillColorChanged raises.
				AddEventHandler(LinearNumericPointerManager.PropertyFillColor, value);
			}
			remove
			{
				RemoveEventHandler(LinearNumericPointerManager.PropertyFillColor, value);
			}
		}

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="FillStyleChanged"]/*' />
		[
			CategoryAttribute("Property Changed"),
			DescriptionAttribute("Occurs when the fill style changes.")
		]
		public event System.EventHandler FillStyleChanged
		{
			add
			{
				// Stored under the FillStyle key that OnFillStyleChanged raises.
				AddEventHandler(LinearNumericPointerManager.PropertyFillStyle, value);
			}
			remove
			{
				RemoveEventHandler(LinearNumericPointerManager.PropertyFillStyle, value);
			}
		}

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="FillBackColorChanged"]/*' />
		[
			CategoryAttribute("Property Changed"),
			DescriptionAttribute("Occurs when the back color of the fill changes.")
		]
		public event System.EventHandler FillBackColorChanged
		{
			add
			{
				// Stored under the FillBackColor key that OnFillBackColorChanged raises.
				AddEventHandler(LinearNumericPointerManager.PropertyFillBackColor, value);
			}
			remove
			{
				RemoveEventHandler(LinearNumericPointerManager.PropertyFillBackColor, value);
			}
		}

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="InteractionModeChanged"]/*' />
		[
			CategoryAttribute("Property Changed"),
			DescriptionAttribute("Occurs when the interaction mode changes.")
		]
		public event System.EventHandler InteractionModeChanged
		{
			add
			{
				// Stored under the InteractionMode key that OnInteractionModeChanged raises.
				AddEventHandler(LinearNumericPointerManager.PropertyInteractionMode, value);
			}
			remove
			{
				RemoveEventHandler(LinearNumericPointerManager.PropertyInteractionMode, value);
			}
		}

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="ScalePositionChanged"]/*' />
		[
			CategoryAttribute("Property Changed"),
			DescriptionAttribute("Occurs when the scale position changes.")
		]
		public event System.EventHandler ScalePositionChanged
		{
			add
			{
				// Stored under the ScalePosition key that OnScalePositionChanged raises.
				AddEventHandler(LinearNumericPointerManager.PropertyScalePosition, value);
			}
			remove
			{
				RemoveEventHandler(LinearNumericPointerManager.PropertyScalePosition, value);
			}
		}

		/// <include file='XmlReferences\LinearNumericPointer.xml' path='Classes/Class[@name="LinearNumericPointer"]/Members/Member[@name="InvertedScaleChanged"]/*' />
		[
			CategoryAttribute("Property Changed"),
			DescriptionAttribute("Occurs when the inverted scale changes.")
		]
		public event System.EventHandler InvertedScaleChanged
		{
			add
			{
				// Stored under the InvertedScale key that OnInvertedScaleChanged raises.
				AddEventHandler(LinearNumericPointerManager.PropertyInvertedScale, value);
			}
			remove
			{
				RemoveEventHandler(LinearNumericPointerManager.PropertyInvertedScale, value);
			}
		}

        #endregion

		/// <summary>
		/// Returns the specified service if available.
		/// </summary>
		/// <param name="service">The service being requested.</param>
		/// <returns>An object providing the requested service; otherwise <b>null</b> if the service is not available.</returns>
		protected override object GetService(Type service)
		{
			// A null service type returns null without consulting the base class.
			object serviceResult = null;
			if (service != null)
			{
				serviceResult = base.GetService(service);
				// The base lookup wins. Only when it finds nothing does the manager answer, and
				// only if the requested type can hold it. For example, asking for
				// LinearNumericPointerManager itself, or for any class it derives from or
				// interface it implements, returns this control's manager.
				if (serviceResult == null && service.IsAssignableFrom(typeof(LinearNumericPointerManager)))
				{
					serviceResult = LinearNumericPointerManager;
				}
			}

			return serviceResult;
		}

        /// <summary>
        /// Tests whether a specified point is in one of the linear numeric pointer areas.
        /// </summary>
        /// <param name="x">The x-axis component of the point to test.</param>
        /// <param name="y">The y-axis component of the point to test.</param>
        /// <returns>
        /// A <see cref="LinearNumericPointerHitTestInfo"/> enum object which indicates the area of the specified point. 
        /// </returns>
        public LinearNumericPointerHitTestInfo HitTest(int x, int y)
        {
            // Throws if the control is disposed, then lets the manager classify the point into a
            // LinearNumericPointerHitTestInfo area.
            ThrowExceptionIfDisposed();
            return LinearNumericPointerManager.HitTest(x, y);
        }

        /// <summary>
        /// Creates the tool tip target for the control.
        /// </summary>
        internal override ControlTipTarget CreateControlTipTarget()
        {
            // Supplies the nested target below so that tool-tip values depend on which area of the
            // control the point falls in.
            return new HitTestTipTarget(this);
        }

        /// <summary>
        /// Tool-tip target that chooses a value by hit-testing its owner.
        /// </summary>
        private class HitTestTipTarget : ControlTipTarget
        {
            public HitTestTipTarget(NumericPointer owner)
                : base(owner)
            {

            }

            /// <summary>
            /// The owner is the LinearNumericPointer passed in by CreateControlTipTarget, so the
            /// cast succeeds for targets created there. The method then hit-tests the point through
            /// the public HitTest, which also throws if the owner has been disposed.
            /// </summary>
            protected override double GetValueAt(int x, int y)
            {
                LinearNumericPointer ctrl = GetOwner() as LinearNumericPointer;
                LinearNumericPointerHitTestInfo hitTest = ctrl.HitTest(x, y);
                switch (hitTest)
                {
                    // Over the control area, the tip shows the owner's current Value directly
                    // rather than a value worked out from the position.
                    case LinearNumericPointerHitTestInfo.ControlArea:
                        {
                            return ctrl.Value;
                        }
                    // The label, pointer, scale and None areas, and any other result, all fall
                    // through to the base lookup. For example, a point that hits ScaleArea gets
                    // whatever base.GetValueAt computes for those coordinates.
                    case LinearNumericPointerHitTestInfo.LabelArea:
                    case LinearNumericPointerHitTestInfo.PointerArea:
                    case LinearNumericPointerHitTestInfo.ScaleArea:
                    case LinearNumericPointerHitTestInfo.None:

                    default:
                        {
                            return base.GetValueAt(x, y);
                        }
                }
            }
        }
	}
}
