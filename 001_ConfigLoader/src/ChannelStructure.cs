/*
 * Builds a channel entry from a packed channel number. It derives a letter-digit label from the
 * number and starts the entry with four empty ChannelUsed slots.
 */
namespace ConfigLoader
{
    using System;
    using System.Collections.Generic;

    public class ChannelStructure
    {
        public int ChIndex
        {
            get { return m_ChannelIndex; }
            set { m_ChannelIndex = value; }
        }

        public string ChText
        {
            get { return m_ChannelAsText; }
            set { m_ChannelAsText = value; }
        }

        public List<ChannelUsed> ListUsedChannels
        {
            get { return m_ListUsedChannels; }
            set { m_ListUsedChannels = value; }
        }

        private int m_ChannelIndex;
        private String m_ChannelAsText;
        private List<ChannelUsed> m_ListUsedChannels;


        public ChannelStructure(int Ch)
        {
            ChIndex = Ch;
            // Bits 3 to 6 pick a letter from A to P, and bits 0 to 2 pick a digit from 1 to 8.
            // Higher bits are dropped, so Ch = 10 and Ch = 138 both give "B3".
            char c = (char)((Ch & 0x78) / 8 + 'A');
            int i = (Ch & 7) + 1;
            ChText = "" + c + i;

            m_ListUsedChannels = new List<ChannelUsed>();

            // Every new channel starts with exactly four used-channel slots.
            m_ListUsedChannels.Add(new ChannelUsed());
            m_ListUsedChannels.Add(new ChannelUsed());
            m_ListUsedChannels.Add(new ChannelUsed());
            m_ListUsedChannels.Add(new ChannelUsed());
        }
    }
}
