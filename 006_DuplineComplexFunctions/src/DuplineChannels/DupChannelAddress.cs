/*
 * Holds a Dupline channel address as bus, group and channel bytes, and turns it into a single
 * number and two text forms. The number is computed in the constructor and again only when
 * SetAddressAsNumber is called, so the property setters leave it stale until then. Both string
 * methods check each part against the ranges bus 0–3, group 0–15 and channel 0–7. The display form
 * marks an out-of-range part as InValid, while the Analink form leaves it out.
 */
namespace DuplineChannels
{
    public sealed class DupChannelAddress
    {
        private byte m_BusNumber = 255;
        private byte m_Group = 255;
        private byte m_Channel = 255;
        private uint m_AddressAsNumber = 0;


        public DupChannelAddress(byte BusNumber, byte Group, byte Channel)
        {
            m_BusNumber = BusNumber;
            m_Group = Group;
            m_Channel = Channel;
            SetAddressAsNumber();
        }

        public byte BusNumber
        {
            get
            {
                return m_BusNumber;
            }
            set
            {
                m_BusNumber = value;
            }
        }

        public byte Group
        {
            get
            {
                return m_Group;
            }
            set
            {
                m_Group = value;
            }
        }

        public byte Channel
        {
            get
            {
                return m_Channel;
            }
            set
            {
                m_Channel = value;
            }
        }

        public void SetAddressAsNumber()
        {
            // Packs the address with 8 channels per group and 16 groups per bus, so 128 numbers
            // per bus. For example, bus 1, group 2, channel 3 gives 128 + 16 + 3 = 147.
            m_AddressAsNumber = (uint)((m_BusNumber * 128) + (m_Group * 8) + m_Channel);
        }

        public uint GetAddressAsNumber()
        {
            return m_AddressAsNumber;
        }

        public string GetAddressAsString()
        {
            string DupAddressString = "";

            DupAddressString += "Bus:";
            if (m_BusNumber < 4)
            {
                DupAddressString += m_BusNumber.ToString();
            }
            else
            {
                DupAddressString += "InValid";
            }

            DupAddressString += ", Group:";
            if (m_Group < 16)
            {
                // Groups are shown as letters starting from A, so group 2 prints as C.
                DupAddressString += (char)(m_Group + 0x41);
            }
            else
            {
                DupAddressString += "InValid";
            }

            DupAddressString += ", Channel:";
            if (m_Channel < 8)
            {
                // Channels are shown one-based, so channel 3 prints as 4.
                DupAddressString += (m_Channel + 1).ToString();
            }
            else
            {
                DupAddressString += "InValid";
            }


            return DupAddressString;
        }

        public string GetStringForAnalink()
        {
            // Yields the zero-based parts, each followed by a colon, such as 1:2:3: for bus 1,
            // group 2, channel 3. A value is then appended to this prefix by the Analink string
            // builder.
            string DupAddressString = "";

            if (m_BusNumber < 4)
            {
                DupAddressString += m_BusNumber.ToString()  + ":";
            }

            if (m_Group < 16)
            {
                DupAddressString += m_Group.ToString()+ ":";
            }

            if (m_Channel < 8)
            {
                DupAddressString += m_Channel.ToString() + ":";
            }

            return DupAddressString;

        }

    }


}
