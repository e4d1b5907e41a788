using System.Collections.Specialized;

namespace NationalInstruments.DotNET.Common
{
	/// <summary>
	/// A .NET class library that the add-ins can reference in a project, as its library file (.msl) describes it, and
	/// whether it is selected for the project.
	/// </summary>
	public class DotNETComponent
	{
		private bool m_Selected;
		private bool m_LoadedSelected;

		public DotNETComponent()
		{
			Name = string.Empty;
			Title = string.Empty;
			Description = string.Empty;
			Path = string.Empty;
			Namespaces = new StringCollection();
			Dependencies = new StringCollection();
			DependencyComponentList = new DotNETComponentList();
			DependentComponentList = new DotNETComponentList();
		}

		/// <summary>
		/// The assembly's simple name, as a project's reference names it.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Where the component stands in the component view: its levels separated by '/'.
		/// </summary>
		public string Title { get; set; }

		public string Description { get; set; }

		/// <summary>
		/// The assembly's file; empty when the library is described but not installed.
		/// </summary>
		public string Path { get; set; }

		/// <summary>
		/// True for a library the user chooses; false for one that other libraries bring along.
		/// </summary>
		public bool Visible { get; set; }

		public bool SelectedByDefault { get; set; }

		/// <summary>
		/// True when the library's types need a license file entry in the project.
		/// </summary>
		public bool Licensed { get; set; }

		/// <summary>
		/// True when the component can't be selected: it or a library it needs is not installed.
		/// </summary>
		public bool Inactive { get; set; }

		/// <summary>
		/// The namespaces a Visual Basic project imports with the library.
		/// </summary>
		public StringCollection Namespaces { get; private set; }

		/// <summary>
		/// The names of the libraries it needs.
		/// </summary>
		public StringCollection Dependencies { get; private set; }

		/// <summary>
		/// The installed components it needs.
		/// </summary>
		public DotNETComponentList DependencyComponentList { get; private set; }

		/// <summary>
		/// The components that need it.
		/// </summary>
		public DotNETComponentList DependentComponentList { get; private set; }

		/// <summary>
		/// Whether the library is to be referenced by the project.
		/// </summary>
		public bool Selected
		{
			get { return m_Selected; }
			set { m_Selected = value; }
		}

		/// <summary>
		/// True when the selection differs from the one the component was loaded with.
		/// </summary>
		public bool Dirty
		{
			get { return m_Selected != m_LoadedSelected; }
		}

		// The selection the component is loaded with.
		internal void LoadSelection(bool selected)
		{
			m_Selected = selected;
			m_LoadedSelected = selected;
		}
	}
}
