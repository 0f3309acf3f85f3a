/*
 * Wraps a region parameter in a chromatix_bls12TypeClass behind the ParameterBase interface and
 * tracks input and output bit depths, both starting at 14. GetRegionParameter returns null, and
 * GetEnableParameter reads from the wrapped data's enable section.
 */
using ChromatixCommon;
using bls_1_2_0;

namespace BayerGamma
{
    class BayerGammaParameter : ParameterBase
    {
        private chromatix_bls12TypeClass m_data;

        private int m_InputBpp;
        private int m_OutputBpp;

        public BayerGammaParameter(Parameter p, Parameter Reserve)
        {
            m_InputBpp = 14;
            m_OutputBpp = 14;
            m_data = new chromatix_bls12TypeClass(p);
        }

        public int GetInputBpp()
        {
            return m_InputBpp;
        }

        public int GetOutputBpp()
        {
            return m_OutputBpp;
        }

        public void SetInputBpp(int bpp)
        {
            m_InputBpp = bpp;
        }

        public void SetOutputBpp(int bpp)
        {
            m_OutputBpp = bpp;
        }

        public Parameter GetRegionParameter()
        {
            return null;
        }

        public Parameter GetEnableParameter()
        {
            return m_data.enable_section.bls_enableParameter;
        }
    }
}
