using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Represents a breakpoint set in a LabVIEW VI.
	/// </summary>
	public class VIBreakpoint : Breakpoint
	{
		private const string ElementName = nameof(VIBreakpoint);

		private string _breakpointSourceModelIdentifier;

		/// <inheritdoc />
		public override XName XmlElementName => XName.Get(ElementName, VISourceModelNamespaces.VICurrent);

		/// <summary>
		/// Factory method to create instance from xml.
		/// </summary>
		/// <param name="elementCreateInfo">Information used to create the element.</param>
		/// <returns>New Breakpoint Instance</returns>
		[XmlParserFactoryMethod(ElementName, VISourceModelNamespaces.VICurrent)]
		public static VIBreakpoint Create(IElementCreateInfo elementCreateInfo)
		{
			var vBreakpoint = new VIBreakpoint();
			vBreakpoint.Init(elementCreateInfo);
			return vBreakpoint;
		}

		/// <summary>
		/// Creates a <see cref="VIBreakpoint"/> from an existing <see cref="VIProbe"/>.
		/// </summary>
		/// <param name="probe">Source probe.</param>
		/// <returns>The VIBreakpoint.</returns>
		public static VIBreakpoint CopyFrom(VIProbe probe)
		{
			// The envoy is copied in the initializer, after the constructor, so the OnEnvoyChanged
			// override registers the new breakpoint with the execution service.
			return new VIBreakpoint(probe)
			{
				Envoy = probe.Envoy
			};
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		private VIBreakpoint()
		{
		}

		/// <summary>
		/// Probe constructor
		/// </summary>
		/// <param name="probe">Instance of a probe</param>
		private VIBreakpoint(Probe probe) : base(probe)
		{
		}

		/// <summary>
		/// Attach the specified breakpoint to the connectable
		/// </summary>
		/// <param name="connectable">Connectable to attach the breakpoint</param>
		public VIBreakpoint(Connectable connectable)
			: this(connectable, SMPoint.InvalidSMPoint)
		{
		}

		/// <summary>
		/// Attach the specified breakpoint to the connectable
		/// </summary>
		/// <param name="connectable">Connectable to attach the breakpoint</param>
		/// <param name="position">Position of the breakpoint</param>
		public VIBreakpoint(Connectable connectable, SMPoint position)
			: base(connectable)
		{
			// SMPoint.InvalidSMPoint from the single-argument constructor marks a breakpoint with
			// no explicit position.
			Position = position;
		}

		/// <summary>
		/// Registers this breakpoint with the referenced file's execution service.
		/// This allows all debuggable functions that we can discover to be updated when the
		/// breakpoint's enabled property changes.
		/// </summary>
		private void RegisterWithExecutionService()
		{
			// Compute and cache the identifier for quick comparison.
			UpdateIdentifier();

			// Make sure debuggable functions are cloned. These may not exist yet, so we want to
			// make sure to register the request for clones.
			var executionService = ExecutionService;
			if (executionService != null)
			{
				executionService.RegisterRequestForAllCloneExecutablesToBeCreated();

				// Subscribe for updates to debuggables.
				// We can only set/clear breakpoints if a debuggable function exists.
				// The debuggable function collection is dynamic, and can be updated when the threads are restarted.
				executionService.DebuggableFunctionsCollectionChanged += SetOrClearBreakpointPropertyChangedHandler;

				// These execution services may not exist yet. For example, breakpoints will be
				// initialized before constant folding, so we should be able to discover and store
				// references to these. The user may also create methods by dropping
				// them onto the panel, in which case a breakpoint defined on a separate diagram will not be
				// discovered until the debuggables are created.
				executionService.DebuggableFunctionsLockedAccessor(debuggableFunctions =>
				{
					// If the breakpoint was enabled, toggle it now.
					if (Enabled)
					{
						// Runs under the service's lock so the collection cannot change while
						// breakpoints are being applied to it.
						SetBreakpointForDebuggables(debuggableFunctions);
					}
				});
			}
		}

		/// <summary>
		/// Handle changes in the debuggable functions.
		/// </summary>
		private void SetOrClearBreakpointPropertyChangedHandler(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Only additions matter here: removed debuggables no longer run the code, and existing
			// ones already carry the breakpoint state.
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				// Only the new items should be is debuggables.
				var debuggables = e.NewItems.Cast<IDebuggableFunction>();

				// Ensure breakpoints remain enabled if enabled
				if (Enabled)
				{
					SetBreakpointForDebuggables(debuggables);
				}
			}
		}

		/// <summary>
		/// Assign the breakpoints to these previously discovered debuggables.
		/// This can be used to set or clear breakpoints. Note that the enabled property must
		/// also be cleared to actually clear breakpoints.
		/// </summary>
		/// <param name="debuggables">The debuggables on which to set breakpoints.</param>
		private void SetBreakpointForDebuggables(IEnumerable<IDebuggableFunction> debuggables)
		{
			foreach (var debuggable in debuggables)
			{
				// The flattened identifier is computed by UpdateIdentifier, which
				// RegisterWithExecutionService runs before any set, so every debuggable receives
				// the same key that a later clear must match.
				debuggable.SetBreakpoint(_breakpointSourceModelIdentifier);
			}
		}

		/// <summary>
		/// Assign the breakpoints to these previously discovered debuggables.
		/// This can be used to set or clear breakpoints. Note that the enabled property must
		/// also be cleared to actually clear breakpoints.
		/// </summary>
		/// <param name="debuggables">The debuggables on which to set breakpoints.</param>
		private void ClearBreakpointForDebuggables(IEnumerable<IDebuggableFunction> debuggables)
		{
			// No identifier means this breakpoint never registered, so nothing was set on any
			// debuggable and there is nothing to clear.
			if (_breakpointSourceModelIdentifier == null)
			{
				return;
			}
			foreach (var debuggable in debuggables)
			{
				debuggable.ClearBreakpoint(_breakpointSourceModelIdentifier);
			}
		}

		/// <summary>
		/// Returns the associated execution service if available.
		/// </summary>
		public IExecutionService ExecutionService
		{
			get
			{
				// Attempt to find the execution service.
				if (Envoy != null)
				{
					// If it was registered with the envoy, just return it.
					var storedExecutionService = Envoy.QueryService<IExecutionService>().FirstOrDefault();
					// The service registered on the breakpoint's own envoy takes precedence over
					// one found through the owning library.
					if (storedExecutionService != null)
					{
						return storedExecutionService;
					}

					// If it was stored with the owning library that contains the element (if applicable), use it.
					var file = Element?.File;
					var owningLibrary = file == null ?
						null :
						ReferencedFileServiceHelpers.GetOwningReferencedFile(file as Element);
					var owningLibraryEnvoy = owningLibrary?.Envoy;
					if (owningLibraryEnvoy != null)
					{
						// Falls back to the file's owning referenced file, such as a library;
						// returns null when neither envoy offers the service.
						return owningLibraryEnvoy.QueryService<IExecutionService>().FirstOrDefault();
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Called before the breakpoint is deleted.
		/// </summary>
		protected override void OnDeleting()
		{
			// Runs while Envoy and ExecutionService can still be resolved, before the base
			// deletion takes the element out of the model.
			ClearDebuggables();
			base.OnDeleting();
		}

		/// <summary>
		/// Clear breakpoints on debuggables if possible and deregister with the execution service.
		/// </summary>
		private void ClearDebuggables()
		{
			var executionService = ExecutionService;
			if (executionService != null)
			{
				// Balances the clone request made in RegisterWithExecutionService, so each
				// registration is undone once on removal.
				executionService.UnregisterRequestForAllCloneExecutablesToBeCreated();
				executionService.DebuggableFunctionsLockedAccessor(debuggableFunctions =>
				{
					// Clear breakpoints on the DF if the breakpoint was being used.
					// Warning: Breakpoints should always be deleted before debuggable functions.
					if (debuggableFunctions != null && Enabled)
					{
						ClearBreakpointForDebuggables(debuggableFunctions);
					}
				});

				// Stop listening for updates to debuggables.
				executionService.DebuggableFunctionsCollectionChanged -= SetOrClearBreakpointPropertyChangedHandler;
			}
		}

		/// <summary>
		/// Called after the enabled property is changed.
		/// </summary>
		protected override void OnEnabledChanged()
		{
			base.OnEnabledChanged();
			var executionService = ExecutionService;
			if (executionService != null)
			{
				// The lock keeps this set or clear from interleaving with the Add handler, which
				// could otherwise set a breakpoint just after it was cleared.
				executionService.DebuggableFunctionsLockedAccessor(debuggableFunctions =>
				{
					if (Enabled)
					{
						SetBreakpointForDebuggables(debuggableFunctions);
					}
					else
					{
						ClearBreakpointForDebuggables(debuggableFunctions);
					}
				});
			}
		}

		/// <summary>
		/// Called when the element is removed
		/// </summary>
		protected override void OnElementRemoved(bool fromProjectClose)
		{
			//Always perform cleanup operations, but only for element deletion if not from project close.
			if (fromProjectClose)
			{
				ClearDebuggables();
			}
			base.OnElementRemoved(fromProjectClose);
		}

		/// <summary>
		/// Sets an envoy reference to the envoy of the appropriate load context.
		/// </summary>
		/// <param name="oldEnvoy">The original envoy.</param>
		protected override void OnEnvoyChanged(Envoy oldEnvoy)
		{
			base.OnEnvoyChanged(oldEnvoy);

			if (Envoy != null)
			{
				// Each envoy change registers again; a null envoy is skipped because
				// ExecutionService and UpdateIdentifier both depend on it.
				RegisterWithExecutionService();
			}
		}

		/// <summary>
		/// Called after a move or copy operation is performed. All source connectables do not exist at this point,
		/// and any breakpoints previously set are no longer usable.
		/// </summary>
		/// <param name="destinationConnectable">The new connectable.</param>
		protected override void ChangeConnectable(Connectable destinationConnectable)
		{
			base.ChangeConnectable(destinationConnectable);

			// Update source model identifiers that reference the connectable.
			if (destinationConnectable.State == ElementState.Preexisting)
			{
				if (Envoy != null)
				{
					var previousExecutionService = ExecutionService;
					if (previousExecutionService != null)
					{
						previousExecutionService.DebuggableFunctionsCollectionChanged -= SetOrClearBreakpointPropertyChangedHandler;
					}
					RegisterWithExecutionService();
				}
			}
		}

		/// <inheritdoc />
		protected override void OnAbsoluteNameChanged(object sender, EnvoyNameChangeEventArgs args)
		{
			base.OnAbsoluteNameChanged(sender, args);

			// Breakpoints set under the old identifier are cleared before the identifier is
			// recomputed from the new name.
			var previousExecutionService = ExecutionService;
			if (previousExecutionService != null && Enabled)
			{
				previousExecutionService.DebuggableFunctionsLockedAccessor(debuggableFunctions =>
				{
					ClearBreakpointForDebuggables(debuggableFunctions);
				});
			}
			UpdateIdentifier();
			if (previousExecutionService != null)
			{
				// Removed before re-registering so the handler is attached once;
				// RegisterWithExecutionService adds it again.
				previousExecutionService.DebuggableFunctionsCollectionChanged -= SetOrClearBreakpointPropertyChangedHandler;

				// Setting a breakpoint will update our identifier if enabled
				RegisterWithExecutionService();
			}
		}

		private void UpdateIdentifier()
		{
			// The identifier combines the envoy's extended qualified name with ConnectableId, so a
			// rename or a change of connectable yields a different string.
			var collection = new SourceModelIdCollection(
				ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(Envoy).CreateContentName(ConnectableId));
			_breakpointSourceModelIdentifier = SourceModelIdCollectionWrapper.ConvertToFlattenedString(collection);
		}
	}
}
