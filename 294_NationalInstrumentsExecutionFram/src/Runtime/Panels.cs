using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Markup;
using NationalInstruments.Core;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// The panel of a running executable, shown while it runs.
	/// </summary>
	public interface IRuntimePanel
	{
		/// <summary>Gets whether the panel can be shown again for another run of its executable.</summary>
		bool CanBeReusedInDifferentExecutions { get; }

		/// <summary>Puts the panel's content (loaded from the executable's panel description) into the panel.</summary>
		void AddContent(PlatformVisual content, ITopLevelPanelExecutable executable);

		/// <summary>A value of the executable's dataspace changed.</summary>
		void DataspacePropertyChanged(string name, object oldValue, object newValue);

		/// <summary>Gets the runtime's reference to a control of the panel, registering the control when it has none yet.</summary>
		ControlReference GetControlReferenceForControl(PlatformVisual control);

		/// <summary>Gets the runtime's reference to a window that shows the panel.</summary>
		ControlReference GetWindowReference(System.Windows.Window window);

		/// <summary>Hands an event of one of the panel's objects to the running executable; the result is the event's returned data.</summary>
		System.Threading.Tasks.Task<NationalInstruments.DataValues.ICluster> OccurEventAsync(uint instanceId, uint eventTypeId, object eventData, string runtimeDataType, bool mustCompletedBeforeAbort = false);

		/// <summary>Completes the panel's outstanding user interface events before its executable stops (its values are then read back).</summary>
		void PreparePanelForExecutionStop();
	}

	/// <summary>
	/// A runtime panel that takes part in updating dataspace values.
	/// </summary>
	public interface IRuntimePanel2 : IRuntimePanel
	{
		/// <summary>Whether the panel starts updating the named dataspace value itself.</summary>
		bool BeginUpdateDataspaceProperty(string name);
	}

	/// <summary>
	/// Initializes each runtime panel that an executable creates (exported, shared).
	/// </summary>
	public interface IInitializeRuntimePanel
	{
		/// <summary>Initializes the panel.</summary>
		void InitializePanel(IRuntimePanel panel);
	}

	/// <summary>
	/// An executable with a panel.
	/// </summary>
	public interface IPanelExecutable : IExecutable
	{
		/// <summary>Gets the panel shown now, or null.</summary>
		IRuntimePanel ActivePanel { get; }

		/// <summary>Gets whether the panel's owner would release it to a new owner.</summary>
		bool CanTakeOwnershipOfPanel { get; }

		/// <summary>Finds the panel, or creates it, for an owner.</summary>
		IRuntimePanel FindOrCreatePanel(IRuntimePanelOwner owner);

		/// <summary>Gets the panels of the executables that call this one.</summary>
		IEnumerable<IRuntimePanel> FindCallerPanels();

		/// <summary>Gets the executable's data.</summary>
		IDataspace Dataspace { get; }

		/// <summary>Raised when the panel's owner changed.</summary>
		event EventHandler<PanelOwnershipChangedEventArgs> PanelOwnershipChanged;

		/// <summary>The panel was shown.</summary>
		void OnPanelShown();

		/// <summary>The panel was closed.</summary>
		void OnPanelClosed();
	}

	/// <summary>
	/// A top-level executable with a panel.
	/// </summary>
	public interface ITopLevelPanelExecutable : ITopLevelExecutable, IPanelExecutable, INotifyPanelOwnershipChanged
	{
		/// <summary>Gets the name of the compiled artifact this executable runs (the one name of both base interfaces).</summary>
		new CompilableDefinitionName CompiledName { get; }

		/// <summary>Gets the composition host the executable runs in.</summary>
		NationalInstruments.Composition.ICompositionHost Host { get; }

		/// <summary>Raised when the executable stopped running.</summary>
		event EventHandler<ExecutionStoppedEventArgs> ExecutionStopped;

		/// <summary>Raises an event of one of the panel's objects in the running executable; the result is the event's returned data.</summary>
		System.Threading.Tasks.Task<NationalInstruments.DataValues.ICluster> OccurEventAsync(uint instanceId, uint eventTypeId, object eventData, string runtimeDataType, bool mustCompletedBeforeAbort);
	}

	/// <summary>
	/// The owner of a runtime panel changed.
	/// </summary>
	public class PanelOwnershipChangedEventArgs : EventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public PanelOwnershipChangedEventArgs(IRuntimePanelOwner oldOwner, IRuntimePanelOwner newOwner)
		{
			OldOwner = oldOwner;
			NewOwner = newOwner;
		}

		/// <summary>Gets the owner before the change.</summary>
		public IRuntimePanelOwner OldOwner { get; }

		/// <summary>Gets the owner after the change.</summary>
		public IRuntimePanelOwner NewOwner { get; }
	}

	/// <summary>
	/// A runtime panel was asked for by a new owner while its owner would not release it.
	/// </summary>
	public class RuntimePanelOwnerException : InvalidOperationException
	{
		/// <summary>Creates the exception.</summary>
		public RuntimePanelOwnerException(string message)
			: base(message)
		{
		}
	}

	/// <summary>
	/// The named data of a running executable; the periodic update manager brings its values up to date.
	/// </summary>
	public interface IDataspace : INotifyPropertyChanged, IPeriodicUpdateListener
	{
		/// <summary>Gets the names of the values.</summary>
		IEnumerable<string> PropertyNames { get; }

		/// <summary>Whether the dataspace holds any value.</summary>
		bool Any();

		/// <summary>Gets a value.</summary>
		object GetPropertyValue(string propertyName);

		/// <summary>Sets a value.</summary>
		void SetPropertyValue(string propertyName, object value);

		/// <summary>Keeps the values up to date until the returned object is disposed.</summary>
		IDisposable EnsureDataAvailability();

		/// <summary>Sets a value back to its default.</summary>
		void ReinitializeToDefaultPropertyValue(string propertyName);
	}

	/// <summary>
	/// One named value of a dataspace that a panel binds to.
	/// </summary>
	public interface IBindableData : INotifyPropertyChanged
	{
		/// <summary>Gets the name of the value.</summary>
		string Name { get; }

		/// <summary>Gets the value.</summary>
		object Value { get; }

		/// <summary>Sets the value.</summary>
		void SetValue(object newValue);
	}

	/// <summary>
	/// Loads the panels of executables.
	/// </summary>
	public static class ExecutionHelper
	{
		/// <summary>
		/// Loads the object that a XAML text describes.
		/// </summary>
		public static object XamlLoad(string xamlValue)
		{
			return XamlReader.Parse(xamlValue);
		}
	}
}

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// A dataspace kept in the native runtime's memory: its properties (the values of a running function's data
	/// items) read and written by name (315's NativeDataspace and 260's Vireo dataspace implement them; 309's
	/// NativeDataspaceWrapper reads and writes through them).
	/// </summary>
	public interface INativeDataspace
	{
		/// <summary>Gets the names of the dataspace's properties.</summary>
		System.Collections.Generic.IEnumerable<string> PropertyNames { get; }

		/// <summary>Reads a property's value.</summary>
		object GetPropertyValue(string propertyName);

		/// <summary>Writes a property's value.</summary>
		void SetPropertyValue(string propertyName, object value);

		/// <summary>Brings the dataspace's values up to date.</summary>
		void Update(PeriodicUpdateCondition condition);
	}
}
