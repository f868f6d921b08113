using System;
using System.Runtime.InteropServices;

namespace DragonChat {
    /// <summary>
    /// A class that provides access to Windows NM_HDR message structure
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class NMHDRStruct
    {
        public IntPtr hwndFrom;
        public IntPtr idFrom;
        public int code;
    }
}
