using NationalInstruments.Design;

namespace NationalInstruments.NativeTarget.Design
{
    /// <summary>
    /// Shows, labelled, the name of the VI terminal a C library function parameter stands for: the text that
    /// CLibraryScalarDataTypePopupViewModel's VI name command sets on its parameter (read-only).
    /// </summary>
    class CLibraryVIOutputControlFactory : StaticTextFactory
    {
        public CLibraryVIOutputControlFactory()
        {
            CreateLabel = true;
        }
    }
}
