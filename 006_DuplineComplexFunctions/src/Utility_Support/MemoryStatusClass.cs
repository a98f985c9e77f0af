/*
 * Reads physical memory figures from the Windows CE core library and returns total and free memory
 * in whole megabytes, along with the load value. GetPhysicalMemoryStatus fills a fresh
 * MEMORYSTATUS through GlobalMemoryStatus.
 */
using System.Runtime.InteropServices;



namespace Utility_Support
{
    public class MemoryStatusClass
    {
        [DllImport("CoreDll.dll")]
        public static extern void GlobalMemoryStatus(MEMORYSTATUS lpBuffer);

        [DllImport("CoreDll.dll")]
        public static extern int GetSystemMemoryDivision(ref uint lpdwStorePages, ref uint lpdwRamPages, ref uint lpdwPageSize);

        [StructLayout(LayoutKind.Sequential)]
        public class MEMORYSTATUS
        {
            public uint dwLength;
            public uint dwMemoryLoad;
            public uint dwTotalPhys;
            public uint dwAvailPhys;
            public uint dwTotalPageFile;
            public uint dwAvailPageFile;
            public uint dwTotalVirtual;
            public uint dwAvailVirtual;

            public MEMORYSTATUS()
            {
                // The native call reads the structure size from dwLength, so every instance sets
                // it when constructed.
                dwLength = (uint)(Marshal.SizeOf(this));
            }
        }

        public void GetPhysicalMemoryStatus(out uint TotalMem, out uint AvailableMem, out uint MemLoad)
        {
            MEMORYSTATUS ms = new MEMORYSTATUS();
            GlobalMemoryStatus(ms);

            TotalMem = ms.dwTotalPhys;
            AvailableMem = ms.dwAvailPhys;
            MemLoad = ms.dwMemoryLoad;

            // From bytes to Mbytes
            TotalMem = TotalMem / 1048576U;
            AvailableMem = AvailableMem / 1048576U;
        }
    }
}
