using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;
using NationalInstruments.Common;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// Associates a <see cref="ISystemHardware"/> with a <see cref="IPort"/>.
	/// </summary>
	internal class SystemHardwareMoveableTerminal : MoveableTerminal, ISystemDiagramTerminal
	{
		#region Elements

		/// <summary>
		/// Represents the name of the backing port property.
		/// </summary>
		public const string BackingPortPropertyName = "BackingPort";

		private const string ElementName = "SystemHardwareMoveableTerminal";

		/// <summary>
		/// Represents the symbol for the backing port.
		/// </summary>
		public static readonly PropertySymbol BackingPortPropertySymbol = ExposeStaticProperty(
			BackingPortPropertyName,
			(SystemHardwareMoveableTerminal terminal) => terminal.BackingPort,
			(terminal, value) => terminal.BackingPort = (IPort)value,
			SystemModelContentSerializer.InstanceNoThrow);

		/// <summary>
		/// Represents the symbol for the <see cref="IsContentVisible"/> property.
		/// </summary>
		public static readonly PropertySymbol IsContentVisiblePropertySymbol = ExposeStaticProperty(
		 nameof(IsContentVisible),
		  (SystemHardwareMoveableTerminal terminal) => terminal.IsContentVisible,
		  (terminal, value) => terminal.IsContentVisible = (bool)value,
		  PropertySerializers.BooleanSerializer,
		  true);

		#endregion

		/// <summary>
		/// Initializes a new instance of the SystemHardwareMoveableTerminal
		/// class with an associated system model port.
		/// </summary>
		/// <param name="backingPort">The port in the system model.</param>
		public SystemHardwareMoveableTerminal(IPort backingPort)
		{
			BackingPort = backingPort;
		}

		/// <summary>
		/// Moves this terminal under another hardware node and keeps its wire and port mapping.
		/// </summary>
		internal override void DeleteAndCreateCopyOnDifferentNode(SystemHardware newParent)
		{
			var backingPort = BackingPort;
			// Read before Delete, after which this terminal may no longer have ancestors.
			var parentDiagram = GetFirstAncestorOfType<SystemDiagramDefinition> ();
			var newTerminal = newParent.CreateCablingTerminalFor(AssociatedSystemHardware, backingPort);
			if(ConnectedWireTerminal != null)
			{
				// The wire is handed over before this terminal is deleted so the connection
				// survives the move.
				newTerminal.ConnectedWireTerminal = ConnectedWireTerminal;
				//we want to rehook the new wire in the exact port that it was previously hooked up to.
				newTerminal.Hotspot = SystemDiagramWiringHelper.GetPartsViewTerminalHotspot(newTerminal, Side == TerminalSide.Left);
			}

			// The mapping must be removed before Delete and re-added for the new terminal, so the
			// port always maps to exactly one live terminal.
			parentDiagram.RemoveMapping(backingPort, this);

			Delete();

			//the backing port of the terminal was moved to a different parent system hardware.
			parentDiagram.AddMapping(backingPort, newTerminal);
		}

		/// <inheritdoc/>
		protected override bool UsesUniqueIdentifier => true;

		/// <summary>
		/// Gets the port.
		/// </summary>
		public IPort BackingPort { get; private set; }

		/// <inheritdoc />
		public ISystemModelContent SystemModelContent => BackingPort;

		/// <inheritdoc/>
		internal override ConnectionFacilitator ConnectionFacilitator
		{
			get
			{
				// Parsed terminals start with a null port (see Create), so this getter is only
				// valid once the port has been filled from xml.
				Log.AssertIsNotNull(3958559701u, BackingPort, "The backing port must be set before obtaining the connection facilitator.");
				// Built once and cached; later changes to BackingPort do not rebuild it.
				if (_connectionFacilitator == null)
				{
					_connectionFacilitator = new PortConnectionFacilitator(BackingPort)
					{
						Owner = this
					};
				}

				return _connectionFacilitator;
			}
		}

		/// <inheritdoc />
		public override bool CanBranch
		{
			// A terminal can branch if any one endpoint supports branched cables; with no
			// endpoints it cannot.
			get { return ConnectionFacilitator.CreateFacilitatorEndpoints().Any(x => x.SupportsBranchedCables); }
		}

		/// <inheritdoc/>
		public string ModelName
		{
			get
			{
				// This terminal has no model name of its own; callers get an empty string plus a
				// logged error.
				Log.ReportError(349920727u, "Did not expect to have this getter called on this object");
				return String.Empty;
			}
		}

		/// <inheritdoc/>
		public void OnSymbolChanged(DynamicPropertySymbol symbol)
		{
		}

		/// <inheritdoc/>
		public override bool Visible => IsContentVisible && base.Visible;

		/// <inheritdoc/>
		public bool IsContentVisible
		{
			get
			{
				return _isContentVisible;
			}

			set
			{
				if (_isContentVisible != value)
				{
					// Enlisting before the field changes lets undo restore the old value through
					// the setter lambda.
					TransactionRecruiter.EnlistPropertyItem(
						this,
						nameof(IsContentVisible),
						_isContentVisible,
						value,
						(val, _) => _isContentVisible = val,
						TransactionHints.Visual);
					_isContentVisible = value;
				}
			}
		}

		private ISystemDiagramLayoutManager _layoutManager;
		private ConnectionFacilitator _connectionFacilitator;
		private bool _isContentVisible = true;

		/// <inheritdoc />
		public virtual ISystemDiagramLayoutManager LayoutManager
		{
			get
			{
				// An explicitly set manager wins; otherwise the owner's is used, and null when the
				// owner is not system diagram content.
				if (_layoutManager != null)
				{
					return _layoutManager;
				}

				if (this.Owner is ISystemDiagramContent owningContent)
				{
					return owningContent.LayoutManager;
				}

				return null;
			}

			set
			{
				// Compared by reference so setting the same manager adds no transaction entry.
				if (!ReferenceEquals(value, _layoutManager))
				{
					// Recorded as a non-persisted change: it can be undone but is not saved.
					TransactionRecruiter.EnlistNonPersistedElementChange(
						this,
						nameof(LayoutManager),
						_layoutManager,
						value,
						(val, _) => _layoutManager = val,
						TransactionHints.Visual);
					_layoutManager = value;
				}
			}
		}

		/// <inheritdoc/>
		public override XName XmlElementName => XName.Get(ElementName, ModelSchema.SystemDiagramNamespaceName);

		/// <summary>
		/// Parser factory method for creating a SystemHardwareMoveableTerminal object.
		/// </summary>
		/// <param name="elementCreateInfo">The element create info.</param>
		/// <returns>Returns the Create SystemHardwareMoveableTerminal.</returns>
		[XmlParserFactoryMethod(ElementName, ModelSchema.SystemDiagramNamespaceName)]
		public static SystemHardwareMoveableTerminal Create(IElementCreateInfo elementCreateInfo)
		{
			// BackingPort is filled later from the serialized BackingPort property.
			return new SystemHardwareMoveableTerminal(null);
		}
	}
}
