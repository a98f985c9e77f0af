/*
 * Read-only contract pairing a list of Fx_Signal items with an InvertAllowed flag.
 */
using System.Collections.Generic;
using ConfigLoader;

namespace ZendeZo.Helpers
    {
    public interface IFoundSingalsInfo
        {
        IList<Fx_Signal> Signals { get; }
        bool InvertAllowed { get; }
        }
    }
