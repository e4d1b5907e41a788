/*
 * Wraps a system model content as a view element on a diagram card. It gives the card a position
 * and size, but the rest of its layout is fixed: no rotation, unit scale, identity transform,
 * always visible and no template. Position and size live in one Bounds rectangle. Left, Top, Width
 * and Height each read from it and replace it with a copy that changes only their own value.
 * Element services come from the wrapped content.
 */
using NationalInstruments.Core;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemDiagram.Design
{
    public class SystemModelViewElement : Element, IViewElement
    {
        public ISystemModelContent Content { get; private set; }

        /// <summary>
        /// Places the card at the origin with the default card size; Content must be an Element,
        /// since ElementServices and LogicalModel cast it.
        /// </summary>
        public SystemModelViewElement(ISystemModelContent content)
        {
            Content = content;
            Left = 0.0f;
            Top = 0.0f;
            Width = SharedResourceCollectionConstants.DefaultCardWidth;
            Height = SharedResourceCollectionConstants.DefaultCardHeight;
        }

        #region Element Overrides

        // This is a view element, its state should be diagram.
        public override ElementState State => ElementState.Diagram;

        public override IElementServices ElementServices => Content != null ? ((Element)Content).ElementServices : null;

        #endregion

        /// <summary>
        /// Leaves Content null, so ElementServices returns null and LogicalModel is null.
        /// </summary>
        protected SystemModelViewElement()
        {
        }

        /// <summary>
        /// The XML parser builds the element through the parameterless constructor, so no content
        /// is attached at creation.
        /// </summary>
        [XmlParserFactoryMethod("SystemModelViewElement", SourceModel.SystemDiagramDefinition.SystemDiagramXmlNamespace)]
        public static SystemModelViewElement Create(IElementCreateInfo info)
        {
            return new SystemModelViewElement();
        }

        #region IViewElement Members
        public Element LogicalModel => (Element)Content;

        public float Left
        {
            get
            {
                return Bounds.Left;
            }
            set
            {
                // Reads Top, Width and Height from the current Bounds, so setting one edge leaves
                // the other three as they were.
                Bounds = new SMRect(value, Top, Width, Height);
            }
        }

        public float Top
        {
            get
            {
                return Bounds.Top;
            }
            set
            {
                Bounds = new SMRect(Left, value, Width, Height);
            }
        }
        public float Width
        {
            get
            {
                return Bounds.Width;
            }
            set
            {
                Bounds = new SMRect(Left, Top, value, Height);
            }
        }
        public float Height
        {
            get
            {
                return Bounds.Height;
            }
            set
            {
                Bounds = new SMRect(Left, Top, Width, value);
            }
        }
        public SMRect Bounds { get; set; }

        public SMSize MinimumSize => SMSize.Empty;

        public SMSize MaximumSize => StockDiagramGeometries.MaximumSize;

        public float Angle => 0;
        public float Scale => 1;
        public SMPoint Translate => new SMPoint(0, 0);
        public PlatformTransform Transform => PlatformTransform.Identity;

        public void EnsureView(EnsureViewHints hints)
        {
        }

        public ViewElementTemplate Template
        {
            get
            {
                return ViewElementTemplate.None;
            }
            // Assigned templates and visibility are discarded; the getters return fixed values.
            set
            {
            }
        }

        public string Facade { get; set; }
        public bool Visible
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        public ViewAlignment ViewAlignment => ViewAlignment.Unspecified;
        #endregion
    }
}
