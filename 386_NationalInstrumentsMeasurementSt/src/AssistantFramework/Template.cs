using System.Security.Permissions;
using NationalInstruments.MeasurementStudio.Text;

namespace NationalInstruments.MeasurementStudio.AssistantFramework
{
	/// <summary>
	/// Represents a code template.
	/// </summary>
	[StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = Config.PublicKey)]
	public class Template
	{
		string _library;
		string _name;
		TemplateValue[] _values;
		TemplateLink[] _links;

		/// <summary>
		/// Initializes a new instance of the Template class using the specified
		/// library, name, values, and links.
		/// </summary>
		/// <param name="library">A <see cref="string"/> specifying the name of the 
		/// template's library.</param>
		/// <param name="name">A <see cref="string"/> specifying the template's name.</param>
		/// <param name="values">An array of type <see cref="TemplateValue"/> specifying the 
		/// template's values.</param>
		/// <param name="links">An array of type <see cref="TemplateLink"/> specifying the 
		/// template's links.</param>
		public Template(string library, string name, TemplateValue[] values, TemplateLink[] links)
		{
			// Library may be an empty string but never null, while the name must be non-empty.
			// Recipe passes whatever the native library name holds, so an empty library name is
			// allowed through.
			ParameterCheck.ValidateNotNull(library, "library");
			ParameterCheck.ValidateNotEmpty(name, "name");
			ParameterCheck.ValidateNotNull(values, "values");
			ParameterCheck.ValidateNotNull(links, "links");
			
			// The arrays are stored by reference, not copied, so changes made through Values or
			// Links by any holder are seen by every other holder.
			_library = library;
			_name = name;
			_values = values;
			_links = links;
		}

		/// <summary>
		/// Gets the name of the template's library.
		/// </summary>
		public string Library
		{
			get { return _library; }
		}
		/// <summary>
		/// Gets the template's name.
		/// </summary>
		public string Name
		{
			get { return _name; }
		}
		/// <summary>
		/// Gets the template's values.
		/// </summary>
		public TemplateValue[] Values
		{
			get { return _values; }
		}
		/// <summary>
		/// Gets the template's links.
		/// </summary>
		public TemplateLink[] Links
		{
			get { return _links; }
		}
	}
}
