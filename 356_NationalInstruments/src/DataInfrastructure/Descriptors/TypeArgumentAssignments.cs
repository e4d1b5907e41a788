/*
 * Immutable record of how a derived type's generic base type was closed: the open base, the closed
 * base, the derived type, and parallel lists of the base's type arguments and the types assigned
 * to them. GetParameterAssignments picks out the assignments made for open generic parameters, and
 * ToString renders the pair once and caches it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Descriptors
{
	public sealed class TypeArgumentAssignments
	{
		private readonly Type m_baseType;
		private readonly Type m_closedBaseType;
		private readonly Type m_derivedType;
		private readonly ReadOnlyCollection<Type> m_arguments;
		private readonly ReadOnlyCollection<Type> m_assignments;
		/// <summary>
		/// Lazily filled cache for ToString; every input is readonly, so the text never goes stale.
		/// </summary>
		private string m_stringValue;

		internal TypeArgumentAssignments(Type baseType, Type closedBaseType, Type derivedType, IList<Type> arguments, IList<Type> assignments)
		{
			m_baseType = baseType;
			m_closedBaseType = closedBaseType;
			m_derivedType = derivedType;
			m_arguments = arguments.ToReadOnlyCollection();
			m_assignments = assignments.ToReadOnlyCollection();
		}

		public Type BaseType
		{
			get { return m_baseType; }
		}

		public Type ClosedBaseType
		{
			get { return m_closedBaseType; }
		}

		public Type DerivedType
		{
			get { return m_derivedType; }
		}

		public ReadOnlyCollection<Type> Arguments
		{
			get { return m_arguments; }
		}

		public ReadOnlyCollection<Type> Assignments
		{
			get { return m_assignments; }
		}

		/// <summary>
		/// Walks Arguments and Assignments in parallel by index and keeps an assignment only where
		/// its argument is an open generic parameter. Example: Arguments [T, int] with Assignments
		/// [double, int] gives [double].
		/// </summary>
		public Type[] GetParameterAssignments()
		{
			List<Type> list = new List<Type>(Assignments.Count);
			for (int i = 0; i < Assignments.Count; i++)
			{
				Type argument = Arguments[i];
				Type assignment = Assignments[i];
				if (argument.IsGenericParameter)
				{
					list.Add(assignment);
				}
			}
			return list.ToArray();
		}

		public override string ToString()
		{
			if (m_stringValue == null)
			{
				StringBuilder sb = new StringBuilder();
				// Derived type name, then " : ", then the base type rendered with the assigned
				// arguments.
				sb.AppendTypeName(DerivedType, null);
				sb.Append(" : ");
				sb.AppendTypeName(BaseType, Assignments);
				m_stringValue = sb.ToString();
			}
			return m_stringValue;
		}
	}
}
