using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents the base class for a logical subdivision of an autoscaled layout system.
    /// </summary>
    public abstract class Region : Panel
    {
        /// <summary>
        /// Gets or sets this Region's token.
        /// </summary>
        public object Token
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets this Region's computed geometry.
        /// </summary>
        public object Geometry
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets this Region's computed padding offsets.
        /// </summary>
        public object Padding
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Represents the base class for a subdivision that can have an adjacency relationship with other subdivisions.
    /// </summary>
    public abstract class HostedRegion : Region
    {
        /// <summary>
        /// The type constructor registers Offset and Length before any instance or subclass reads
        /// these fields.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static HostedRegion()
        {
            // Offset and Length are typed as object with a null default, so the property system
            // accepts any value; interpreting the value is left to the layout code.
            OffsetProperty
                = DependencyProperty.Register("Offset", typeof(object), typeof(HostedRegion), new PropertyMetadata(null));

            LengthProperty
                = DependencyProperty.Register("Length", typeof(object), typeof(HostedRegion), new PropertyMetadata(null));
        }

        /// <summary>
        /// Gets or sets this region's adjacency.
        /// </summary>
        public object Adjacency
        {
            // Adjacency is a plain CLR property, unlike Offset and Length, so it cannot be bound
            // or styled.
            get;
            set;
        }

        /// <summary>
        /// Identifies the Offset dependency property.
        /// </summary>
        public static readonly DependencyProperty OffsetProperty;

        /// <summary>
        /// Gets or sets this edge region's offset from its adjacency.
        /// </summary>
        public object Offset
        {
            get
            {
                return GetValue(OffsetProperty);
            }
            set
            {
                SetValue(OffsetProperty, value);
            }
        }

        /// <summary>
        /// Identifies the Length dependency property.
        /// </summary>
        public static readonly DependencyProperty LengthProperty;

        /// <summary>
        /// Gets or sets this edge region's length along its orientation.
        /// </summary>
        public object Length
        {
            get
            {
                return GetValue(LengthProperty);
            }
            set
            {
                SetValue(LengthProperty, value);
            }
        }
    }
}
