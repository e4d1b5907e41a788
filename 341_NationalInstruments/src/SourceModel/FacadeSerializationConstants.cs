using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): the facade symbol attributes that hold content paths, under the names the
    // process-rename mutation (MutateProcessNameChangeUtilities) reads them.

    /// <summary>
    /// Names of the saved facade symbol attributes that hold system model paths.
    /// </summary>
    internal static class FacadeSerializationConstants
    {
        private const string FpgaSystemModelNamespace = "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel";

        /// <summary>A clip's VHDL mappings (pairs of names and paths).</summary>
        public static readonly XName ClipVhdlMappings = XName.Get("Clip.VhdlMappings", FpgaSystemModelNamespace);

        /// <summary>The timing of the families and clips.</summary>
        public static readonly XName FamiliesAndClipsTiming = XName.Get("Fam.Timing", FpgaSystemModelNamespace);

        /// <summary>A socket's clip reference.</summary>
        public static readonly XName SocketClipReference = XName.Get("Socket.ClipReference", FpgaSystemModelNamespace);
    }
}
