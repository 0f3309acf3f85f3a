// Stand-in for the host's ChromatixFramework assembly (namespace bls_1_2_0): the generated
// header class that BayerGammaParameter builds from a parameter.
using ChromatixCommon;

namespace bls_1_2_0
{
    /// <summary>
    /// Header data built over a parameter; its enable section keeps that parameter.
    /// </summary>
    public class chromatix_bls12TypeClass
    {
        public chromatix_bls12TypeClass(Parameter p)
        {
            enable_section = new bls_enable_sectionTypeClass(p);
        }

        public bls_enable_sectionTypeClass enable_section { get; private set; }
    }

    /// <summary>
    /// The enable section of chromatix_bls12TypeClass.
    /// </summary>
    public class bls_enable_sectionTypeClass
    {
        public bls_enable_sectionTypeClass(Parameter p)
        {
            bls_enableParameter = p;
        }

        public Parameter bls_enableParameter { get; private set; }
    }
}
