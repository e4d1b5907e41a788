using System.Linq;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Base class for all Nine Grid Sources
    /// </summary>
    [System.Xml.Serialization.XmlInclude(typeof(NineGridPathList))]
    [System.Xml.Serialization.XmlInclude(typeof(TextSource))]
    [System.Xml.Serialization.XmlInclude(typeof(ImageDataSource))]
    public abstract class NineGridSource
    {
        /// <summary>
        /// Gets/Sets the width.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Width")]
        public float Width { get; set; }

        /// <summary>
        /// Gets/Sets the height.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Height")]
        public float Height { get; set; }

        /// <summary>
        /// Gets/Sets the prototype for this object, called prototype to match .NET naming conventions.
        /// </summary>
        /// <remarks>Clients making copies of objects with the prototype pattern, for rendering purporses only</remarks>
        [System.Xml.Serialization.XmlIgnore]
        internal NineGridSource Prototype { get; set; }

        /// <summary>
        /// Make a copy for rendering purposes only.
        /// </summary>
        /// <returns>Copy of the object</returns>
        public virtual NineGridSource Clone()
        {
            // Create returns null in this base class, so a derived type that does not override it
            // makes CopyToClone below throw on the null clone.
            var clone = Create();
            // When this instance is itself a clone, copying from the prototype takes the values
            // from the loaded original rather than from this copy.
            if (Prototype != null)
            {
                Prototype.CopyToClone(clone);
            }
            else
            {
                CopyToClone(clone);
            }

            return clone;
        }

        /// <summary>
        /// Overridable method to create an instance of the derived type.  The derived implementation should
        /// create a derived type, but not call any other methods.
        /// </summary>
        protected virtual NineGridSource Create()
        {
            return null;
        }

        /// <summary>
        /// Provides a base implementation for copying the properties of the nine grid source when the NineGridSource is cloned.
        /// </summary>
        /// <param name="clone">A NineGridSource instance that represents the instance to which we are copying properties.</param>
        public virtual void CopyToClone(NineGridSource clone)
        {
            // Key and MarginString are not copied here; a derived CopyToClone must copy any other
            // state it needs.
            clone.Width = Width;
            clone.Height = Height;
            clone.LeftGuideline = LeftGuideline;
            clone.TopGuideline = TopGuideline;
            clone.RightGuideline = RightGuideline;
            clone.BottomGuideline = BottomGuideline;
            // Margin is a nullable struct, so the clone gets its own value, while the colour
            // tables are shared by reference.
            clone.Margin = Margin;
            clone.HorizontalAlignmentSpecified = HorizontalAlignmentSpecified;
            clone.HorizontalAlignment = HorizontalAlignment;
            clone.VerticalAlignment = VerticalAlignment;
            clone.VerticalAlignmentSpecified = VerticalAlignmentSpecified;
            clone.DebugId = DebugId;
            clone.LocalPalette = LocalPalette;
            clone.ThemePalette = ThemePalette;
            clone.LeftPositionMode = LeftPositionMode;
            clone.TopPositionMode = TopPositionMode;
            clone.LeftPositionModeString = LeftPositionModeString;
            clone.TopPositionModeString = TopPositionModeString;
        }

        /// <summary>
        /// Gets/Sets a string "tag" that appears in debug output as the ID of the NineGridSourceItem object.
        /// </summary>
        public string DebugId { get; set; }

        /// <summary>
        /// Gets or sets the local color table for the nine grid source.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ColorTable LocalPalette { get; set; }

        /// <summary>
        /// Gets or sets the theme color table for the nine grid source.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ColorTable ThemePalette { get; set; }
        
        /// <summary>
        /// Gets/Sets the key of the nine grid source. This is used to provide a reference to the source, from other nine grids, so that it can be easily reused.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Key")]
        public string Key { get; set; }

        /// <summary>
        /// Gets the horizontal alignment of the object
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public HorizontalAlignment HorizontalAlignment { get; set; }

        /// <summary>
        /// Gets whether or not horizontal alignment was specified in the schema
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]  
        public bool HorizontalAlignmentSpecified { get; set; }

        /// <summary>
        /// Gets the vertical alignment of the object
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public VerticalAlignment VerticalAlignment { get; set; }

        /// <summary>
        /// Gets whether or not vertical alignment was specified in the schema
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]  
        public bool VerticalAlignmentSpecified { get; set; }

        /// <summary>
        /// Gets/Sets the margins for the nine grid source - in string form.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Margin")]
        public string MarginString { get; set; }

        /// <summary>
        /// Gets/Sets the margins for the nine grid source
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public SMThickness? Margin { get; set; }

        /// <summary>
        /// Gets/Sets all the guidelines - in string form.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Guidelines")]
        public string Guidelines { get; set; }

        /// <summary>
        /// Gets/Sets the left guideline - in string form.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("LeftGuideline")]
        public string LeftGuideline { get; set; }
    
        /// <summary>
        /// Gets/Sets the top guideline - in string form.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("TopGuideline")]
        public string TopGuideline { get; set; }

        /// <summary>
        /// Gets/Sets the right guideline - in string form.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("RightGuideline")]
        public string RightGuideline { get; set; }

        /// <summary>
        /// Gets/Sets the bottom guideline - in string form.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("BottomGuideline")]
        public string BottomGuideline { get; set; }

        /// <summary>
        /// Gets/Sets the left position mode, of a guideline. <see cref="GuidelineItemPositionMode"/>
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("LeftPositionMode")]
        public string LeftPositionModeString { get; set; }

        /// <summary>
        /// Gets/Sets the top position mode, of a guideline. <see cref="GuidelineItemPositionMode"/>
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("TopPositionMode")]
        public string TopPositionModeString { get; set; }

        /// <summary>
        /// Gets/Sets the left position mode enum, of a guideline. <see cref="GuidelineItemPositionMode"/>
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GuidelineItemPositionMode LeftPositionMode { get; set; }

        /// <summary>
        /// Gets/Sets the top position mode enum, of a guideline. <see cref="GuidelineItemPositionMode"/>
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GuidelineItemPositionMode TopPositionMode { get; set; }

        /// <summary>
        /// Optimize the data structures to speed up rendering performance. Only valid after this object
        /// is loaded.
        /// </summary>
        protected internal virtual void PostParseFixup()
        {
            // Guidelines needs at least four comma-separated parts in Left, Top, Right, Bottom
            // order; fewer parts throw IndexOutOfRangeException. When present, they overwrite the
            // individual guideline attributes.
            if (!string.IsNullOrEmpty(Guidelines))
            {
                var guidelines = Guidelines.Split(',');
                LeftGuideline = guidelines[0];
                TopGuideline = guidelines[1];
                RightGuideline = guidelines[2];
                BottomGuideline = guidelines[3];
            }

            SMThickness margins;
            // If the margin is missing or cannot be parsed, Margin keeps its previous value, which
            // is null after loading.
            if (SMThickness.TryParse(MarginString, out margins))
            {
                Margin = margins;
            }

            var leftPositionMode = GuidelineItemPositionMode.PositionNormal;

            // TryParse sets its out value to the default enum value when it fails, so the initial
            // PositionNormal is replaced on failure. The legacy rule applies only when the mode
            // string fails to parse and a left guideline exists.
            if (!System.Enum.TryParse(LeftPositionModeString, out leftPositionMode) &&
                !string.IsNullOrEmpty(LeftGuideline))
            {
                // For legacy guidelines support, guidelines are assumed to be position on guideline relative to the left 
                // unless otherwise specified
                leftPositionMode = GuidelineItemPositionMode.PositionOnGuideline;
            }

            LeftPositionMode = leftPositionMode;

            var topPositionMode = GuidelineItemPositionMode.PositionNormal;
            // This follows the same rule as the left mode: an unparsable or missing mode with a
            // top guideline means PositionOnGuideline.
            if (!System.Enum.TryParse(TopPositionModeString, out topPositionMode) &&
                !string.IsNullOrEmpty(TopGuideline))
            {
                // For legacy guidelines support, guidelines are assumed to be position on guideline relative to the top 
                // unless otherwise specified
                topPositionMode = GuidelineItemPositionMode.PositionOnGuideline;
            }

            TopPositionMode = topPositionMode;
        }
    }
}
