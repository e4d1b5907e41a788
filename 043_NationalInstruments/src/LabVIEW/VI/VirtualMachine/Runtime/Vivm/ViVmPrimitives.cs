/*
 * Declares a static set of primitive signatures whose C# bodies are empty, so their meaning rests
 * on the attributes attached to them rather than on any code that runs here. Each method carries a
 * CustomTargetMnemonic string equal to its own name, plus DontSetClumpStart, and the class itself
 * carries a Library attribute. The drawing methods share a first parameter, a Context passed by
 * ref, followed by integer coordinates, a radius or a colour, while DigitalOut alone takes no
 * context. The class holds no state and nothing in it enforces a call order.
 */
namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm
{
	using NationalInstruments.SourceModel.Design;
	using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// The Library argument is a verbatim string, so the backslash before the dot is kept exactly
    /// as written. The SuppressMessage entries only silence analyzer naming rules for the class
    /// name and change nothing at run time.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Vm", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Vi", Justification = "TODO")]
    [Library(@"X3\.Lib")]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Vm", Justification = "TODO")]
    public static class ViVmPrimitives
    {
         /// <summary>
         /// DigitalOut takes two plain ints by value and its body is empty, so a direct .NET call
         /// returns without reading Pin or Value. The CA1801 suppressions are present because the
         /// analyzer sees both parameters as unused. No range is checked for either value here.
         /// </summary>
         [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Value", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Pin", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Pin", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Value", Justification = "TODO")]
        [CustomTargetMnemonic("DigitalOut")]
        [DontSetClumpStart]
        public static void DigitalOut(int Pin, int Value)
        {
        }

        /// <summary>
        /// DrawCircle takes Context by ref, so callers must pass an assignable int variable rather
        /// than a literal or constant. Because the body is empty, the caller's variable holds the
        /// same value after the call as before. X, Y and Radius are not checked, so a zero or
        /// negative radius passes through without error.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "X", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Radius", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Y", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Context", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Y", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Radius", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "X", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Context", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "X", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Y", Justification = "TODO")]
        [CustomTargetMnemonic("DrawCircle")]
        [DontSetClumpStart]
        public static void DrawCircle(ref int Context, int X, int Y, int Radius)
        {
        }

        /// <summary>
        /// DrawCircle2 has exactly the same signature as DrawCircle. Its mnemonic string is the
        /// only thing that tells the two apart, so keep the two strings distinct when editing
        /// either method.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "X", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Radius", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Y", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Context", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Y", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Radius", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "X", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Context", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "X", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Y", Justification = "TODO")]
        [CustomTargetMnemonic("DrawCircle2")]
        [DontSetClumpStart]
        public static void DrawCircle2(ref int Context, int X, int Y, int Radius)
        {
        }

        /// <summary>
        /// LineTo takes Context by ref and a single point X, Y, with no radius. Like the other
        /// methods, it does no work in C#, and neither coordinate is validated.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "X", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Y", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Context", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Y", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "X", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Context", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "X", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Y", Justification = "TODO")]
        [CustomTargetMnemonic("LineTo")]
        [DontSetClumpStart]
        public static void LineTo(ref int Context, int X, int Y)
        {
        }

        /// <summary>
        /// MoveTo has the same parameter list as LineTo. Here the CustomTargetMnemonic attribute
        /// sits among the suppressions, but the order of attributes in a list has no meaning in C#,
        /// so it applies just as it does on the other methods.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "X", Justification = "TODO")]
        [CustomTargetMnemonic("MoveTo")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Context", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Y", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "X", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Context", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "X", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Y", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Y", Justification = "TODO")]
        [DontSetClumpStart]
        public static void MoveTo(ref int Context, int X, int Y)
        {
        }
        
        /// <summary>
        /// PenColor passes Color as a single int, so any colour encoding is up to the caller, and
        /// nothing here splits or checks it. Context again goes by ref, and the empty body leaves
        /// it unchanged.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Context", Justification = "TODO")]
        [CustomTargetMnemonic("PenColor")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Color", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Color", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Context", Justification = "TODO")]
        [DontSetClumpStart]
        public static void PenColor(ref int Context, int Color)
        {
        }
    }
}
