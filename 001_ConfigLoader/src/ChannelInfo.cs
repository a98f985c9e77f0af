/*
 * Plain holder pairing a channel index with its text form, defaulting to 0 and an empty string.
 */
namespace ConfigLoader
{
	public class ChannelInfo
	{
		private int ChNo;
		private string Channel;

		public int ChIndex
		{
			get { return ChNo; }
			set { ChNo = value; }
		}

		public string sChannel
		{
			get { return Channel; }
			set { Channel = value; }
		}

		public ChannelInfo()
		{
			ChNo = 0;
			Channel = "";
		}
	}
}
