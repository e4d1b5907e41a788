/*
 * Declares a contract for producing a ValriTor or its forward reference.
 */
namespace NationalInstruments.DataTypes
{
    public interface ICreateType
    {
        ValriTor CreateType();
        ValriTor GetForwardReference();
    }
}
