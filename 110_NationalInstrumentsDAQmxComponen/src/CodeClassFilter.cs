using System;
using System.Collections.Generic;
using NationalInstruments.MeasurementStudio;
using EnvDTE;

namespace NationalInstruments.DAQmx.ComponentModel.Design
{
	/// <summary>
	/// Subclasses decide through IsMatch which classes of a project's code model are collected by
	/// FilterClasses.
	/// </summary>
	internal abstract class CodeClassFilter
	{
		protected CodeClassFilter()
		{
		}

		/// <summary>
		/// Determines if the specified CodeClass matches the filter.
		/// </summary>
		public abstract bool IsMatch(CodeClass element);

		/// <summary>
		/// Creates a Code Class filter to filter classes that are inherited from the specified base class.
		/// Abstract types are filtered out.
		/// </summary>
		/// <param name="baseClassName">The full name of the base class.</param>
		public static CodeClassFilter CreateBaseClassFilter(string baseClassName)
		{
			ParameterCheck.ValidateNotEmpty(baseClassName, "baseClassName");

			return new BaseClassCodeElementFilter(baseClassName);
		}

		/// <summary>
		/// All items and sub-items are searched including folders.  The 
		/// CodeClass does not need to implement code for a match. 
		/// Nested classes are also filtered.
		/// </summary>
		/// <param name="project">The project being searched.</param>
		/// <param name="filter">The filter to match against a CodeElement.</param>
		public static CodeClass[] FilterClasses(Project project, CodeClassFilter filter)
		{
			ParameterCheck.ValidateNotNull(project, "project");
			ParameterCheck.ValidateNotNull(filter, "filter");
	
			List<CodeClass> filteredClasses = new List<CodeClass>();

			ProjectItems projectItems = project.ProjectItems;
			if (projectItems != null)
				FilterClasses(projectItems, filter, filteredClasses);

			// Sort the classes by fully qualified name.
			filteredClasses.Sort(CodeClassNameComparison);

			return filteredClasses.ToArray();
		}

		/// <summary>
		/// All items and sub-items of an EnvDTE project searched for a Code Class inherited from the specified base class.
		/// </summary>
		/// <param name="project">An EnvDTE project to search.</param>
		/// <param name="baseType">The base Type method return types must derive from.</param>
		public static CodeClass[] FilterClassesByBaseClass(Project project, Type baseType)
		{
			ParameterCheck.ValidateNotNull(project, "project");
			ParameterCheck.ValidateNotNull(baseType, "baseType");

			return FilterClassesByBaseClass(project, baseType.FullName);
		}

		/// <summary>
		/// All items and sub-items of an EnvDTE project searched for a Code Class inherited from the specified base class.
		/// </summary>
		/// <param name="project">An EnvDTE project to search.</param>
		/// <param name="baseClass">The fully qualifed name of the base class.</param>
		public static CodeClass[] FilterClassesByBaseClass(Project project, string baseClassName)
		{
			ParameterCheck.ValidateNotNull(project, "project");
			ParameterCheck.ValidateNotEmpty(baseClassName, "baseClassName");

			// Create the filter and find the matching classes.
			CodeClassFilter filter = CodeClassFilter.CreateBaseClassFilter(baseClassName);
			return CodeClassFilter.FilterClasses(project, filter);
		}

		/// <summary>
		/// Recursively iterates throught the collection of ProjectItems.
		/// </summary>
		private static void FilterClasses(ProjectItems projectItems, CodeClassFilter filter, ICollection<CodeClass> filteredClasses)
		{
			ParameterCheck.ValidateNotNull(projectItems, "projectItems");
			ParameterCheck.ValidateNotNull(filter, "filter");
			ParameterCheck.ValidateNotNull(filteredClasses, "filteredClasses");

			// Any exception stops enumeration of this collection only; matches collected before it
			// are kept and nothing is reported to the caller.
			try
			{
				foreach(ProjectItem projectItem in projectItems)
				{
					// Classes at file level, inside namespaces and nested inside other classes are
					// visited here.
					if (projectItem == null)
						continue;
				
					// Process the code model of the project item.
					FileCodeModel codeModel = DesignUtility.GetCodeModel(projectItem);
					if (codeModel != null)
					{
						CodeElements codeElements = codeModel.CodeElements;
						if (codeElements != null)
						{
							FilterClasses(codeElements, filter, filteredClasses);
						}
					}

					// Process the sub project items of the project item.
					ProjectItems projectSubItems = projectItem.ProjectItems;
					if (projectSubItems != null)
						FilterClasses(projectSubItems, filter, filteredClasses);
				}
			}
			catch (Exception)
			{
				// Ignore erorrs when enumerate the project items.
			}
		}

		/// <summary>
		/// Recursively iterates throught the collection of CodeClasses.
		/// </summary>
		private static void FilterClasses(CodeElements elements, CodeClassFilter filter, ICollection<CodeClass> filteredClasses)
		{
			ParameterCheck.ValidateNotNull(elements, "elements");
			ParameterCheck.ValidateNotNull(filter, "filter");
			ParameterCheck.ValidateNotNull(filteredClasses, "filteredClasses");

			// Other element kinds, such as interfaces or enums, are skipped.
			foreach(CodeElement element in elements)
			{
				if(element is CodeClass)
				{
					CodeClass classElement = (CodeClass) element;
		
					if (filter.IsMatch(classElement))
					{
						// Check if the filtered item already in filteredClasses.  
						if (!FilteredClassesContains(filteredClasses, classElement))
							filteredClasses.Add(classElement);
					}

					// Search the class members so nested classes are also filtered.
					CodeElements classMemberElements = classElement.Members;
					if (classMemberElements != null)
						FilterClasses(classMemberElements, filter, filteredClasses);
				}
				else if (element is CodeNamespace)
				{
					// Namespace members are fetched through a helper and searched recursively, so
					// nested namespaces are covered.
					CodeNamespace namespaceElement = element as CodeNamespace;
					CodeElements namespaceMemberElements = DesignUtility.GetNamespaceMembers(namespaceElement);
					if (namespaceMemberElements != null)
						FilterClasses(namespaceMemberElements, filter, filteredClasses);
				}
			}
		}

		private static bool FilteredClassesContains(ICollection<CodeClass> filteredClasses, CodeClass classElement)
		{
			ParameterCheck.ValidateNotNull(filteredClasses, "filteredClasses");
			ParameterCheck.ValidateNotNull(classElement, "classElement");

			bool contains = false;
			foreach (CodeClass filteredClassElement in filteredClasses)
			{
				if (filteredClassElement.FullName == classElement.FullName)
				{
					contains = true;
					break;
				}
			}
			return contains;
		}

		private static int CodeClassNameComparison(CodeClass element1, CodeClass element2)
		{
			ParameterCheck.ValidateNotNull(element1, "element1");
			ParameterCheck.ValidateNotNull(element2, "element2");

			return String.Compare(element1.FullName, element2.FullName);
		}

		/// <summary>
		/// Searches the CodeModel to find instances of classes that derive from a particular base class.
		/// Abstract classes are not considered.
		/// </summary>
		private class BaseClassCodeElementFilter : CodeClassFilter
		{
			private string _baseClassName;

			public BaseClassCodeElementFilter(string baseClassName)
			{
				ParameterCheck.ValidateNotEmpty(baseClassName, "baseClassName");
				_baseClassName = baseClassName;
			}

			/// <summary>
			/// Determines if the specified CodeClass is derived from the filter class.
			/// </summary>
			public override bool IsMatch(CodeClass element)
			{
				ParameterCheck.ValidateNotNull(element, "element");

				bool match = false;
				// Abstract classes never match, because they cannot be instantiated.
				if (!element.IsAbstract)
				{
					// The base class is checked by its fully qualified name, as the code model
					// resolves it.
					match = element.get_IsDerivedFrom(_baseClassName);
				}

				return match;
			}
		}
	}
}
