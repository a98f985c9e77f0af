/*
 * Signals are added to the configuration singletons the way the configurator's editors add them.
 * AddSignal registers a signal with its module and channel, and AddFunction creates a function in
 * the hall room and asserts that its config was made.
 */
using ConfigDataLoader;
using ConfigLoader;
using ProductDataLoader;
using Xunit;

namespace Tests
{
    /// <summary>Signals and functions put in the project as the configurator's editors put them.</summary>
    static class ProjectParts
    {
        public static Fx_Signal AddSignal(int module, string type, int group, int channel, string name, int io = 1)
        {
            SignalConfig signals = SignalConfig.GetInstance();
            DuplineSignal ds = new DuplineSignal();
            // The id is the count before adding, so the signals are numbered 0, 1, … in the order
            // they are added.
            ds.FxDup.Fx_ID = signals.SignalCount;
            ds.FxDup.ModulId = module;
            ds.FxDup.ChannelGroup = group;
            ds.FxDup.Channel = channel;
            ds.FxDup.SignalName = name;
            // The module's I/O data and direction come from the product database, so that database
            // must already be loaded.
            ds.ModuleData = ModuleLoader.GetInstance().getModuleIo(type, io);
            ds.FxDup.Direction = ds.ModuleData.IoDirection;
            ds.SignalReadyForUse = true;
            signals.Add_DuplineSignal(ds);
            // The caller gets a copy of FxDup to put in a function's input or output list.
            return ds.FxDup.GetCopy(ds.FxDup);
        }

        /// <summary>Creates the function as the module tree does and returns its id.</summary>
        public static int AddFunction(FunctionTypes type, string name)
        {
            int id = ModuleConfig.GetInstance().Add_FxType(new ModuleLocation { Function = type, FunctionName = name, Building = "Home", Floor = "Ground", Room = "Hall" });
            Assert.True(FunctionConfig.GetInstance().CreateNewConfig(type, id, name));
            return id;
        }
    }
}
