using NationalInstruments.DataTypes;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Represents the documentation for a <see cref="NativeMethodCall"/>.
	/// </summary>    
	public class NativeMethodCallDocumentation : IDocumentation
	{
		private readonly NativeMethodCall _node;

		/// <summary>
		/// Initializes a new instance of the <see cref="NativeMethodCallDocumentation"/> class.
		/// </summary>
		/// <param name="node">The node.</param>
		public NativeMethodCallDocumentation(NativeMethodCall node)
		{
			_node = node;
		}

		/// <summary>
		/// Returns the name of the <see cref="NativeMethodCall"/> node.
		/// </summary>
		public string Name
		{
			get
			{   
				// With no target selected, a localized fallback name is shown instead of a
				// signature.
				if (_node.SelectedMethodCallTarget != null)
				{
					// If specified on diagram use the specified path and name.  Otherwise, use the default generated path and name.
					if (_node.SelectedMethodCallTarget.Signature.GetSpecifyPathOnDiagram()) // Use the specified path and name.
					{
						return _node.SelectedMethodCallTarget.Signature.GetName();
					}
					else // Use the default generated path and name.
					{
                        return _node.SelectedMethodCallTarget.Signature.GetLibraryPath() + ":" + _node.SelectedMethodCallTarget.Signature.GetName();
                    }
				}
				else
				{
					return LocalizedStrings.VITriggerFeedbackMessages_NativeMethodCallDocumentation_Name;
				}
			}
		}

		/// <summary>
		/// Returns the description of the <see cref="NativeMethodCall"/> node.
		/// </summary>
		public string Description
		{
			// No description is offered for these nodes, so an empty string is always returned
			// rather than null.
			get { return string.Empty; }
		}

		/// <summary>
		/// Returns the instance name of the <see cref="NativeMethodCall"/> node - same as for name.
		/// </summary>
		public string InstanceName
		{
			// Computed each time from Name, so it follows changes to the selected target.
			get { return Name; }
		}        
	}
}
