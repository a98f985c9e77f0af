using System;
using System.Collections.Generic;

namespace DuplineBusHandling
{
	/// <summary>
	/// Holds 16 groups of 8 channels, 128 inputs and 128 outputs in all, one byte per group.
	/// Channel 0 is the most significant bit, so group 2, channel 3 tests mask 0x10 in byte 2.
	/// </summary>
	public class DuplineBus
	{
		//
		// Private (internal) variables
		//
		private static byte[] ChannelMask = new byte[8] { 0x80, 0x40, 0x20, 0x10, 0x08, 0x04, 0x02, 0x01 };

		// This data array stores the CURRENT state of the input channels, according to the
		// raw data received via the USB connection. The array index refers to the Dupline
		// controller number, the bit position refers to the individual bit (channel) within that controller.
		private byte[] DupBus_Input;
		private byte[] DupBus_Output;

		//
		// CONSTRUCTOR
		//
		public DuplineBus(uint NumberOfChannelsOnThisBus)
		{
			DupBus_Input  = new byte[16];
			DupBus_Output = new byte[16];
		}




		// Public method to return the 'current' state of the relevent input channel.
		// InputChannelState is EITHER "TRUE" or "FALSE"
		public bool GetStateOfDuplineInputChannel  (byte Group, byte Channel)
		{
			// A group or channel out of range reads as false, the same as a channel that is off.
			if ( (Group >= 0) && (Group < 16) )
			{
				if ( (Channel >= 0) && (Channel < 8) )
				{
					if ( (DupBus_Input[Group] & ChannelMask[Channel]) == ChannelMask[Channel] )
					{
						return true;																															// LED is ON - PARTY!!!!!
					}
					else
					{
						return false;																														// LED is off - NO PARTY!!!!!
					}
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		// Public method to set a specified output channel to either OFF or ON.
		// a 'True' value means ON, a 'false' that the output is off.
		public bool SetDuplineOutputChannelState(byte Group, byte Channel, bool State)
		{
			// Returns false only for a group or channel out of range, and then leaves the output
			// bytes untouched.
			bool ReturnSuccess;																											  // Flag to return error condition. FALSE == ERROR

			ReturnSuccess = false;
			if ( (Group >= 0) && (Group < 16) )
			{
				if ( (Channel >= 0) && (Channel < 8) )
				{
					if (State == true)
					{
						DupBus_Output[Group] |= ChannelMask[Channel];                        // Set selected channel ON
					}
					else
					{
						// The cast is needed because ~ yields an int. For channel 3 this ANDs with
						// 0xEF and clears only that bit.
						DupBus_Output[Group] &= (byte) ~ChannelMask[Channel];                // Set selected channel OFF
					}
					ReturnSuccess = true;
				}
			}
			return ReturnSuccess;
		}

		// Public method to GET the CURRENT output state of the specified Dupline output channel.
		public bool GetDuplineOutputChannelState  (byte Group, byte Channel)
		{
			if ( (Group >= 0) && (Group < 16) )
			{
				if ( (Channel >= 0) && (Channel < 8) )
				{
					if ( (DupBus_Output[Group] & ChannelMask[Channel]) == ChannelMask[Channel] )
					{
						return true;																															// LED is ON
					}
					else
					{
						return false;																														// LED is off - NO PARTY!!!!!
					}
				}
				else
				{
					return false;                                                                 // Nah.....
				}
			}
			else
			{
				return false;                                                                   // Nope.....
			}
		}

		public void UpdateBusRxBuffer(byte[] NewData)
		{
			// Copies into the existing 16-byte array. A longer NewData throws, and a shorter one
			// leaves the remaining groups unchanged.
			NewData.CopyTo(DupBus_Input,0);        // WORK WORK!
		}

		public void UpdateBusTxBuffer(byte[] NewData)
		{
			NewData.CopyTo(DupBus_Output,0);        // WORK WORK!
		}

		public byte[] GetBusCurrentRxState()
		{
			// Returns the live array, not a copy, so writes by the caller change the bus state.
			return DupBus_Input;
		}

		public byte[] GetBusCurrentTxState()
		{
			return DupBus_Output;
		}
	}
}
