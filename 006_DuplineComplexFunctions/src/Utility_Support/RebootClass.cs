/*
 * Pulses GPIO pin A26 low, then high, with half-second waits. It then issues a HAL power-button
 * control code through KernelIoControl, passing a four-byte input buffer that holds 1, and returns
 * the call's result. CTL_CODE builds that code from device type, function, method and access.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using GPIO_Support;

namespace Utility_Support
{
    public class RebootClass
    {
        public const uint FILE_DEVICE_HAL = 0x00000101;
        public const uint METHOD_BUFFERED = 0;
        public const uint FILE_ANY_ACCESS = 0;

        [DllImport("Coredll.dll", SetLastError = true)]
        public static extern uint KernelIoControl(uint dwIoControlCode, IntPtr lpInBuf, uint nInBufSize, IntPtr lpOutBuf, uint nOutBufSize, ref uint lpBytesReturned);

        public static uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
        {
            // Example: CTL_CODE(0x101, 15, 0, 0) is 0x01010000 | (15 << 2 = 0x3C), which gives
            // 0x0101003C.
            return ((DeviceType << 16) | (Access << 14) | (Function << 2) | Method);
        }

        public uint RebootController()
        {
            uint lpBytesReturned = 0;
            uint IOCTL_HAL_REFLECT_POWER_BUTTON = CTL_CODE(FILE_DEVICE_HAL, 15, METHOD_BUFFERED, FILE_ANY_ACCESS);

            HandleGPIO.SetGpioPinLow('A', 26);
            Thread.Sleep(500);
            HandleGPIO.SetGpioPinHigh('A', 26);
            Thread.Sleep(500);
            int[] inBuf = new int[1];
            inBuf[0] = 1;
            IntPtr ptrInBuf = new IntPtr();
            // The unmanaged buffer must stay allocated during KernelIoControl and is freed right
            // after. The one int copied into it fits, since int and uint are both four bytes.
            ptrInBuf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(uint)));
            Marshal.Copy(inBuf, 0, ptrInBuf, 1);
            uint indCount = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
            // No output buffer is requested, so lpBytesReturned is left for the kernel to set.
            uint returnValue = KernelIoControl(IOCTL_HAL_REFLECT_POWER_BUTTON, ptrInBuf, indCount, IntPtr.Zero, 0, ref lpBytesReturned);
            Marshal.FreeHGlobal(ptrInBuf);
            return returnValue;
        }

    }
}
