/*
 * Pairs a picture string with a name, both plain settable properties.
 */
namespace Lego.Retail.Lobby
{
    public class ModelCoverFlow
    {
        public string Picture { get; set; }
        public string Name { get; set; }
    }
}
