/*
 * Carries one received SPI frame to subscribers: SetNewDataEventArgs splits a flat buffer into
 * four 16-byte bus arrays and four status bytes, which an ISpiDataInterface implementer then
 * reads.
 */
using System;


namespace SPI_FunctionWrapper
{
    //Interface to be Extended when Subscribing to New SPI Data Events
    public interface ISpiDataInterface
    {
        void OnNewSpiDataEvent(object sender, SpiDataReceivedEventArgs e);
    }


    //New Bus Data Available Event Args Container
    public class SpiDataReceivedEventArgs : EventArgs
    {
        //SPI Data Variables
        public byte[] SpiBus0Data = new byte[16];
        public byte[] SpiBus1Data = new byte[16];
        public byte[] SpiBus2Data = new byte[16];
        public byte[] SpiBus3Data = new byte[16];
        //SPI Status Data
        public byte StatusByte_1 = 0;
        public byte StatusByte_2 = 0;
        public byte StatusByte_3 = 0;
        public byte StatusByte_4 = 0;

        public SpiDataReceivedEventArgs()
        {
        }

        /// <summary>
        /// Needs at least 68 bytes and ignores any beyond. Fills the existing arrays in place, so a
        /// kept reference changes on the next call.
        /// </summary>
        public void SetNewDataEventArgs(byte[] NewSpiData)
        {
            StatusByte_1 = NewSpiData[64];
            StatusByte_2 = NewSpiData[65];
            StatusByte_3 = NewSpiData[66];
            StatusByte_4 = NewSpiData[67];

            for(uint i = 0; i < 16; i++)
                {
                    // Example: i = 3 copies bytes 3, 19, 35 and 51 into element 3 of buses 0 to 3.
                    SpiBus0Data[i] = NewSpiData[i];
                    SpiBus1Data[i] = NewSpiData[i + 16];
                    SpiBus2Data[i] = NewSpiData[i + 32];
                    SpiBus3Data[i] = NewSpiData[i + 48];
                }
        }


    }
}
