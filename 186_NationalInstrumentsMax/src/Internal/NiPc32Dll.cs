/*
 * Declares a P/Invoke binding to InvokePCUserOperation in nipcload.dll, marshalling all three
 * strings as UTF-16.
 */
namespace NationalInstruments.Max.Internal
{
    using System.Runtime.InteropServices;

    internal class NiPc32Dll
    {
        [DllImport("nipcload.dll", EntryPoint="InvokePCUserOperation", CharSet=CharSet.Unicode)]
        internal static extern int InvokePCUserOperation(CopyOptions option, string source, string destination, string product);

        /// <summary>
        /// The private constructor blocks instantiation, so the class only holds its static extern
        /// member.
        /// </summary>
        private NiPc32Dll()
        {
        }
    }
}
