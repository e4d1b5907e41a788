using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys; // Necessary for Project
using Diagram = NationalInstruments.Conversion.Classic.Heap.Diagram;

namespace NationalInstruments.Conversion.Classic.Converters
{
	/// <summary>Context object used for the conversion of a <see cref="BasicObject"/>.</summary>
	public class BasicObjectConversionContext
	{
		/// <summary>
		/// Per-object state keyed by the old object itself; a later set for the same object
		/// replaces the earlier state.
		/// </summary>
		private readonly Dictionary<BasicObject, object> _basicObjectConversionStates = new Dictionary<BasicObject, object>();

		/// <summary>
		/// Gets the dependency injection context.
		/// </summary>
		public ICompositionHost Host { get; }

		/// <summary>
		/// Gets the old virtual instrument.
		/// </summary>
		public VirtualInstrumentBase OldVirtualInstrument { get; private set; }

		/// <summary>
		/// Gets or sets the new reentrant virtual instrument.
		/// </summary>
		public NextGenDefinition VirtualInstrument { get; set; }

		/// <summary>
		/// Gets the new project.
		/// </summary>
		public Project Project { get; private set; }

		/// <summary>
		/// Gets the converter that is generating the old <see cref="VirtualInstrumentBase"/> for this context.
		/// </summary>
		public DefinitionGeneratingConverter ClassicConverter { get; private set; }

		/// <summary>
		/// Gets the block diagram builder.
		/// </summary>
		public INextGenBlockDiagramBuilder DiagramBuilder { get; private set; }

		/// <summary>
		/// Gets or sets the old to new terminal mapping.
		/// </summary>
		public ITerminalMapping TerminalMapping { get; set; }

		/// <summary>
		/// Stack of objects whose conversion has begun but not ended; nested conversions push on
		/// top, so the top is always the innermost object. Begin and end calls must pair up.
		/// </summary>
		private readonly Stack<BasicObject> _objectsUnderConversion;

		/// <summary>
		/// Gets the error log.
		/// </summary>
		public BasicObjectConversionLog ErrorLog { get; private set; }

		/// <summary>
		/// Gets the conversion log.
		/// </summary>
		public CoreEventLog ConversionLog { get; private set; }

		/// <summary>
		/// An <see cref="IControlPositioner"/> that controls the behavior of moving an embedded control to the side of another control.
		/// </summary>
		public IControlPositioner ControlPositioner { get; private set; }

		/// <summary>
		/// An <see cref="IDataItemNameScope"/> that tracks the names used for DataItems on a block diagram.
		/// </summary>
		public IDataItemNameScope DataItemNameScope { get; private set; }

		/// <summary>
		/// Gets the convert settings.
		/// </summary>
		public ConvertSettings Settings { get; private set; }

		/// <summary>
		/// A table used to track <see cref="WireBuilder"/> instances. 
		/// </summary>
		private readonly Dictionary<string, WireBuilder> _wireBuilders = new Dictionary<string, WireBuilder>();

		/// <summary>
		/// Set once wiring has started; no wire builders may be created or modified afterwards.
		/// </summary>
		private bool _wireBuildersLocked;

		/// <summary>
		/// A collection of <see cref="Diagram"/> objects that need to be wired.
		/// </summary>
		public ICollection<Diagram> DiagramsToWire { get; private set; }

		/// <summary>
		/// ValueConversionContext is used to help localize strings found in FPHP's
		/// </summary>
		internal ValueConversionContext ValueConversionContext { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="BasicObjectConversionContext"/> class.
		/// </summary>
		/// <param name="host">The dependency injection context.</param>
		/// <param name="project">The new project.</param>
		/// <param name="oldVirtualInstrument">The old virtual instrument itself.</param>
		/// <param name="virtualInstrument">The new virtual instrument itself.</param>
		/// <param name="classicConverter">The <see cref="DefinitionGeneratingConverter"/> that produced oldVirtualInstrument.</param>
		/// <param name="diagramBuilder">The diagram builder.</param>
		/// <param name="terminalMapping">The terminal mapping service.</param>
		/// <param name="controlPositioner">A <see cref="IControlPositioner"/> that handles moving embedded controls by the side of other controls.</param>
		/// <param name="dataItemNameScope">A <see cref="IDataItemNameScope"/> that tracks the names used for DataItems in the VI.</param>
		public BasicObjectConversionContext(
			ICompositionHost host,
			Project project,
			VirtualInstrumentBase oldVirtualInstrument,
			NextGenDefinition virtualInstrument,
			DefinitionGeneratingConverter classicConverter,
			INextGenBlockDiagramBuilder diagramBuilder,
			ITerminalMapping terminalMapping,
			IControlPositioner controlPositioner,
			IDataItemNameScope dataItemNameScope)
		{
			Host = host;
			Project = project;
			OldVirtualInstrument = oldVirtualInstrument;
			VirtualInstrument = virtualInstrument;
			ClassicConverter = classicConverter;
			TerminalMapping = terminalMapping;
			// ErrorLog comes from the converter's conversion entry and may be null; every use
			// checks for that.
			ErrorLog = classicConverter.ConversionEntry.ErrorLog;
			ControlPositioner = controlPositioner;
			DataItemNameScope = dataItemNameScope;
			// Settings and ConversionLog are shared exports, so every context created from the
			// same host sees the same instances.
			Settings = host.GetSharedExportedValue<ConvertSettings>();
			DiagramBuilder = diagramBuilder;
			ConversionLog = Host.GetSharedExportedValue<ConversionLogManager>().Log;
			TemporaryConversionNodes = new List<TemporaryConversionNode>();
			DiagramsToWire = new List<Diagram>();
			_objectsUnderConversion = new Stack<BasicObject>();
			LocalizedProperties = new Collection<LocalizationEntry>();

			// Without a new VI no Context is set, no content-created handler is attached and
			// ValueConversionContext stays null.
			if (VirtualInstrument != null)
			{
				VirtualInstrument.Context = this;
				// Subscribing here means every piece of content added to the new VI is reported to
				// the error log for the object currently under conversion.
				VirtualInstrument.ContentCreated += OnContentCreated;
				ValueConversionContext = new ValueConversionContext(ClassicConverter, oldVirtualInstrument);
			}
		}

		/// <summary>
		/// Should be called before a <see cref="BasicObject"/> is converted so errors and warnings can be logged.
		/// </summary>
		public void OnBeginConversion(BasicObject basicObject)
		{
			// Pushed before the error log and layout context are told, so
			// CurrentObjectUnderConversion already returns this object while they handle the
			// begin.
			_objectsUnderConversion.Push(basicObject);

			if (ErrorLog != null)
			{
				ErrorLog.BeginObjectConversion(basicObject);
			}

			// AutoLayoutContext reads VirtualInstrument, so begin and end require a non-null new
			// VI even though the constructor tolerates a null one.
			AutoLayoutContext.OnBeginConversion(basicObject);
		}

		/// <summary>
		/// Should be called after a <see cref="BasicObject"/> is converted so errors and warnings can be logged.
		/// </summary>
		public void OnEndConversion(BasicObject basicObject)
		{
			// Pops whatever is on top without checking that it is basicObject, so calls must nest
			// strictly; an end without a matching begin throws because the stack is empty.
			_objectsUnderConversion.Pop();

			if (ErrorLog != null)
			{
				ErrorLog.EndObjectConversion(basicObject);
			}

			AutoLayoutContext.OnEndConversion(basicObject);
		}

		/// <summary>
		/// The most recent <see cref="BasicObject"/> that has called <see cref="OnBeginConversion"/> and hasn't yet called <see cref="OnEndConversion"/>.
		/// </summary>
		/// <remarks>
		/// Returns null if OnBeginConversion and OnEndConversion haven't been used.
		/// </remarks>
		public BasicObject CurrentObjectUnderConversion
		{
			get
			{
				// Asserts when nothing is under conversion, but still falls through and returns
				// null instead of throwing.
				Log.Assert(343277053, !_objectsUnderConversion.IsEmpty(),
					"CurrentObjectUnderConversion is null, wrap the conversion of this object with OnBeginConversion() and OnEndConversion()");

				return _objectsUnderConversion.IsEmpty() ? null : _objectsUnderConversion.Peek();
			}
		}

		/// <summary>
		/// Record to log information about conversion.
		/// Only call if ErrorLog is not null.
		/// </summary>
		/// <param name="createElementEventArgs">Holds the content that is being added to the new VI.</param>
		private void OnContentCreated(object sender, CreateContentEventArgs createElementEventArgs)
		{
			// ErrorLog is read once into a local so the null check and the call use the same
			// instance.
			var log = ErrorLog;
			if (log != null)
			{
				log.NextGenContentCreated(createElementEventArgs.Content);
			}
		}

		/// <summary>
		/// Gets the conversion state object previously cached for obj, if any. Returns null otherwise.
		/// </summary>
		public object GetBasicObjectConversionState(BasicObject obj)
		{
			object objectToReturn;
			// A missing key leaves objectToReturn at its default, so an unknown object yields null
			// without an exception.
			_basicObjectConversionStates.TryGetValue(obj, out objectToReturn); // intentionally ignore return value
			return objectToReturn;
		}

		/// <summary>
		/// Sets conversion state object for given <see cref="BasicObject"/>.
		/// </summary>
		public void SetBasicObjectConversionState(BasicObject obj, object state)
		{
			// The indexer adds or overwrites, so setting state twice for one object never throws;
			// storing null makes it indistinguishable from having no state.
			_basicObjectConversionStates[obj] = state;
		}

		/// <summary>
		/// Returns a new wire builder, creating one if necessary.
		/// </summary>
		/// <param name="identifier">An identifier for which wire builder to return.</param>
		/// <exception cref="System.InvalidOperationException">When attempting to get a wire builder after <see cref="CreateWiresFromWireBuilders"/> has been called.</exception>
		public WireBuilder GetOrCreateWireBuilder(string identifier)
		{
			if (_wireBuildersLocked)
			{
				throw new InvalidOperationException("Cannot create or modify a WireBuilder after wiring has started.");
			}

			WireBuilder wireBuilder;
			// Builders are shared by identifier: the first request creates one on the new block
			// diagram and later requests with the same identifier return that instance, so several
			// converters can add terminals to one wire.
			if (!_wireBuilders.TryGetValue(identifier, out wireBuilder))
			{
				// Needs VirtualInstrument to be set, since its BlockDiagram is read here.
				wireBuilder = new WireBuilder(VirtualInstrument.BlockDiagram);
				_wireBuilders[identifier] = wireBuilder;
			}

			return wireBuilder;
		}

		internal void CreateWiresFromWireBuilders()
		{
			// Locking before any wire is drawn makes every later GetOrCreateWireBuilder call
			// throw, so no builder can be added or changed while this loop walks the table; adding
			// one mid-loop would also invalidate the dictionary enumerator.
			_wireBuildersLocked = true;
			// All wires are drawn inside one transaction on the new VI and committed together once
			// every builder has been visited.
			VirtualInstrument.BeginTransaction();

			foreach (var builder in _wireBuilders)
			{
				var wireBuilder = builder.Value;
				// A builder with no source, or with no sinks, is skipped silently and produces no
				// wire, so partially filled requests are dropped rather than reported.
				if (wireBuilder.SourceTerminal == null || !wireBuilder.SinkTerminals.Any())
				{
					continue;
				}

				WiringHelpers.WireBetween(wireBuilder.SourceTerminal, wireBuilder.SinkTerminals);
			}

			VirtualInstrument.CommitTransaction();
		}

		/// <summary>
		/// A collection of temporary conversion nodes that should be removed after conversion. These nodes are used
		/// during conversion so that we can use the existing code to do things like wire a tunnel to a terminal.
		/// </summary>
		public ICollection<TemporaryConversionNode> TemporaryConversionNodes { get; private set; }

		/// <summary>
		/// A collection of new values for <see cref="DynamicProperty"/> values on <see cref="Element"/> instances.
		/// </summary>
		/// <remarks>
		/// This is used when importing a LabVIEW 2016 FPHP into a LabVIEW 2017 project. The localized strings need to be reloaded using
		/// the system locale and not use the English localized strings serialized in the FPHP.
		/// </remarks>
		public Collection<LocalizationEntry> LocalizedProperties { get; private set; }

		/// <summary>
		/// Gets a value indicating whether this is an file conversion of a standalone VI,
		/// in which case special modifications need to be made to certain elements.
		/// </summary>
		public bool IsStandaloneFileConversion => ClassicConverter.ConversionEntry.PrimaryPackage.IsStandaloneFileConversion;

		/// <summary>
		/// Gets the AutoLayoutContext of the <see cref="VirtualInstrument"/>.
		/// </summary>
		public AutoLayoutContext AutoLayoutContext => VirtualInstrument.AutoLayoutContext;

		/// <summary>
		/// Represents a type mapping manager for finding the proper converted types coming from an older VI.
		/// </summary>
#pragma warning disable CS0618 // Type or member is obsolete
		[Obsolete("TypeMappingManager is obsolete. Use MappingManager instead. 6/28/2016", true)]
		[ExcludeFromCodeCoverage]
		public TypeMappingManager TypeMappingManager { get; private set; }
#pragma warning restore CS0618 // Type or member is obsolete
	}

	/// <summary>
	/// An entry in the list of localized properties
	/// </summary>
	public class LocalizationEntry
	{
		/// <summary>
		/// The localizable property's owner. The localized value will be applied to the Entered property.
		/// </summary>
		public Element ConvertedElement { get; set; }
		/// <summary>
		/// The localizable property. The Entered property of this symbol will be set to the LocalizedValue.
		/// </summary>
		public PropertySymbol LocalizedProperty { get; set; }
		/// <summary>
		/// The entered value before localization with the system locale culture.
		/// </summary>
		public string NonLocalizedString { get; set; }
		/// <summary>
		/// The localized value to set back in the property's Entered property.
		/// </summary>
		public string LocalizedString { get; set; }
	}
}
