using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Resources;


namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Holds information about the event selection and panel locking mode for each event source terminal of the <see cref="RegisterEventCallback"/>
    /// </summary>
    public sealed class RegisterEventSelectionTerminal : NodeTerminal
    {
        private const string RegisterEventSelectionTerminalName = "RegisterEventSelectionTerminal";
        private const string SelectedEventTypePropertyName = "SelectedEventType";
        private const string SelectedEventNamePropertyName = "SelectedEventName";

        /// <summary>
        /// Null means the type is not resolved yet. It is looked up lazily by name, which lets a
        /// name parsed from XML be resolved once DataType is known.
        /// </summary>
        private ValriTor? _selectedEventType;
        private string _selectedEventName = LocalizedStrings.RegisterEventCallback_Event;
        private bool _lockPanelUntilHandlerFinish = true;

        public override XName XmlElementName => XName.Get(RegisterEventSelectionTerminalName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Specification of the type of event this terminal can handle.
        /// </summary>
        public ValriTor SelectedEventType
        {
            get
            {
                if (!_selectedEventType.HasValue)
                {
                    // If the data type is a class, the event is looked up by name. No match gives
                    // the ValriTor default from FirstOrDefault. Any other data type gives Void. The
                    // result is cached until SelectedEventType is set again.
                    _selectedEventType = DataType.IsClass()
                    ? DataType.GetEvents().FirstOrDefault((ValriTor e) => e.GetName().Equals(_selectedEventName))
                    : SolvaNia.Void;
                }
                return _selectedEventType.Value;
            }
            set
            {
                // Setting the type also overwrites the name, so the two stay consistent. Both the
                // type change and the name change are enlisted for undo.
                if (value != _selectedEventType)
                {
                    var oldEventType = _selectedEventType;
                    _selectedEventType = value;
                    // The undo delegate restores the field, which may be null, so the next read
                    // resolves the type again from the name.
                    this.EnlistPropertyItem(TransactionRecruiter, this, SelectedEventTypePropertyName, oldEventType, _selectedEventType, (v, _) => _selectedEventType = v, TransactionHints.Semantic);

                    SelectedEventName = SelectedEventType.GetName();
                }
            }
        }

        /// <summary>
        /// The name of the event represented by this terminal. Useful in dynamic terminals mode.
        /// </summary>
        public string SelectedEventName
        {
            get
            {
                return _selectedEventName;
            }
            set
            {
                if (value != _selectedEventName)
                {
                    var oldEventName = _selectedEventName;
                    _selectedEventName = value;
                    // Changing the name does not clear the cached type, so a type resolved earlier
                    // stays until SelectedEventType is set.
                    this.EnlistPropertyItem(TransactionRecruiter, this, SelectedEventNamePropertyName, oldEventName, _selectedEventName, (v, _) => _selectedEventName = v, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// This value determines if the panel of this event should be locked until the event handling process is done
        /// </summary>
        public bool LockPanelUntilHandlerFinish
        {
            get
            {
                return _lockPanelUntilHandlerFinish;
            }
            set
            {
                if (value != _lockPanelUntilHandlerFinish)
                {
                    var oldLockPanelUntilHandlerFinish = _lockPanelUntilHandlerFinish;
                    _lockPanelUntilHandlerFinish = value;
                    this.EnlistPropertyItem(TransactionRecruiter, this, "LockPanelUntilHandlerFinish", oldLockPanelUntilHandlerFinish, _lockPanelUntilHandlerFinish, (v, _) => _lockPanelUntilHandlerFinish = v, TransactionHints.Semantic);
                }
            }
        }

        public RegisterEventCallback RegisterEventCallbackModel
        {
            // Null when the owner is not a RegisterEventCallback.
            get { return Owner as RegisterEventCallback; }
        }

        /// <summary>
        /// Creates a new instance from XML.
        /// </summary>
        [XmlParserFactoryMethod(RegisterEventSelectionTerminalName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static RegisterEventSelectionTerminal CreateRegisterEventSelectionTerminal(IElementCreateInfo elementCreateInfo)
        {
            RegisterEventSelectionTerminal newElement = new();
            newElement.Initialize(elementCreateInfo);
            return newElement;
        }

        /// <summary>
        /// Creates a terminal with the given direction, type, identifier and hotspot.
        /// </summary>
        public static RegisterEventSelectionTerminal CreateRegisterEventSelectionTerminal(Direction direction, ValriTor type, string identifier, SMPoint hotspot)
        {
            RegisterEventSelectionTerminal newElement = new(direction, type, identifier, hotspot);
            newElement.Initialize(ElementCreateInfo.ForNew);
            return newElement;
        }

        #region Property Symbols

        /// <summary>
        /// A <see cref="NationalInstruments.DynamicProperties.PropertySymbol"/> for the <see cref="NationalInstruments.VI.SourceModel.RegisterEventSelectionTerminal.SelectedEventName"/> property.
        /// </summary>
        public static readonly PropertySymbol SelectedEventNamePropertySymbol = Element.ExposeStaticProperty(SelectedEventNamePropertyName,
          (RegisterEventSelectionTerminal owner) => owner.SelectedEventName,
          (RegisterEventSelectionTerminal owner, object value) => { if (value != null) owner.SelectedEventName = (string)value; },
          NationalInstruments.SourceModel.Persistence.PropertySerializers.StringSerializer,
          string.Empty);

        /// <summary>
        /// The default is true, matching the field initializer. A null value from persistence
        /// leaves the current value unchanged.
        /// </summary>
        public static readonly PropertySymbol LockPanelUntilHandlerFinishPropertySymbol = Element.ExposeStaticProperty("LockPanelUntilHandlerFinish",
           (RegisterEventSelectionTerminal owner) => owner.LockPanelUntilHandlerFinish,
           (RegisterEventSelectionTerminal owner, object value) => { if (value != null) owner.LockPanelUntilHandlerFinish = (bool)value; },
           PropertySerializers.BooleanSerializer,
           true);

        #endregion

        private RegisterEventSelectionTerminal()
        { }

        private RegisterEventSelectionTerminal(Direction direction, ValriTor type, string identifier, SMPoint hotspot)
            : base(direction, type, identifier, hotspot)
        { }
    }
}
