using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// The manager of a Boolean control (LED, switch): its value and colors, how it answers the user, and the
	/// cancellable StateChanging and the StateChanged events around a change of value (written new: declared
	/// nowhere in the tree; the members are those the LED and switch managers and the controls call).
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class BooleanManager : ControlBaseManager
	{
		public static readonly PropertyKey PropertyValue = BooleanElement.PropertyValue;
		public static readonly PropertyKey PropertyOnColor = BooleanElement.PropertyOnColor;
		public static readonly PropertyKey PropertyOffColor = BooleanElement.PropertyOffColor;
		public static readonly PropertyKey PropertyInteractionMode = new PropertyKey("InteractionMode");

		public static readonly object EventStateChanging = new object();
		public static readonly object EventStateChanged = new object();

		/// <summary>A Boolean control switches when it is pressed unless a derived manager says otherwise.</summary>
		private const BooleanInteractionMode DefaultInteractionMode = BooleanInteractionMode.SwitchWhenPressed;

		private BooleanInteractionMode interactionMode = DefaultInteractionMode;
		private readonly BooleanInteractionMouseCursors interactionMouseCursors = new BooleanInteractionMouseCursors();

		public BooleanInteractionMouseCursors InteractionMouseCursors
		{
			get { return interactionMouseCursors; }
		}

		public BooleanManager(ControlBroker broker)
			: base(broker)
		{
		}

		protected override object CreateElement()
		{
			return new BooleanElement(Object);
		}

		internal BooleanElement BooleanElementBase
		{
			get { return (BooleanElement)Element; }
		}

		/// <summary>The value; a change raises StateChanging (which may cancel it) and StateChanged, as a programmatic change.</summary>
		public bool Value
		{
			get { return BooleanElementBase.Value; }
			set { SetValue(value, NationalInstruments.UI.Action.Programmatic); }
		}

		public Color OnColor
		{
			get { return BooleanElementBase.OnColor; }
			set { BooleanElementBase.OnColor = value; }
		}

		public Color OffColor
		{
			get { return BooleanElementBase.OffColor; }
			set { BooleanElementBase.OffColor = value; }
		}

		public BooleanInteractionMode InteractionMode
		{
			get { return interactionMode; }
			set
			{
				if (!Enum.IsDefined(typeof(BooleanInteractionMode), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(BooleanInteractionMode));
				}
				if (interactionMode != value)
				{
					interactionMode = value;
					OnPropertyChanged(PropertyInteractionMode);
				}
			}
		}

		public event ActionCancelEventHandler StateChanging
		{
			add { AddEventHandler(EventStateChanging, value); }
			remove { RemoveEventHandler(EventStateChanging, value); }
		}

		public event ActionEventHandler StateChanged
		{
			add { AddEventHandler(EventStateChanged, value); }
			remove { RemoveEventHandler(EventStateChanged, value); }
		}

		/// <summary>
		/// Changes the value for the given cause: StateChanging handlers may cancel the change; after it StateChanged
		/// is raised. Returns whether the value changed.
		/// </summary>
		public bool SetValue(bool value, NationalInstruments.UI.Action action)
		{
			if (BooleanElementBase.Value == value)
			{
				return false;
			}
			ActionCancelEventArgs changing = new ActionCancelEventArgs(action, false);
			ActionCancelEventHandler changingHandler = Events[EventStateChanging] as ActionCancelEventHandler;
			if (changingHandler != null && !Events.IsLockedOrDisabled(EventStateChanging))
			{
				changingHandler(this, changing);
			}
			if (changing.Cancel)
			{
				return false;
			}
			BooleanElementBase.Value = value;
			ActionEventHandler changedHandler = Events[EventStateChanged] as ActionEventHandler;
			if (changedHandler != null && !Events.IsLockedOrDisabled(EventStateChanged))
			{
				changedHandler(this, new ActionEventArgs(action));
			}
			return true;
		}

		/// <summary>Sets the value as it is, without the state events (the control applies a value it already announced).</summary>
		public void SetValueInternal(bool value)
		{
			BooleanElementBase.Value = value;
		}

		/// <summary>Gives the manager of a copy of the control this control's Boolean state and interaction mode.</summary>
		public void Clone(BooleanManager target)
		{
			Element.Clone(target.Element);
			target.InteractionMode = InteractionMode;
		}

		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyInteractionMode)
			{
				return interactionMode != DefaultInteractionMode;
			}
			return base.ShouldSerializeValue(propertyKey);
		}

		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyInteractionMode)
			{
				InteractionMode = DefaultInteractionMode;
			}
			else
			{
				base.ResetValue(propertyKey);
			}
		}
	}
}
