/*
 * Represents a breakpoint set in C code text. It is saved as its own XML element and created
 * either by the XML parser factory or from a text offset inside a content element. Each breakpoint
 * takes a process-wide integer id the first time Id is read, and at that moment registers itself
 * with the breakpoint manager shared by its Host; the id is then appended to the breakpoint id
 * path. Deleting the breakpoint, or removing it during an unload, unregisters it from that
 * manager. Copies made for a linked envoy start disabled when the envoy's owning target is a debug
 * target.
 */
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.CCode.Modeling;
using NationalInstruments.RemoteNativeTarget.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    internal class CBreakpoint : TextCodeBreakpoint
    {
        #region XML Persistence

        private const string ElementName = "CBreakpoint";

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.vendor.example/CCode"); }
        }

        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/CCode")]
        public static new CBreakpoint CreateCBreakpoint(IElementCreateInfo elementCreateInfo)
        {
            var breakpoint = new CBreakpoint();
            breakpoint.Init(elementCreateInfo);
            return breakpoint;
        }

        #endregion

        #region Constructors
        
        public static new CBreakpoint CreateCBreakpoint(int initiatingOffset, Content content)
        {
            var breakpoint = new CBreakpoint(initiatingOffset, content);

            // All TextCodeBreakpoint require an ElementCreateInfo
            var eci = new ElementCreateInfo(content.Host);
            breakpoint.Init(eci);

            return breakpoint;
        }

        private CBreakpoint()
        {
        }

        /// <summary>
        /// The initial document range is empty: it starts and ends at the initiating offset, so
        /// offset 120 gives the range 120..120 in the content's text.
        /// </summary>
        protected CBreakpoint(int initiatingOffset, Content content)
            : base(initiatingOffset, new DocumentRange(initiatingOffset, initiatingOffset, content.GetTextCodeContent()), content)
        {
        }

        private CBreakpoint(CBreakpoint other, Envoy linkedEnvoy)
            : base(other, linkedEnvoy)
        {
        }

        /// <summary>
        /// Reading Id here assigns an id on first use, so for a base path "P" and id 4 the result
        /// is "P@4".
        /// </summary>
        protected override string GetBreakpointIdPath()
        {
            // BreakpointManager will not know of zero id breakpoints.
            return base.GetBreakpointIdPath() + "@" + Id;
        }
        #endregion

        #region Debugging related properties

        /// <summary>
        /// Shared by all breakpoints. Zero in _id means no id has been assigned yet, so the counter
        /// starts at 1.
        /// </summary>
        static int _nextId = 1;
        int _id;

        /// <summary>
        /// Unique identifier for breakpoint across CCode vi's at design time.
        /// </summary>
        public int Id
        {
            get
            {
                if (_id == 0)
                {
                    // Assign new ID
                    _id = _nextId++;
                    // If no manager is reachable yet, the id is still kept but this breakpoint is
                    // not registered. Later reads of Id do not try again.
                    BreakpointManager?.RegisterBreakpoint(this);
                }

                return _id;
            }
        }


        CBreakpointManager _bkptManager;
        /// <summary>
        /// Returns the breakpoint manager from host.
        /// </summary>
        public CBreakpointManager BreakpointManager
        {
            get
            {
                // The lookup is retried on each access until a manager is found; once found, it is
                // cached for the lifetime of this breakpoint.
                if (_bkptManager == null && Host != null)
                {
                    _bkptManager = Host.GetSharedExportedValue<CBreakpointManager>();
                }

                return _bkptManager;
            }
        }
        #endregion

        #region BreakpointRelated APIs
        public string SourceFileName
        {
            // Throws InvalidCastException when the content is not a CCodeNode.
            get { return ((CCodeNode)Content).DebuggingFileName; }
        }
        #endregion

        #region public methods

        protected override void OnDeleting()
        {
            // Unregister all details of this breakpoint from the debug controller
            BreakpointManager.UnregisterBreakpoint(this);
            
            base.OnDeleting();
        }
        
        protected override void OnElementRemoved(bool fromUnload)
        {
            // Removals other than an unload leave the registration unchanged here.
            if (fromUnload)
            {
                BreakpointManager.UnregisterBreakpoint(this);
            }
            
            base.OnElementRemoved(fromUnload);
        }
        #endregion

        #region private members

        protected override DiagramFlag CopyDiagramFlagToLinkedEnvoyCore(Envoy linkedEnvoy)
        {
            var bp = new CBreakpoint(this, linkedEnvoy);
            var potentialDefinition = linkedEnvoy.GetOwningTrueTargetScope();
            if (potentialDefinition == null)
            {
                NationalInstruments.Core.Log.ReportError(2796763506u, "A definition envoy should always have an owning target.");
            }
            if (potentialDefinition.IsDebugTarget())
            {
                // Disable Breakpoint
                bp.Enabled = false;
            }
            return bp;
        }
        #endregion
    }
}
