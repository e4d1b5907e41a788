/*
 * Two block-based statistics channel models that differ only in the XML element name they use and
 * the calculation type they report; everything else comes from BlockProducerModel. Each has two
 * factories. The one marked with XmlParserFactoryMethod builds the model through the parameterless
 * constructor when a saved element of that name is read. The other passes the host and an alias
 * root to the base constructor for a new channel. Both call InitializeNew(info) on the model
 * before returning it.
 */
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics
{
    // Written new (declared in no file; the statistics types name these calculations): the block-based RMS and mean
    // channels. Their element names are names no file gives.
    /// <summary>
    /// The root mean square of each block of the source's samples.
    /// </summary>
    public sealed class RmsBlockProducerModel : BlockProducerModel
    {
        /// <summary>
        /// XmlElementName and the factory attribute both use this constant, so the element a
        /// channel is saved as is the one registered to load it back as this type.
        /// </summary>
        private const string LocalName = "RmsBlockProducer";

        private RmsBlockProducerModel()
        {
        }

        private RmsBlockProducerModel(ICompositionHost host, string aliasRoot)
            : base(host, aliasRoot)
        {
        }

        public override XName XmlElementName => XName.Get(LocalName, StatisticsModel.ProviderNamespace);

        public override StatisticsType CalculationType => StatisticsType.RmsBlock;

        [XmlParserFactoryMethod(LocalName, StatisticsModel.ProviderNamespace)]
        public static RmsBlockProducerModel Create(IElementCreateInfo info)
        {
            var model = new RmsBlockProducerModel();
            model.InitializeNew(info);
            return model;
        }

        /// <summary>
        /// For a new channel: the host is taken from info and the alias root goes to the base
        /// constructor, which the parser factory's constructor passes neither of.
        /// </summary>
        public static RmsBlockProducerModel Create(IElementCreateInfo info, string aliasRoot)
        {
            var model = new RmsBlockProducerModel(info.Host, aliasRoot);
            model.InitializeNew(info);
            return model;
        }
    }

    /// <summary>
    /// The mean of each block of the source's samples.
    /// </summary>
    public sealed class MeanBlockProducerModel : BlockProducerModel
    {
        /// <summary>
        /// As with the RMS model, this name has to stay the same in XmlElementName and in the
        /// factory attribute for saved channels to load.
        /// </summary>
        private const string LocalName = "MeanBlockProducer";

        private MeanBlockProducerModel()
        {
        }

        private MeanBlockProducerModel(ICompositionHost host, string aliasRoot)
            : base(host, aliasRoot)
        {
        }

        public override XName XmlElementName => XName.Get(LocalName, StatisticsModel.ProviderNamespace);

        public override StatisticsType CalculationType => StatisticsType.MeanBlock;

        [XmlParserFactoryMethod(LocalName, StatisticsModel.ProviderNamespace)]
        public static MeanBlockProducerModel Create(IElementCreateInfo info)
        {
            var model = new MeanBlockProducerModel();
            model.InitializeNew(info);
            return model;
        }

        public static MeanBlockProducerModel Create(IElementCreateInfo info, string aliasRoot)
        {
            var model = new MeanBlockProducerModel(info.Host, aliasRoot);
            model.InitializeNew(info);
            return model;
        }
    }
}
