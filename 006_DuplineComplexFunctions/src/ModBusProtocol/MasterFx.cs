/*
 * Groups a bus number, a bit number and a Boolean state.
 */
using System;

namespace ModBusProtocol
{
    public struct MasterFx
    {
        public byte BusNr;
        public byte BitToForce;
        public Boolean State;
    }
}
