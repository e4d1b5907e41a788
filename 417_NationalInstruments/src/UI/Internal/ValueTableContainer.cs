using System;
using System.Collections;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Holds three hash tables of division values: major, minor and custom.
	/// </summary>
	internal class ValueTableContainer : ICloneable
	{
		private Hashtable m_majorDivisions;
		private Hashtable m_minorDivisions;
		private Hashtable m_customDivisions;
		
		public ValueTableContainer()
		{
			m_majorDivisions = new Hashtable();
			m_minorDivisions = new Hashtable();
			m_customDivisions = new Hashtable();
		}

		public Hashtable MajorDivisionsHashTable
		{
			get{return m_majorDivisions;}
		}

		public Hashtable MinorDivisionsHashTable
		{
			get{return m_minorDivisions;}
		}
		
		public Hashtable CustomDivisionsHashTable
		{
			get{return m_customDivisions;}
		}

		/// <summary> Gets the total number of entries in the hash tables.
		/// </summary>
		public virtual int Count 
		{
			get 
			{
				// A key stored in more than one table is counted once for each table.
				return MajorDivisionsHashTable.Count + MinorDivisionsHashTable.Count + CustomDivisionsHashTable.Count;
			}
		}

		//Checks to see if the specified key exists in the hash tables.
		public bool ContainsKey(object key)
		{
			if (m_customDivisions.ContainsKey(key) || 
				m_minorDivisions.ContainsKey(key) ||
				m_majorDivisions.Contains(key) == true)
			{
				return true;
			}
			else
				return false;
		}

		// Removes all entries from the tables.
		public void Clear()
		{
			CustomDivisionsHashTable.Clear();
			MinorDivisionsHashTable.Clear();
			MajorDivisionsHashTable.Clear();
		}

		object ICloneable.Clone()
		{
			return Clone();
		}
		/// Creates a memberwise-cloned ValueTableContainer.  The objects themselves are not cloned.
		public ValueTableContainer Clone()
		{
			ValueTableContainer clone = new ValueTableContainer();
			//clone the hashtables
			clone.m_majorDivisions = this.m_majorDivisions.Clone() as Hashtable;
			clone.m_minorDivisions = this.m_minorDivisions.Clone() as Hashtable;
			clone.m_customDivisions = this.m_customDivisions.Clone() as Hashtable;
			
			return clone;
		}
	}
}
