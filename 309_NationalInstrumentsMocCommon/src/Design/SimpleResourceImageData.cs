/*
 * Nine-grid image data for one image resource, located relative to MocCommonResource when
 * constructed and loaded through ZoomFidelity when the base class asks for its data.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    internal class SimpleResourceImageData : NineGridData
    {
        private readonly ResourceUri _imageUri;

        public SimpleResourceImageData(string path)
        {
            _imageUri = new ResourceUri(typeof(MocCommonResource), path);
        }

        protected override void LoadData()
        {
            ZoomFidelity.LoadDataImage(this, _imageUri);
        }
    }
}
