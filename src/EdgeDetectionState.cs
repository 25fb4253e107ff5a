/*
 * Holds one edge-detection value per instrument input channel for a single polarity. The
 * constructor reads every channel from the instrument, callers change entries through the indexer,
 * and Update writes them all back. Index i maps to channel name i+1, so index 0 is channel "1".
 */
namespace Agilent.TorvaRex.Application
{
	public class EdgeDetectionState
	{
        private EdgeDetectionPolarity m_polarity;

        private IInstrument m_instrument = null;

        private int[] m_edgeDetection = null;

        public EdgeDetectionState(IInstrument instrument, EdgeDetectionPolarity polarity)
		{
            m_instrument = instrument;
            m_polarity = polarity;

            // The array length is fixed from InputChannels here, while the loops below read
            // InputChannels again on each pass.
            m_edgeDetection = new int[m_instrument.InputChannels];
            for (int i = 0; i < m_instrument.InputChannels; i++)
            {
                string channel = (i + 1).ToString();
                m_edgeDetection[i] = m_instrument.GetEdgeDetectionState(channel, m_polarity);
            }
        }

        public void Update()
        {
            for (int i = 0; i < m_instrument.InputChannels; i++)
            {
                string channel = (i + 1).ToString();
                m_instrument.SetEdgeDetectionState(channel, m_polarity, m_edgeDetection[i]);
            }
        }

        public int this[int index]
        {
            get
            {
                return m_edgeDetection[index];
            }

            set
            {
                m_edgeDetection[index] = value;
            }
        }

        /// <summary>
        /// Compares the first InputChannels entries of the two instances; polarity is not compared.
        /// </summary>
        public bool isEqual(EdgeDetectionState edgeDetectionState)
        {
            for (int i = 0; i < m_instrument.InputChannels; i++)
            {
                if (m_edgeDetection[i] != edgeDetectionState.m_edgeDetection[i])
                {
                    return false;
                }
            }
            return true;
        }

        public void Assign(EdgeDetectionState edgeDetectionState)
        {
            for (int i = 0; i < m_instrument.InputChannels; i++)
            {
                m_edgeDetection[i] = edgeDetectionState.m_edgeDetection[i];
            }
        }

        /// <summary>
        /// The new instance first reads its values from the instrument, then Assign overwrites them
        /// with this instance's values.
        /// </summary>
        public EdgeDetectionState Clone()
        {
            EdgeDetectionState edgeDetectionState = new EdgeDetectionState(m_instrument, m_polarity);
            edgeDetectionState.Assign(this);
            return edgeDetectionState;
        }
    }
}
