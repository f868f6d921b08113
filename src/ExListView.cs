/*
 * A ListView that switches on native double buffering once its handle exists and rejects header
 * item changes, so columns cannot be resized or reordered from the header. Every other message
 * passes to the base window procedure.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DragonChat {
    /// <summary>
    /// Modified ListView Class.  Types of modifications include disabling column resizing and dragging.
    /// </summary>
    public class ExListView : ListView
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        private static readonly Int32 LVM_FIRST = 0x1000;    
        /// <summary>
        /// For LVM_SETEXTENDEDLISTVIEWSTYLE, wParam is the mask of styles to change and lParam
        /// their new values. Passing the double-buffer bit as both switches on only that style.
        /// </summary>
        private static readonly Int32 LVM_SETEXTENDEDLISTVIEWSTYLE = (LVM_FIRST + 54);
        private static readonly IntPtr LVS_EX_DOUBLEBUFFER = new IntPtr(0x00010000);

        public ExListView()
        {
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            IntPtr styles = LVS_EX_DOUBLEBUFFER;
            SendMessage(Handle, (uint)LVM_SETEXTENDEDLISTVIEWSTYLE, LVS_EX_DOUBLEBUFFER, styles);
        }

        // Listen for WndProc Header messages to disable column resizing or drag/drop reordering.
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            const int WM_NOTIFY = 0x4E;
            const int HDN_ITEMCHANGINGW = -320;
            const int HDN_ITEMCHANGINGA = -300;

            switch (m.Msg)
            {
                case WM_NOTIFY:
                    {
                        // WM_NOTIFY's lParam points to an NMHDR, which is read to get the
                        // notification code.
                        NMHDRStruct h = (NMHDRStruct)m.GetLParam(typeof(NMHDRStruct));
                        switch (h.code)
                        {
                            case HDN_ITEMCHANGINGW:
                            case HDN_ITEMCHANGINGA:
                                {
                                    // A nonzero result for HDN_ITEMCHANGING cancels the change,
                                    // and returning here keeps the base procedure from processing
                                    // it.
                                    m.Result = (IntPtr)1;
                                    return;
                                }
                        }
                    }
                    break;
            }

            base.WndProc(ref m);
        }
    }
}
