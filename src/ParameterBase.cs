/*
 * Contract for reading bit depths and a region parameter; BayerGammaParameter implements it.
 */
using ChromatixCommon;

namespace BayerGamma
{
    public interface ParameterBase
    {
        int GetInputBpp();

        int GetOutputBpp();

        Parameter GetRegionParameter();
    }
}
