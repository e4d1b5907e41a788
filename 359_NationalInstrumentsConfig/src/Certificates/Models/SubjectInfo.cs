namespace NationalInstruments.Config.Certificates.Models
{
	using System;
	using System.Xml.Linq;

	/// <summary>
	/// Model for storing information about a Certificate subject
	/// </summary>
	public class SubjectInfo
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SubjectInfo"/> class.
		/// </summary>
		/// <param name="element">The XElement to parse into this object.</param>
		public SubjectInfo(XElement element)
		{
			// Only the first matching descendant at any depth is taken; later duplicates are
			// ignored, and a missing tag leaves the property null.
			foreach (var item in element.Descendants("cn"))
			{
				CN = item.Value;
				break;
			}

			foreach (var item in element.Descendants("c"))
			{
				C = item.Value;
				break;
			}

			foreach (var item in element.Descendants("st"))
			{		
				ST = item.Value;
				break;
			}

			foreach (var item in element.Descendants("l"))
			{	
				L = item.Value;
				break;
			}

			foreach (var item in element.Descendants("o"))
			{	
				O = item.Value;
				break;
			}

			foreach (var item in element.Descendants("ou"))
			{
				OU = item.Value;
				break;
			}
		}

		/// <summary>
		/// Gets or sets the Common Name
		/// </summary>
		public string CN { get; set; }

		/// <summary>
		/// Gets or sets the country (2 letter code)
		/// </summary>
		public string C { get; set; }

		/// <summary>
		/// Gets or sets the state or province
		/// </summary>
		public string ST { get; set; }

		/// <summary>
		/// Gets or sets the locality
		/// </summary>
		public string L { get; set; }

		/// <summary>
		/// Gets or sets the organization
		/// </summary>
		public string O { get; set; }

		/// <summary>
		/// Gets or sets the organization unit
		/// </summary>
		public string OU { get; set; }

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns>
		/// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
		/// </returns>
		public bool Equals(SubjectInfo other)
		{
			if (other == null)
				return false;

			// Every field is compared ordinally and ignoring case, and two null fields count as
			// equal, so "US" matches "us".
			return string.Equals(CN, other.CN, StringComparison.OrdinalIgnoreCase) &&
				   string.Equals(C, other.C, StringComparison.OrdinalIgnoreCase) &&
				   string.Equals(ST, other.ST, StringComparison.OrdinalIgnoreCase) &&
				   string.Equals(L, other.L, StringComparison.OrdinalIgnoreCase) &&
				   string.Equals(O, other.O, StringComparison.OrdinalIgnoreCase) &&
				   string.Equals(OU, other.OU, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Determines whether the specified <see cref="object"/> is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="object"/> to compare with this instance.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="object"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			// A null or differently typed object fails the type test and returns false without
			// reaching the typed overload.
			return obj is SubjectInfo && Equals((SubjectInfo)obj);
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. </returns>
		public override int GetHashCode()
		{
			// The hash uses only CN, with the same case-insensitive comparer as Equals, so equal
			// subjects always hash alike; subjects that differ only outside CN share a bucket.
			return CN == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(CN);
		}
	}
}
