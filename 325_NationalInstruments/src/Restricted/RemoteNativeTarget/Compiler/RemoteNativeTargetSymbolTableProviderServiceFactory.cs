/*
 * Supplies the conditional-disable symbols CPU, OS, TARGET_BITNESS and TARGET_TYPE for a remote
 * native target. The factory has the host create the service. On attach, the service reads the
 * target code id from the envoy's compiler services and maps it to four strings. It then swaps in
 * a fresh table holding those strings. On detach, the table is cleared to null.
 */
using System;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;
using NationalInstruments.ExecutionFramework;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.NativeTarget;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
	/// <summary>
	/// The symbol table provider factory for a VI targeted remote native VI.
	/// </summary>
	[BindsToKeyword("RemoteExecutionTarget")]
	[BindsToKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
	[ExportEnvoyServiceFactory(typeof(ISymbolTableProvider))]
	public class RemoteNativeTargetSymbolTableProviderServiceFactory : EnvoyServiceFactory
	{
		/// <summary>
		/// Creates the symbol table provider service.
		/// </summary>
		/// <returns>The symbol table provider service.</returns>
		protected override EnvoyService CreateService()
		{
			return Host.CreateInstance<RemoteNativeTargetSymbolTableProviderService>();
		}
	}

	internal class RemoteNativeTargetSymbolTableProviderService : EnvoyService, ISymbolTableProvider
	{
		private IReadOnlySymbolTable _symbolTable;

		/// <summary>
		/// The accessors do nothing, so subscribers are never notified; the table changes only when
		/// the service attaches.
		/// </summary>
		public event EventHandler<SymbolChangedEventArgs> SymbolChanged
		{
			add { }
			remove { }
		}

		public SymbolTableProviderLevel Level
		{
			get { return default(SymbolTableProviderLevel); }
		}

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Implied not null. ServiceFactory.")]
		public RemoteNativeTargetSymbolTableProviderService()
		{
			_symbolTable = ReadOnlySymbolTable.Empty; //this is replaced on attach with the table for the project. Can never get used because calling attach is required.
		}

		public IReadOnlySymbolTable SymbolTableForChildren
		{
			get { return _symbolTable; }
		}

		public IReadOnlySymbolTable SymbolTableForAssociatedEnvoy
		{
			get { return SymbolTableForChildren; }
		}

		protected override void OnDetach(Envoy associatedEnvoy)
		{
			// Until the next attach, SymbolTableForChildren and SymbolTableForAssociatedEnvoy
			// return null.
			_symbolTable = null;
			base.OnDetach(associatedEnvoy);
		}

		protected override void OnAttached(Envoy associatedEnvoy)
		{
			// Keeps the table non-null while base.OnAttached runs; the final table assigned below
			// replaces it.
			_symbolTable = _symbolTable ?? SymbolTable.Create();
			base.OnAttached(associatedEnvoy);

			// These stay empty when there is no compiler service or the code id is unknown, and
			// the symbols are still added with empty values.
			string target_cpu = string.Empty;
			string target_os = string.Empty;
			string target_bitness = string.Empty;
			string target_type = string.Empty;
			// Only the first compiler service found is consulted.
			var compilerServicesService = associatedEnvoy.QueryService<ITargetCompilerServices>().FirstOrDefault();
			if (compilerServicesService != null)
			{
				var targetCodeId = compilerServicesService.Compiler.TargetCodeId;
				// For example, kArmCodeID yields CPU "ARM", OS "Linux", TARGET_BITNESS "32" and
				// TARGET_TYPE "RT".
				switch (targetCodeId)
				{
					case CodeId.kx86Linux64CodeID:
						target_cpu = "x64";
						target_os = "Linux";
						target_bitness = "64";
						target_type = "RT";
						break;
					case CodeId.kArmCodeID:
						target_cpu = "ARM";
						target_os = "Linux";
						target_bitness = "32";
						target_type = "RT";
						break;
					case CodeId.kx86Win64CodeID:
						target_cpu = "x64";
						target_os = "Win";
						target_bitness = "64";
						target_type = "Windows";
						break;
					default:
						// An unknown code id is logged rather than thrown, so attach still
						// completes.
						Log.ReportError(1273272893, $"{nameof(CodeId)} value {targetCodeId} is not valid");
						break;
				}
			}

			// A new table is built on each attach, so symbols from an earlier attach are not
			// carried over.
			var symbolTable = SymbolTable.Create();
			symbolTable.Add(new Symbol("CPU", target_cpu, SymbolType.ReservedConditionalDisableSymbol));
			symbolTable.Add(new Symbol("OS", target_os, SymbolType.ReservedConditionalDisableSymbol));
			symbolTable.Add(new Symbol("TARGET_BITNESS", target_bitness, SymbolType.ReservedConditionalDisableSymbol));
			symbolTable.Add(new Symbol("TARGET_TYPE", target_type, SymbolType.ReservedConditionalDisableSymbol));

			_symbolTable = symbolTable;
		}
	}
}
