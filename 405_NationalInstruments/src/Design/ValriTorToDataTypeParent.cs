/*
 * Walks a data type and records the palette elements under which values of that type can be
 * placed. Each overridden visit first calls the base walker, then looks up a type key in the
 * shared DataTypeParentDictionary and resolves the matching element IDs through the Palette into
 * TypeParents. Every lookup except the typedef one replaces TypeParents outright, so the value
 * left after the walk belongs to the last visit that assigned it. Numeric kinds all share one key,
 * composites are sorted by a series of checks, and reference types are keyed by a namespace
 * attribute or by their formatted text.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
	/// <summary>
	/// Walk a data type to determine any placeable parents
	/// </summary>
    public class ValriTorToDataTypeParent : RecursiveTypeSafeWalker
	{
        /// <summary>
        /// Used to turn element IDs into PaletteElement objects. It is dereferenced only when an ID
        /// is found for a type.
        /// </summary>
        private readonly Palette _palette;
	    private readonly DataTypeParentDictionary _typeToParent;

	    /// <summary>
		/// The parent of the visited type
		/// </summary>
		public IEnumerable<PaletteElement> TypeParents { get; private set; }

		/// <summary>
		/// Constructor
		/// </summary>
        public ValriTorToDataTypeParent(Palette palette)
		{
		    _palette = palette;
            _typeToParent = DataTypeParentDictionary.Instance;
			// TypeParents starts empty, so a type that never matches a key yields no parents.
			TypeParents = Enumerable.Empty<PaletteElement>();
		}

        /// <summary>
        /// Visit string
        /// </summary>
        /// <param name="type"></param>
        public override void VisitString(VisitedValriTor type)
        {
            // The base visit runs first, so any nested visits it makes finish before this visit
            // assigns TypeParents, and this visit's result is the one kept.
            base.VisitString(type);
            GetTypeParents(DataTypeParentDictionary.TypeString);
        }

        /// <summary>
        /// Get parents for boolean
        /// </summary>
        /// <param name="type"></param>
        public override void VisitBoolean(VisitedValriTor type)
        {
            base.VisitBoolean(type);
            GetTypeParents(DataTypeParentDictionary.TypeBoolean);
        }
        
		/// <summary>
		/// Get parents for numerics
		/// </summary>
		/// <param name="type"></param>
		public override void VisitSingle(VisitedValriTor type)
		{
            base.VisitSingle(type);
            // Every integer, floating, complex and fixed-point override in this class uses this
            // same TypeNumeric key, so all of them resolve to the same palette category.
            GetTypeParents(DataTypeParentDictionary.TypeNumeric);
		}

        public override void VisitDouble(VisitedValriTor type)
        {
            base.VisitDouble(type);
            GetTypeParents(DataTypeParentDictionary.TypeNumeric);
        }

        public override void VisitInt8(VisitedValriTor type)
        {
            base.VisitInt8(type);
            GetTypeParents(DataTypeParentDictionary.TypeNumeric);
        }

        public override void VisitInt16(VisitedValriTor type)
        {
            base.VisitInt16(type);
            GetTypeParents(DataTypeParentDictionary.TypeNumeric);
        }

        public override void VisitInt32(VisitedValriTor type)
        {
            base.VisitInt32(type);
            GetTypeParents(DataTypeParentDictionary.TypeNumeric);
        }

        public override void VisitInt64(VisitedValriTor type)
        {
            base.VisitInt64(type);
            GetTypeParents(DataTypeParentDictionary.TypeNumeric);
        }

        public override void VisitUInt8(VisitedValriTor type)
        {
            base.VisitUInt8(type);
            GetTypeParents(DataTypeParentDictionary.TypeNumeric);
        }

        public override void VisitUInt16(VisitedValriTor type)
        {
            base.VisitUInt16(type);
            GetTypeParents(DataTypeParentDictionary.TypeNumeric);
        }

        public override void VisitUInt32(VisitedValriTor type)
        {
            base.VisitUInt32(type);
            GetTypeParents(DataTypeParentDictionary.TypeNumeric);
        }

        public override void VisitUInt64(VisitedValriTor type)
        {
            base.VisitUInt64(type);
            GetTypeParents(DataTypeParentDictionary.TypeNumeric);
        }

        public override void VisitSignedFixedPoint(VisitedValriTor type)
        {
            base.VisitSignedFixedPoint(type);
            GetTypeParents(DataTypeParentDictionary.TypeNumeric);
        }

        public override void VisitBigComplexFixedPoint(VisitedValriTor type)
        {
            base.VisitBigComplexFixedPoint(type);
            GetTypeParents(DataTypeParentDictionary.TypeNumeric);
        }

        public override void VisitComplexDouble(VisitedValriTor type)
        {
            base.VisitComplexDouble(type);
            GetTypeParents(DataTypeParentDictionary.TypeNumeric);
        }

        public override void VisitSignedComplexFixedPoint(VisitedValriTor type)
        {
            base.VisitSignedComplexFixedPoint(type);
            GetTypeParents(DataTypeParentDictionary.TypeNumeric);
        }

        public override void VisitComplexSingle(VisitedValriTor type)
        {
            base.VisitComplexSingle(type);
            GetTypeParents(DataTypeParentDictionary.TypeNumeric);
        }

        public override void VisitComplexExtended(VisitedValriTor type)
        {
            base.VisitComplexExtended(type);
            GetTypeParents(DataTypeParentDictionary.TypeNumeric);
        }

        public override void VisitUnsignedFixedPoint(VisitedValriTor type)
        {
            base.VisitUnsignedFixedPoint(type);
            GetTypeParents(DataTypeParentDictionary.TypeNumeric);
        }

        public override void VisitUnsignedComplexFixedPoint(VisitedValriTor type)
        {
            base.VisitUnsignedComplexFixedPoint(type);
            GetTypeParents(DataTypeParentDictionary.TypeNumeric);
        }

        /// <summary>
        /// Get type parents for variable arrays
        /// </summary>
        /// <param name="type"></param>
        public override void VisitVariableArray(VisitedValriTor type)
        {
            base.VisitVariableArray(type);
            // Within this class, only VisitVariableArray maps to TypeArray.
            GetTypeParents(DataTypeParentDictionary.TypeArray);
        }

		/// <summary>
		/// Get composite parents
		/// </summary>
		/// <param name="type"></param>
		public override void VisitComposite(VisitedValriTor type)
		{
			// The checks below run in order and stop at the first match. A composite that matches
			// none of them leaves TypeParents as the base visit left it.
			base.VisitComposite(type);

            // Visit analog waveform
            if (type.VisitedType.IsAnalogWaveform())
            {
                GetTypeParents(DataTypeParentDictionary.TypeAnalogWaveform);
                return;
            }

            // Visit digital waveform
            if (type.VisitedType.IsDigitalWaveform() || type.VisitedType.IsDigitalTable())
            {
                GetTypeParents(DataTypeParentDictionary.TypeDigitalWaveformOrDigitalTable);
                return;
            }

            // Visit timestamp
            if (type.VisitedType.IsTimestamp())
            {
                GetTypeParents(DataTypeParentDictionary.TypeTimestamp);
                return;
            }

            // Visit path
            if (type.VisitedType.IsPath())
            {
                GetTypeParents(DataTypeParentDictionary.TypePath);
                return;
            }
			
            // Get reference types
            if (type.VisitedType.IsReferenceType())
            {
                // A reference type is keyed by its NI_UdrNamespace attribute when present.
                // Otherwise it is keyed by its single-line formatted string, which is how the file
                // and TDMS refnum keys are matched.
                var udrValue = type.TypeWithAttributes.TryGetAttributeValue("NI_UdrNamespace");

                if (udrValue != null)
                {
                    // namespaceName must be a non-null string, because a null key makes the
                    // dictionary lookup throw ArgumentNullException.
                    var namespaceName = udrValue.Value.Value as string;
                    GetTypeParents(namespaceName);
                }
                else
                {
                    GetTypeParents(type.VisitedType.AsFormattedStringSingleLine);
                }

                return;
            }

            // Get variants
            if (type.VisitedType.IsVariant())
            {
                GetTypeParents(DataTypeParentDictionary.TypeVariant);
                return;
            }

		}

		/// <summary>
		/// Get typedef parents
		/// </summary>
		/// <param name="type"></param>
		public override void VisitTypedef(VisitedValriTor type)
		{
			base.VisitTypedef(type);

			// Get the parents of this typedef
            var typeParents = GetTypeParents(type.VisitedType.GetTypedefName(), _palette, _typeToParent).ToList();

			// Assign parents
            if (typeParents.Any())
		    {
		        TypeParents = typeParents;
		    }
		}


	    /// <summary>
	    /// This overwrites TypeParents unconditionally, so a key with no entry sets it to an empty
	    /// list.
	    /// </summary>
	    private void GetTypeParents(string type)
	    {
	        TypeParents = GetTypeParents(type, _palette, _typeToParent);
	    }

		private static IEnumerable<PaletteElement> GetTypeParents(string type, Palette palette, Dictionary<string,IEnumerable<string>> typeToParent)
		{
			// Null IDs are filtered out and the rest are resolved now through ToList. TypeParents
			// therefore holds resolved elements rather than a deferred query that would reread the
			// palette.
			var parents = GetParentIdsForType(type, typeToParent)
				.Where(elementId => elementId != null) 
				.Select(elementId => palette.GetPaletteElement(elementId)) 
				.ToList();

			return parents;
		}

        private static IEnumerable<string> GetParentIdsForType(string type, Dictionary<string, IEnumerable<string>> typeToParent)
        {
            IEnumerable<string> elementIds = null;

            // A missing key gives an empty sequence instead of an exception, so unknown types
            // simply have no parents.
            if (typeToParent.TryGetValue(type, out elementIds))
            {
                return elementIds;
            }

            return Enumerable.Empty<string>();
        }
	}
}
