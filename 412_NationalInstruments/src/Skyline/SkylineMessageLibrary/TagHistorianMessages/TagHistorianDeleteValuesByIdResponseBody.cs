/*
 * Declares a class with no members, so it carries no body fields.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagHistorianMessages
{
    public class TagHistorianDeleteValuesByIdResponseBody
    {
    }
}
