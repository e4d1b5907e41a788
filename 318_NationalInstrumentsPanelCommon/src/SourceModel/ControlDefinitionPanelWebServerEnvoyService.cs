/*
 * Declares the control definition panel's web server envoy service, inheriting all behavior from
 * its base.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.WebServer;

namespace NationalInstruments.PanelCommon.SourceModel
{
    public class ControlDefinitionPanelWebServerEnvoyService : PanelDefinitionWebServerEnvoyService
    {
    }
}
