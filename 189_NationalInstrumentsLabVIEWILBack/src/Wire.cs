using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
	{
	/// <summary>
	/// A wire is attached to exactly one input terminal and can have 0 or more output terminals.
	/// </summary>
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
	internal class Wire : Element
		{
		#region private members
		#region storing the wire
		/// <summary>
		/// A wire is stored either in a local or in a data context field, never in both;
		/// UsesLocalStorage treats a null _field as local storage.
		/// </summary>
		private LocalBuilder _local;
		private UnserializedDataContextField _field;
		/// <summary>
		/// This is set by DetermineUsage when the wire crosses globs, and it becomes _field only
		/// once storage is allocated.
		/// </summary>
		private UnserializedDataContextField _stagedField;
		#endregion
		#endregion

		/// <summary>
		/// Constructor for a Wire.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="inputTerminal"></param>
		internal Wire(Element parent, Terminal inputTerminal) : base(parent, "Wire", null)
			{
			OutputTerminals = new List<Terminal>();
			InputTerminal = inputTerminal;
			_local = null;
			_field = null;
			_stagedField = null;
			}

		/// <summary>
		/// The InputTerminal is the one that the value carried on this wire comes from.
		/// </summary>
		public Terminal InputTerminal { get; private set; }

		/// <summary>
		/// These are the Terminals that this wire delivers its value to.
		/// </summary>
		internal IList<Terminal> OutputTerminals { get; private set; }

		private ILGeneratorWrapper ILGenerator
			{
			get
				{
				//if this wire is a child of a glob then get the ILGeneratorWrapper from the glob
				var glob = Parent as Glob;
				if (glob != null)
					{
					return glob.ILGenerator;
					}
				//if this wire is a child of a diagram then get the ILGeneratorWrapper from the diagram
				var diagram = (Diagram)Parent;
				return diagram.ILGenerator;
				}
			}

		private bool IsStorageAllocated
			{
			get { return _local != null || _field != null; }
			}

		/// <summary>
		/// "Is this Wire using local storage?"
		/// If the wire doesn't use a DataContextField, then it uses local storage.
		/// </summary>
		internal bool UsesLocalStorage
			{
			get { return _field == null; }
			}

		/// <summary>
		/// Call this method to declare a new chunk of storage for this Wire.
		/// </summary>
		internal void AllocateStorage()
			{
			// A staged field wins over a local, so a wire that crosses globs is kept in the data
			// context where every glob method can reach it.
			if (_stagedField != null)
				{
				_field = _stagedField;
				return;
				}

			// Allocate a local.
			_local = ILGenerator.DeclareLocal(InputTerminal.TerminalType.CompiledType);
			}

		/// <summary>
		/// Shares the local info with a wire that has the same data. 
		/// This method is necessary to handle simple cases where two wires are involved when
		/// sending values over wires that have the same datatype.
		/// For example, if the output from the Normalize 1D Array Math.Algorithms.dll Vi is connected directly to the Indicator, normally
		/// there would be two wires -- the constant input wire to the Normalize method and the 
		/// NormalizedArray wire that directly connects the output of the Normalize method to the 
		/// Normalized Array indicator. This method will share the actual storage so that in ILCompile,
		/// only one value is set and used.
		/// </summary>
		internal void ShareWireStorage(Wire otherWire)
			{
			// Both storage slots are copied, so this wire reads and writes the same local or field
			// as the other wire, including null if the other wire has no storage yet.
			_local = otherWire._local;
			_field = otherWire._field;
			}

		/// <summary>
		/// Generates IL for loading a wire either by value or by reference
		/// </summary>
		/// <param name="generator">The generator.</param>
		/// <param name="isByReference">If set to <c>true</c> [is by reference].</param>
		public void LoadValueOrReference(ILGeneratorWrapper generator, bool isByReference)
			{
			if (UsesLocalStorage)
				{
				generator.LoadLocal(_local, isByReference);
				}
			else
				{
				if (isByReference)
					{
					// InternalDataContext
					// ->field
					generator.LoadDataContextOntoStack();
					// A field address is taken off the data context instance, because the field is
					// shared between glob methods rather than local to one of them.
					generator.Emit(OpCodes.Ldflda, _field.FieldBuilder);
					}
				else
					{
					_field.LoadOnStack(generator);
					}
				}
			}


		/// <summary>
		/// Generate IL for loading a wire
		/// </summary>
		public void LoadOnStack(ILGeneratorWrapper generator)
			{
			LoadValueOrReference(generator, false);
			}

		/// <summary>
		/// Generate IL for storeing a wire
		/// </summary>
		public void StoreFromStack(ILGeneratorWrapper generator)
			{
			// Storage is allocated lazily on the first store, for wires that DetermineUsage has
			// not yet run on.
			if (!IsStorageAllocated)
				{
				AllocateStorage();
				}

			if (UsesLocalStorage)
				{
				generator.StoreLocal(_local);
				}
			else
				{
				_field.StoreFromStack(generator);
				}
			}

		/// <summary>
		/// Determine the usage of this wire.
		/// If this wire crosses globs, it has to be put into a field.
		/// Otherwise, it can be kept as a local variable.
		/// </summary>
		internal void DetermineUsage()
			{
			var acrossGlobs = false;
			var glob = InputTerminal.Node.ParentGlob;
			foreach (var ot in OutputTerminals)
				{
				// Crossing into any glob other than the source node's glob forces field storage; a
				// wire with no output terminals stays local.
				if (ot.Node.ParentGlob != glob)
					{
					acrossGlobs = true;
					break;
					}
				}
			if (acrossGlobs)
				{
				_stagedField = new UnserializedDataContextField(FindParentOfType<VirtualInstrument>(), "wire", InputTerminal.TerminalType);
				}
			// Allocate the storage now.
			AllocateStorage();
			}
		}
	}
