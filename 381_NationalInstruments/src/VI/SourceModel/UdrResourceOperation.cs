namespace NationalInstruments.VI.SourceModel
{
	using NationalInstruments.SourceModel;

	/// <summary>
	/// The operations that can be performed on resources, either project or
	/// private block diagram, that are managed by the UDR system.
	/// </summary>
	public enum UdrResourceOperationType
	{
		/// <summary>
		/// Adding a UDR resource (project/BD)
		/// </summary>
		AddResource,

		/// <summary>
		/// Deleting a UDR resource (project/BD)
		/// </summary>
		RemoveResource,

		/// <summary>
		/// Renaming a UDR resource (project/BD)
		/// </summary>
		RenameResource
	}

	/// <summary>
	/// This class represents an <see cref="UdrResourceOperationType"/> on
	/// a UDR resource (VI that represents a project or private block diagram item)
	/// that is managed by the UDR settings system.
	/// </summary>
	public class UdrResourceOperation
	{
		/// <summary>
		/// Gets or sets the <see cref="UdrResourceOperationType"/> to be performed on this resource.
		/// </summary>
		public UdrResourceOperationType OperationType { get; set; }

		/// <summary>
		/// Gets or sets the name of the UDR resource subject to this operation.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Gets the old (previous) name of the resource. In the case of
		/// rename operations, Name will be the new name, and Old Name
		/// will be the previous name.
		/// </summary>
		public string OldName { get; private set; }

		/// <summary>
		/// Gets or sets the public compiled name for this resource.
		/// </summary>
		public string CompiledName { get; set; }

		/// <summary>
		/// Gets the name we have in the UDR definition.
		/// </summary>
		public string UdrClassName { get; private set; }

		/// <summary>
		/// Gets the name of the namespace in the UDR definition.
		/// </summary>
		public string UdrNamespaceName { get; private set; }

		/// <summary>
		/// Private constructor for the UDR resource operation.
		/// </summary>
		/// <param name="type">Type of operation to perform.</param>
		/// <param name="name">The name of the UDR that is the subject of the operation.</param>
		/// <param name="compiledName">The public compiled name of the resource.</param>
		/// <param name="udrClassName">String name of the corresponding UDR item, if any.</param>
		/// <param name="udrNamespaceName">String name of the namespace that contains the corresponding UDR item, if any.</param>
		private UdrResourceOperation(UdrResourceOperationType type, string name, string compiledName, string udrClassName, string udrNamespaceName)
		{
			this.OperationType = type;
			this.Name = name;
			this.CompiledName = compiledName;
			// OldName starts empty and is only filled by HandleRenameTransaction, so it stays
			// empty for add and remove operations.
			this.OldName = string.Empty;

			this.UdrClassName = udrClassName;
			this.UdrNamespaceName = udrNamespaceName;
		}

		/// <summary>
		/// Factory method that instantiates a UDR resource operator.
		/// </summary>
		/// <param name="type">Type of operation to perform.</param>
		/// <param name="name">The name of the UDR that is the subject of the operation.</param>
		/// <param name="compiledName">The public compiled name of the resource.</param>
		/// <param name="udrClassName">String name of the corresponding UDR item, if any.</param>
		/// <param name="udrNamespaceName">String name of the namespace that contains the corresponding UDR item, if any.</param>
		public static UdrResourceOperation Create(UdrResourceOperationType type, string name, string compiledName, string udrClassName, string udrNamespaceName)
		{
			return new UdrResourceOperation(type, name, compiledName, udrClassName, udrNamespaceName);
		}

		/// <summary>
		/// Short form of the same factory (since name and compiled name are not needed)
		/// </summary>
		/// <param name="type">Type of operation to perform.</param>
		/// <param name="udrClassName">String name of the corresponding UDR item, if any.</param>
		/// <param name="udrNamespaceName">String name of the namespace that contains the corresponding UDR item, if any.</param>
		public static UdrResourceOperation Create(UdrResourceOperationType type, string udrClassName, string udrNamespaceName)
		{
			// Name and CompiledName become empty strings rather than null, so callers can read
			// them without null checks.
			return Create(type, string.Empty, string.Empty, udrClassName, udrNamespaceName);
		}

		/// <summary>
		/// Syncs the state of a VI rename operation that occurred after the VI was registered
		/// and mapped to the UDR.
		/// </summary>
		/// <param name="oldName">Old name of the VI.</param>
		/// <param name="newName">New name of the VI.</param>
		/// <param name="oldCompiledName">Old compiled name of the VI.</param>
		/// <param name="newCompiledName">New compiled name of the VI.</param>
		/// <param name="reason">The reason for the transaction.</param>
		public void HandleRenameTransaction(
			string oldName,
			string newName,
			string oldCompiledName,
			string newCompiledName,
			TransactionChangeReason reason)
		{
			// On undo the rename runs backwards: with old "A" and new "B", Name becomes "A" and
			// OldName "B", so OldName always holds the name being left behind.
			if (reason == TransactionChangeReason.Undo)
			{
				// CompiledName goes back to the old compiled name, keeping it paired with Name.
				this.Name = oldName;
				this.OldName = newName;
				this.CompiledName = oldCompiledName;
			}
			else
			{
				// For any reason other than undo, including redo, the rename is applied forward.
				this.Name = newName;
				this.OldName = oldName;
				this.CompiledName = newCompiledName;
			}
		}
	}
}
