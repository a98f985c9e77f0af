/*
 * Holds 64-byte receive and transmit snapshots for an event; both start at zero, and callers fill
 * them piecewise by copying data in at an offset.
 */
using System;
using System.Collections.Generic;

namespace DuplineBusHandling
{
  public class LiveDataEventArgs : EventArgs
  {
    public byte[] BinaryRxData = new byte[64];
    public byte[] BinaryTxData = new byte[64];

    public LiveDataEventArgs()
    {
      for (int i=0; i<64; i++)
      {
        BinaryRxData[i]=0;
        BinaryTxData[i]=0;
      }
    }

    /// <summary>
    /// Index plus NewData.Length must not exceed 64, or CopyTo throws rather than truncating.
    /// </summary>
    public void SetNewRxBuffer(byte[] NewData, int Index)
    {
      NewData.CopyTo(BinaryRxData, Index);
    }

    public void SetNewTxBuffer(byte[] NewData, int Index)
    {
      NewData.CopyTo(BinaryTxData, Index);
    }
  }
}
