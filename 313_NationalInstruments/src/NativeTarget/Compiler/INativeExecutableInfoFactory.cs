/*
 * Creates the executable info, with its name and object type, for a built native package.
 */
using NationalInstruments.Restricted.NativeTarget.Compiler;

namespace NationalInstruments.NativeTarget.Compiler
{
    public interface INativeExecutableInfoFactory
    {
        INativeExecutableInfo CreateExecutableInfo(INativeBuiltPackage sourceBuiltPackage);
    }
}
