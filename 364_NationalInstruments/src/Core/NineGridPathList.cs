using System;
using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Store information about a path list
    /// </summary>
    public class NineGridPathList : NineGridSource
    {
        /// <summary>
        /// This is built lazily from Tags and shared with clones.
        /// </summary>
        private Dictionary<string, string> _tagDictionary;

        /// <summary>
        /// Constructor
        /// </summary>
        public NineGridPathList()
        {
            Paths = new List<NineGridPath>();
            Tags = new List<NineGridTag>();
        }

        /// <summary>
        /// Creates a NineGridPathList.
        /// </summary>
        /// <returns>NineGridSource</returns>
        protected override NineGridSource Create()
        {
            return new NineGridPathList();
        }

        /// <summary>
        /// Copy to a clone for rendering purposes.
        /// </summary>
        /// <param name="clone">Nine grid source to clone.</param>
        public override void CopyToClone(NineGridSource clone)
        {
            base.CopyToClone(clone);
            var asPath = (NineGridPathList)clone;
            // This overwrites the prototype set by the base class. When the source is itself a
            // clone, the base class copied from the original, but the new clone's prototype is
            // this copy.
            asPath.Prototype = this;
            foreach (var path in Paths)
            {
                // Each path clone points at its source path and shares that path's parsed and
                // cached geometry.
                asPath.Paths.Add(path.Clone());
            }
            foreach (var tag in Tags)
            {
                asPath.Tags.Add(tag.Clone());
            }

            asPath.Key = Key;
            asPath.SlicingString = SlicingString;
            asPath.Slicing = Slicing;
            // The dictionary is shared, not copied, so a change made through one instance shows in
            // all of them.
            asPath._tagDictionary = _tagDictionary;
            asPath.SlicingStretchMode = SlicingStretchMode;
            asPath.SlicingStretchModeString = SlicingStretchModeString;
        }

        /// <summary>
        /// Gets/Sets the collection of paths contained in the object.
        /// </summary>
        public List<NineGridPath> Paths { get; set; }

        /// <summary>
        /// Gets/Sets the string version of the slicing stretch mode for nine grid path list objects. <see cref="SlicingStretchMode"/>
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("SlicingStretchMode")]
        public string SlicingStretchModeString { get; set; }

        /// <summary>
        /// Gets/Sets the slicing stretch mode for nine grid path list objects. <see cref="SlicingStretchMode"/>
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public SlicingStretchMode SlicingStretchMode { get; set; }

        /// <summary>
        /// Gets/Sets the string version of the slicing field
        /// </summary>
        /// <remarks>
        /// This field is expresssed as a thickness, where the 4 numbers (with independent scaling values)
        /// are found in the order of Left,Top,Right,Bottom
        /// </remarks>
        [System.Xml.Serialization.XmlAttribute("Slicing")]
        public string SlicingString { get; set; }

        /// <summary>
        /// Gets/Sets the slicing scale info
        /// </summary>
        /// <remarks>This field is expresssed as a thickness, 
        /// where the 4 numbers are defined to scale independently (corners == 1,1)
        /// in the order Left,Top,Right,Bottom.</remarks>        
        [System.Xml.Serialization.XmlIgnore]
        public SMThickness Slicing { get; set; }

        /// <summary>
        /// Gets the tag information for this object
        /// </summary> 
        public List<NineGridTag> Tags { get; private set; }

        /// <summary>
        /// Gets the tag dictionary for this object.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, string> TagDictionary
        {
            get
            {
                if (_tagDictionary == null)
                {
                    _tagDictionary = new Dictionary<string, string>();
                    foreach (var tag in Tags)
                    {
                        // Duplicate tag names throw ArgumentException, and a null name throws
                        // ArgumentNullException.
                        _tagDictionary.Add(tag.Name, tag.Value);
                    }
                }

                return _tagDictionary;
            }
        }

        /// <summary>
        /// Optimize the data structures to speed up rendering performance. Only valid after this object
        /// is loaded.
        /// </summary>
        internal protected override void PostParseFixup()
        {
            base.PostParseFixup();
            SMThickness slicingThickness;

            if (SMThickness.TryParse(SlicingString, out slicingThickness))
            {
                Slicing = slicingThickness;
            }

            var slicingStretchModeEnum = SlicingStretchMode.None;
            // When the parse fails, the current mode is kept, which is None by default.
            if (System.Enum.TryParse(SlicingStretchModeString, out slicingStretchModeEnum))
            {
                this.SlicingStretchMode = slicingStretchModeEnum;
            }

            if (Paths != null)
            {
                float height = 0;
                float width = 0;
                foreach (var path in Paths)
                {
                    // Each path's margin is parsed before the list size is computed.
                    path.PostParseFixup();
                    if (path.Width != 0)
                    {
                        // We can't use Geometry.Bounds because they are all tiny compared to their scaled sizes, because we apply a matrix to the geometry.
                        // This makes it very difficult to know the extents of the nine grid path list, so the path's own size is used when it is given.
                        width = Math.Max(width, path.Width);
                        height = Math.Max(height, path.Height);
                    }

                    // We can't use Geometry.Bounds because they are all tiny compared to their scaled sizes, because we apply a matrix to the geometry.
                    width = (float)(Math.Max(width, path.Path.Bounds.Right));
                    height = (float)(Math.Max(height, path.Path.Bounds.Bottom));
                }

                // A size given in the XML is kept only when both dimensions are non-zero.
                // Otherwise both are replaced by the computed extents.
                if (Width == 0 || Height == 0)
                {
                    Width = width;
                    Height = height;
                }
            }
        }
    }
}
