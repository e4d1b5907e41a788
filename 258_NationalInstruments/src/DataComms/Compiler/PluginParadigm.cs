/*
 * Lists the communication styles a DataComms plugin supports: tag, stream or message.
 */
namespace NationalInstruments.DataComms.Compiler
{
    public enum PluginParadigm
    {
        Tag,
        Stream,
        Message
    }
}
