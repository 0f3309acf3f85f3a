/*
 * Returns a new BayerGammaBlock on every GetModule call.
 */
using ChromatixFramework;

namespace BayerGamma
{
    public class EntryPoint
    {
        public IChromatixModule GetModule()
        {
            return new BayerGammaBlock();
        }
    }
}
