using System.Security.Permissions;
using NationalInstruments.MeasurementStudio.Text;

namespace NationalInstruments.MeasurementStudio.AssistantFramework
{
	/// <summary>
	/// Represents a recipe parameter.
	/// </summary>
	[StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = Config.PublicKey)]
	public class Parameter
	{
		string _name;
		string _linkName;
		int _linkTemplateIndex;

		/// <summary>
		/// Initializes a new instance of the Parameter class using the specified 
		/// name, link name, and link template index.
		/// </summary>
		/// <param name="name">A <see cref="string"/> specifying the parameter's name.</param>
		/// <param name="linkName">A <see cref="string"/> specifying the link name.</param>
		/// <param name="linkTemplateIndex">An <see cref="int"/> specifying the link 
		/// template index.</param>
		public Parameter(string name, string linkName, int linkTemplateIndex)
		{
			// Both names must be non-empty. A native parameter with an empty name or link name
			// makes the whole Recipe construction throw.
			ParameterCheck.ValidateNotEmpty(name, "name");
			ParameterCheck.ValidateNotEmpty(linkName, "linkName");
			// The index must be zero or more. Recipe casts a native uint to int, so a stored value
			// above int.MaxValue wraps to a negative number and is rejected here.
			ParameterCheck.ValidateRange(linkTemplateIndex, 0, int.MaxValue, "linkTemplateIndex");
			
			_name = name;
			_linkName = linkName;
			_linkTemplateIndex = linkTemplateIndex;
		}

		/// <summary>
		/// Gets the parameter's name.
		/// </summary>
		public string Name
		{
			get { return _name; }
		}
		/// <summary>
		/// Gets the link name.
		/// </summary>
		public string LinkName
		{
			get { return _linkName; }
		}
		/// <summary>
		/// Gets the link template index.
		/// </summary>
		public int LinkTemplateIndex
		{
			get { return _linkTemplateIndex; }
		}
	}
}
