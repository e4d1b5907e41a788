namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The declaration of the method a call stands for, as the call's kind describes it (a native call's library
    /// function prototype); <see cref="MethodCall.MethodDeclaration"/> holds it.
    /// </summary>
    /// <remarks>Written new (declared in no part): 351/381's native method calls override MethodCall.MethodDeclaration
    /// with it.</remarks>
    public interface IMethodDeclaration
    {
    }
}
