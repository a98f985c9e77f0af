/*
 * Keeps usage counters for the bus channels and shares them through one lazily created instance.
 * Signals mark a channel used or freed by raising or lowering its input and output counters in the
 * slot for their bus. The queries list free channels, test whether one is taken, and search for a
 * run of free channels aligned to a group size. Channels are numbered group*8+channel; the text
 * form is a letter for the group and a digit from 1 for the channel. SetNumberOfChannels limits
 * which channels the queries consider.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace ConfigLoader
{
	public class BusIoHandler
	{
		/// <summary>
		/// Active channel count. The queries skip entries at or above it, while the list keeps the
		/// 128 entries built in the constructor unless replaced through ListOfBusChannels.
		/// </summary>
		protected int m_SetNumberOfChannels;

		protected List<ChannelStructure> m_ListOfBusChannels;
		/// <summary>
		/// Number of IO on Bus
		/// </summary>
		public int SetNumberOfChannels
		{
			get { return m_SetNumberOfChannels; }
			set		//Changing number of channels also clears the usage
			{		//counters of every channel on every bus
				m_SetNumberOfChannels = value;
				// Runs over all 128 entries whatever the new count is, so counters beyond the
				// active range are reset too. Slots 0 to 3 are indexed by bus number.
				for (int i = 0; i < 128; i++)
				{
					m_ListOfBusChannels[i].ListUsedChannels[0] = new ChannelUsed();
					m_ListOfBusChannels[i].ListUsedChannels[1] = new ChannelUsed();
					m_ListOfBusChannels[i].ListUsedChannels[2] = new ChannelUsed();
					m_ListOfBusChannels[i].ListUsedChannels[3] = new ChannelUsed();
				}

			}
		}

		/// <summary>
		/// Changes the active count like SetNumberOfChannels but keeps every usage counter as it
		/// is.
		/// </summary>
		public int ChangeNoChannels
		{
			set
			{				
				m_SetNumberOfChannels = value;				
			}
		}

		public List<ChannelStructure> ListOfBusChannels
		{
			get { return m_ListOfBusChannels; }
			set { m_ListOfBusChannels = value; }
		}

		public BusIoHandler()
		{
			m_SetNumberOfChannels = 128;
			m_ListOfBusChannels = new List<ChannelStructure>();
			for (int i = 0; i < m_SetNumberOfChannels; i++)
			{
				m_ListOfBusChannels.Add(new ChannelStructure(i));
			}
		}

		private static BusIoHandler myChannels = null;	//object that only exist once

		private static object syncLock = new object();	//Thread safety implemented for singleton object

		/// <summary>
		/// Double-checked locking. The outer test skips the lock once the instance exists; the
		/// inner test stops two threads that both saw null from each building one.
		/// </summary>
		public static BusIoHandler GetInstance()
		{
			if (myChannels == null)
			{
				lock (syncLock)
				{
					if (myChannels == null)
					{
						myChannels = new BusIoHandler(); 
					}
				}
			}
			return myChannels;
		}

		public void setChannelIOUsed(Fx_Signal fx, int Io, bool Used)
		{
			// The index is group*8+channel, e.g. group 2, channel 3 gives 19 on the signal's
			// BusNumber.
			if (fx.Fx_ID >= 0 && fx.Channel >= 0)	//Only for defined Signal not Not Used IOs
				setChannelIOUsed(fx.BusNumber, (fx.ChannelGroup * 8 + fx.Channel), Io, Used);
		}

		/// <summary>
		/// These are counts, not flags: each mark adds one and each release subtracts one but never
		/// below zero. So a channel shared by two signals stays taken until both release it. IO
		/// changes both counters. Channels outside the active range and unknown directions change
		/// nothing. BusNo must be a valid slot index.
		/// </summary>
		public void setChannelIOUsed(int BusNo, int Channel, int IOdirection, bool Used)
		{
			if (Channel >= 0 && Channel < m_SetNumberOfChannels)
			{
				switch (IOdirection)
				{
					case (int)DataDirection.Output:
						if (Used)
						{ m_ListOfBusChannels[Channel].ListUsedChannels[BusNo].OutputUsed += 1; }
						else
						{
							if (m_ListOfBusChannels[Channel].ListUsedChannels[BusNo].OutputUsed > 0)
							{ m_ListOfBusChannels[Channel].ListUsedChannels[BusNo].OutputUsed -= 1; }
						}
						break;
					case (int)DataDirection.Input:
						if (Used)
						{ m_ListOfBusChannels[Channel].ListUsedChannels[BusNo].InputUsed += 1; }
						else
						{
							if (m_ListOfBusChannels[Channel].ListUsedChannels[BusNo].InputUsed > 0)
							{ m_ListOfBusChannels[Channel].ListUsedChannels[BusNo].InputUsed -= 1; }
						}
						break;
					case (int)DataDirection.IO:
						if (Used)
						{
							m_ListOfBusChannels[Channel].ListUsedChannels[BusNo].InputUsed += 1;
							m_ListOfBusChannels[Channel].ListUsedChannels[BusNo].OutputUsed += 1;
						}
						else
						{
							if (m_ListOfBusChannels[Channel].ListUsedChannels[BusNo].InputUsed > 0)
							{ m_ListOfBusChannels[Channel].ListUsedChannels[BusNo].InputUsed -= 1; }
							if (m_ListOfBusChannels[Channel].ListUsedChannels[BusNo].OutputUsed > 0)
							{ m_ListOfBusChannels[Channel].ListUsedChannels[BusNo].OutputUsed -= 1; }
						}
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Returns texts for channels 0 to ChannelNumber-1. For a count above 128, the array of
		/// that size comes back with every entry null.
		/// </summary>
		public string[] getListOfChannelText(int ChannelNumber)
		{
			string[] ss = new string[ChannelNumber];
			if (ChannelNumber >= 0 && ChannelNumber <= (128))
			{
				for (int i = 0; i < ChannelNumber; i++)
				{
					ss[i] = m_ListOfBusChannels[i].ChText;
				}
			}
			return ss;
		}

		public string getChannelText(int ChannelNumber)
		{
			if (ChannelNumber >= 0 && ChannelNumber < SetNumberOfChannels)
			{
				return m_ListOfBusChannels[ChannelNumber].ChText;
			}
			else
			{
				return "";	//An out of range return value
			}
		}

		public string getChannelText(Fx_Signal fx)
		{
			// Same numbering as setChannelIOUsed, e.g. group 1, channel 5 gives 13. Out-of-range
			// results give "".
			int sNo = (fx.ChannelGroup * 8 + fx.Channel);
			return getChannelText(sNo);
		}


		/// <summary>
		/// Lists the text of every channel below the active count, whether used or not.
		/// </summary>
		public List<string> GetListAllChannels(int BusNo, int Io)
		{
			List<string> ss = new List<string>();
			for (int i = 0; i < SetNumberOfChannels; i++)
			{
				ss.Add(m_ListOfBusChannels[i].ChText);
			}
			return ss;
		}

		/// <summary>
		/// Adds each active channel whose counter for the direction is zero on that bus; IO needs
		/// both counters zero. A negative BusNo returns null rather than an empty list.
		/// </summary>
		public List<string> GetListFreeChannels(int BusNo, int direction, int Chg, int Ch)
		{
			if (BusNo >= 0)
			{
				List<string> ss = new List<string>();
				foreach (ChannelStructure cs in ListOfBusChannels)
				{
					if (cs.ChIndex < SetNumberOfChannels)
					{
						switch (direction)
						{
							case (int)DataDirection.Output:
								if (cs.ListUsedChannels[BusNo].OutputUsed == 0)
								{ ss.Add(cs.ChText); }
								break;
							case (int)DataDirection.Input:
								if (Chg >= 0 && Ch >= 0 && cs.ListUsedChannels[BusNo].InputUsed == 0)
								{ ss.Add(cs.ChText); }
								else if (cs.ListUsedChannels[BusNo].InputUsed == 0)
								{ ss.Add(cs.ChText); }						
								break;
							case (int)DataDirection.IO:
								if (cs.ListUsedChannels[BusNo].OutputUsed == 0 && cs.ListUsedChannels[BusNo].InputUsed == 0)
								{ ss.Add(cs.ChText); }
								break;
							default:
								break;
						}
					}
				}
				return ss;
			}
			return null;
		}


		/// <summary>
		/// Same selection as GetListFreeChannels, but returns channel indices and also skips
		/// indices below StartIndex.
		/// </summary>
		public List<int> GetListFreeChannelsInteger(int BusNo, int direction, int Chg, int Ch, int StartIndex)
		{
			if (BusNo >= 0)
			{
				List<int> ss = new List<int>();
				foreach (ChannelStructure cs in ListOfBusChannels)
				{
					if (cs.ChIndex < SetNumberOfChannels && cs.ChIndex>=StartIndex)
					{
						switch (direction)
						{
							case (int)DataDirection.Output:
								if (cs.ListUsedChannels[BusNo].OutputUsed == 0)
								{ ss.Add(cs.ChIndex); }
								break;
							case (int)DataDirection.Input:
								if (Chg >= 0 && Ch >= 0 && cs.ListUsedChannels[BusNo].InputUsed == 0)
								{ ss.Add(cs.ChIndex); }
								else if (cs.ListUsedChannels[BusNo].InputUsed == 0)
								{ ss.Add(cs.ChIndex); }
								break;
							case (int)DataDirection.IO:
								if (cs.ListUsedChannels[BusNo].OutputUsed == 0 && cs.ListUsedChannels[BusNo].InputUsed == 0)
								{ ss.Add(cs.ChIndex); }
								break;
							default:
								break;
						}
					}
				}
				return ss;
			}
			return null;
		}



		public bool IsChannelTaken(int BusNo, int direction, int Chg, int Ch)
		{
			// A non-negative index is used on the list directly, even at or above the active
			// count.
			int Index = Chg * 8 + Ch;
			if (Index >= 0)
			{
				switch (direction)
				{
					case (int)DataDirection.Output:
						return ListOfBusChannels[Index].ListUsedChannels[BusNo].OutputUsed > 0;
					case (int)DataDirection.Input:
						return ListOfBusChannels[Index].ListUsedChannels[BusNo].InputUsed > 0;
					case (int)DataDirection.IO:
						// For IO the channel counts as taken when either side is used, matching
						// the free lists, which need both sides free.
						return (ListOfBusChannels[Index].ListUsedChannels[BusNo].InputUsed > 0) || (ListOfBusChannels[Index].ListUsedChannels[BusNo].OutputUsed > 0);
					default:
						break;
				}
			}
			return true;	//Unknown direction or channel counts as taken
		}

		public void ToChannelGroup(int ChannelNumber, ref int Group, ref int Channel)
		{
			if (ChannelNumber >= 0 && ChannelNumber < this.SetNumberOfChannels)
			{
				// Bits 3–6 give the group and bits 0–2 the channel. Example: 29 gives group 3,
				// channel 5.
				Group = (ChannelNumber & 120) / 8;	// 8*15;
				Channel = (ChannelNumber & 7);
			}
			else
			{
				Group = -1;
				Channel = -1;
			}
		}

		public void ToChannelGroup(string ChannelAsText, ref int Group, ref int Channel)
		{
			try
			{
				char[] c = new char[ChannelAsText.Length];
				ChannelAsText.ToUpper().CopyTo(0, c, 0, ChannelAsText.Length);
				// Example: "c4" is uppercased to "C4", giving 'C'-65 = 2 and '4'-49 = 3, so groups
				// run A–P and channel digits 1–8. Letters or digits out of range leave Group and
				// Channel untouched. A null or one-character string throws and sets both to -1.
				int Grp = c[0] - 65;
				int Ch = c[1] - 49;
				if ((Grp >= 0 && Grp <= 15) && (Ch >= 0 && Ch <= 7))
				{
					Group = Grp;
					Channel = Ch;
				}
			}
			catch
			{
				Group = -1;
				Channel = -1;
			}
		}

		/// <summary>
		/// Looks for wantedIos consecutive free channels starting at an index aligned by
		/// getGroupmask. findStart moves i to the next aligned start whose own channel is free, or
		/// to -1. Each candidate run is then checked, and on failure the search resumes one past
		/// it. Example: wantedIos 4 from 5 tries 8, 12 and so on. With a non-negative startAddress,
		/// the result is the start found or -1.
		/// </summary>
		public int FindFreeIO(int BusNo, int direction, int wantedIos, int startAddress)
		{
			int i = 0;
			i = startAddress;
			int Mask = getGroupmask(wantedIos);
			findStart(ref i, BusNo, direction, Mask);
			while(i >= 0 && i < m_SetNumberOfChannels)
			{
				// A block that would pass the channel count is not checked.
				if (i + wantedIos <= m_SetNumberOfChannels && ChekSuccesiveFree(i, i + wantedIos, BusNo, direction))
				{
					return i;
				}
				i++;
				findStart(ref i, BusNo, direction, Mask);
			}
			return i;
		}

		

		/// <summary>
		/// Checks indices from up to to-1. Any nonzero counter for the direction fails the run, and
		/// an unknown direction always fails.
		/// </summary>
		private bool ChekSuccesiveFree(int from, int to, int BusNo, int direction)
		{
			switch (direction)
			{
				case (int)DataDirection.Output: for (int i = from; i < to; i++)
					{
						if (ListOfBusChannels[i].ListUsedChannels[BusNo].OutputUsed != 0) { return false; };
					}
					return true;
				case (int)DataDirection.Input: for (int i = from; i < to; i++)
					{
						if (ListOfBusChannels[i].ListUsedChannels[BusNo].InputUsed != 0) { return false; }
					}
					return true;
				case (int)DataDirection.IO: for (int i = from; i < to; i++)
					{
						if ((ListOfBusChannels[i].ListUsedChannels[BusNo].InputUsed != 0) ||
						   (ListOfBusChannels[i].ListUsedChannels[BusNo].OutputUsed != 0))
						{ return false; }
					}
					return true;
				default:
					break;
			}
			return false;
		}

		/// <summary>
		/// Returns the first index from BeginFrom whose bits under GroupMask are zero and whose
		/// channel is free for the direction. It writes the same value, or -1 when none is found,
		/// back into BeginFrom.
		/// </summary>
		private int findStart(ref int BeginFrom, int BusNo, int direction, int GroupMask)
		{
			int register = -1;
			switch (direction)
			{
				case (int)DataDirection.Output:
					for (int Index = BeginFrom; Index < m_SetNumberOfChannels; Index++)
					{
						register = Index & GroupMask;
						if (register == 0 && ListOfBusChannels[Index].ListUsedChannels[BusNo].OutputUsed == 0)
						{
							BeginFrom = Index;
							return Index;
						}
					}
					BeginFrom = -1;
					return -1;
				case (int)DataDirection.Input:
					for (int Index = BeginFrom; Index < m_SetNumberOfChannels; Index++)
					{
						register = Index & GroupMask;
						if (register == 0 && ListOfBusChannels[Index].ListUsedChannels[BusNo].InputUsed == 0)
						{
							BeginFrom = Index;
							return Index;
						}
					}
					BeginFrom = -1;
					return -1;
				case (int)DataDirection.IO:
					for (int Index = BeginFrom; Index < m_SetNumberOfChannels; Index++)
					{
						register = Index & GroupMask;
						if (register == 0 && ListOfBusChannels[Index].ListUsedChannels[BusNo].InputUsed == 0 &&
							ListOfBusChannels[Index].ListUsedChannels[BusNo].OutputUsed == 0)
						{
							BeginFrom = Index;
							return Index;
						}
					}
					BeginFrom = -1;
					return -1;
				default:
					BeginFrom = -1;
					return -1;
			}
		}

		/// <summary>
		/// Alignment masks: 2 channels start on even indices, 3–4 on multiples of 4, 5–8 on
		/// multiples of 8. Any other count gives mask 0, which allows any start.
		/// </summary>
		private int getGroupmask(int IoCount)
		{
			switch (IoCount)
			{
				case 2: return 1;
				case 3:
				case 4: return 3;
				case 5:
				case 6:
				case 7:
				case 8: return 7;
				default: return 0;
			}
		}
	}
}
