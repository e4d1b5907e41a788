using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataValues;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager
{
    /// <summary>
    ///  Represents a path backed by a NIPath.
    /// </summary>
    public class SerializableLvPath
    {
        /// <summary>
        /// Constructs an empty path.
        /// </summary>
        public SerializableLvPath()
        {
            _path = new NIPath();
        }
        
        /// <summary>
        /// Constructs a path from a string.
        /// </summary>
        /// <param name="pathParser">The parser that knows how to convert the string into a NIPath.</param>
        /// <param name="path">The string that needs to be parsed into a NIPath.</param>
        public SerializableLvPath(IPathParser pathParser, string path) : this()
        {
            Verifier.VerifyArgumentIsNotNull(pathParser, "pathParser");

            // A null or empty string leaves the empty path from this().
            if (!String.IsNullOrEmpty(path))
            {
                // A relative path is rejected because only absolute paths can be serialized.
                if (!LongPath.IsPathRooted(path))
                {
                    throw new ArgumentException("must provide an absolute path");
                }
                _path = pathParser.ParsePath(path);
                // The count goes on the wire as a UInt16, so more than 65535 components could not
                // be represented.
                if (_path.Components.Count > UInt16.MaxValue)
                {
                    throw new ArgumentException("too many components in path");
                }
            }
        }

        /// <summary>
        /// Constructs a path from a list of strings.
        /// </summary>
        /// <param name="components">The strings that need to be assembled into a NIPath.</param>
        public SerializableLvPath(IList<string> components)
        {
            Verifier.VerifyArgumentIsNotNullOrContainsNull(components, "components");
            // An empty list still yields an absolute path with zero components.
            if (!components.Any())
            {
                _path = new NIPath(NIPathType.Absolute, new string[0]);
            }
            else
            {
                _path = new NIPath(NIPathType.Absolute, components.ToArray());
            }
        }

        /// <summary>
        /// A list of path components without relying on the DataValues.NIPath class.
        /// </summary>
        public IReadOnlyCollection<string> Components
        {
            get
            {
                return _path.Components;
            }
        }

        /// <summary>
        /// The number of components in the SerializableLvPath.
        /// </summary>
        public ushort ComponentCount
        {
            get
            {
                // The parsing constructor rejects counts above UInt16.MaxValue, so this cast is
                // exact for paths built that way.
                return (ushort)Components.Count;
            }
        }

        /// <summary>
        /// The number of bytes in the path when flattened in the LabVIEW Path wire format.
        /// </summary>
        /// <remarks>This is the same as the size of type specifier LV_PATH</remarks>
        public int FlattenedBinarySizeForContents
        {
            get
            {
                // For components "C" and "dir" the contents size is 2 + 2 + (1+1) + (1+3) = 10.
                return sizeof(UInt16) /* path type (which we always write out as 0) */ +
                       sizeof(UInt16) /* number of path components */ +
                       CalculateFlattenedSizeForComponents();
            }
        }

        /// <summary>
        /// The total number of bytes in the path when "extended" and "flattened" in the LabVIEW Path wire format.
        /// </summary>
        public int TotalFlattenedBinarySize
        {
            get
            {
                // The 8 is the 4-byte version code plus the 4-byte size field. In the example
                // above the total would be 18.
                return 8 + FlattenedBinarySizeForContents;
            }
        }

        #region Private methods
        private int CalculateFlattenedSizeForComponents()
        {
            // Zero is used as the "not computed" marker, so an empty path is summed again on every
            // call; that is cheap because there are no components.
            if (_flattenedSizeForComponents == 0)
            {
                // A component over 255 bytes contributes -1 to the sum instead of causing an error
                // here.
                _flattenedSizeForComponents = Components.Sum(component => SerializationHelpers.GetPascalEncodingRequiredSize(component));
            }
            return _flattenedSizeForComponents;
        }
        #endregion

        private NIPath _path;
        private int _flattenedSizeForComponents;

    }
}
