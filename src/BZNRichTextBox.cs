/*
 * Extends RichTextBox with clipping window styles, a window procedure that hides its scroll bars,
 * a line-from-character query and background colouring of a text range through raw Win32 messages.
 * SetBackColor(index, length, color) saves the caller's selection and the control's event mask,
 * selects the range, applies the colour with EM_SETCHARFORMAT through SetCharFormat, and then
 * restores the selection and the mask in reverse order. DefWndProc hides both scroll bars before
 * each default-processed message and drops one message id entirely.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DragonChat {
    public class BZNRichTextBox : RichTextBox 
	{ 
		/// <summary>
		/// Style bits ORed into CreateParams so the control's painting is clipped around child and
		/// sibling windows.
		/// </summary>
		private const int WS_CLIPCHILDREN = 0x02000000;
		private const int WS_CLIPSIBLINGS = 0x04000000;
		/// <summary>
		/// Set in dwMask, this bit tells the rich edit control to apply only crBackColor from the
		/// format structure and to leave the other fields alone.
		/// </summary>
		private static readonly uint CFM_BACKCOLOR = 0x04000000; 
		private static readonly IntPtr EM_SETCHARFORMAT = new IntPtr(1092); 
		private static readonly IntPtr SCF_SELECTION = new IntPtr(0x0001);
        private static readonly IntPtr EM_GETEVENTMASK = new IntPtr(1083);
        private static readonly IntPtr EM_SETEVENTMASK = new IntPtr(1093);
        private static readonly IntPtr WM_USER = new IntPtr(0x400);
        private static readonly IntPtr EM_EXLINEFROMCHAR = new IntPtr(1078);	    

		private const int MAX_TAB_STOPS = 32;
		/// <summary>
		/// Messages with this id never reach default processing, because DefWndProc breaks out of
		/// its switch for them.
		/// </summary>
		private const int wmIsScrollingMessage = 0x400 + 0x22; 
		private System.Drawing.Color bgcolor = System.Drawing.Color.White; 
  
		/// <summary>
		/// Sequential layout that mirrors the native CHARFORMAT2 structure field by field. cbSize
		/// is filled from Marshal.SizeOf, so the control can tell which structure version it
		/// received.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)] 
			private struct CHARFORMAT2_STRUCT 
		{ 
			public UInt32 cbSize; 
			public UInt32 dwMask; 
			public UInt32 dwEffects; 
			public Int32 yHeight; 
			public Int32 yOffset; 
			public Int32 crTextColor; 
			public byte bCharSet; 
			public byte bPitchAndFamily; 
			/// <summary>
			/// Marshalled as an inline 32-character buffer inside the structure rather than as a
			/// pointer, as the native layout requires.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] 
			public char[] szFaceName; 
			public UInt16 wWeight; 
			public UInt16 sSpacing; 
			public int crBackColor;  
			public int lcid; 
			public int dwReserved; 
			public Int16 sStyle; 
			public Int16 wKerning; 
			public byte bUnderlineType; 
			public byte bAnimation; 
			public byte bRevAuthor; 
			public byte bReserved1; 
		} 

		/// <summary>
		/// Paragraph-format layout; rgxTabs is marshalled as an inline array of MAX_TAB_STOPS
		/// entries.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)] 
			public struct PARAFORMAT2_STRUCT 
		{ 
			public uint cbSize; 
			public uint dwMask;         // Mask 
			public short wNumbering; 
			public short wEffects; 
			public int dxStartIndent;   // Left indent 
			public int dxRightIndent;   // Right indent 
			public int dxOffset;        // Left indent 
			public short wAlignment;    // Paragraph alignment 
			public short cTabCount;     // Number of tab stops 
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TAB_STOPS)] 
			public uint[] rgxTabs; 
			public int dySpaceBefore; 
			public int dySpaceAfter; 
			public int dyLineSpacing; 
			public short sStyle; 
			public byte bLineSpacingRule; 
			public byte bOutlineLevel; 
			public short wShadingWeight; 
			public short wShadingStyle; 
			public short wNumberingStart; 
			public short wNumberingStyle; 
			public short wNumberingTab; 
			public short wBorderSpace; 
			public short wBorderWidth; 
			public short wBorders; 
		} 

		[DllImport("user32")] 
		private static extern int SendMessage( 
			IntPtr hwnd,                    // handle to destination window 
			uint Msg,                       // message 
			uint wParam,                    // first message parameter 
			ref CHARFORMAT2_STRUCT lParam   // second message parameter 
			); 
		[DllImport("user32")] 
		private static extern int SendMessage( 
			IntPtr hwnd,                    // handle to destination window 
			uint Msg,                       // message 
			uint wParam,                    // first message parameter 
			ref PARAFORMAT2_STRUCT lParam   // second message parameter 
			); 
	    /// <summary>
	    /// Pointer-sized overload used for the event-mask and line-number queries, where both
	    /// parameters are plain integers.
	    /// </summary>
	    [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
	    private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
		/// <summary>
		/// wBar takes a ScrollBarType constant: horizontal, vertical or both.
		/// </summary>
		[DllImport("user32")] 
		private static extern bool ShowScrollBar( 
			System.IntPtr hWnd,  // handle to window 
			int wBar,            // scroll bar to show 
			bool bShow           // show or hide 
			); 

		public BZNRichTextBox() 
		{
            this.WordWrap = true;
		}
  
		/// <summary>
		/// Overide Mask
		///  
		/// </summary>
		protected override CreateParams CreateParams 
		{ 
			get 
			{ 
				// Starts from the base parameters so the rich edit window class and its existing
				// styles are kept, then adds the two clipping bits.
				CreateParams cp = base.CreateParams; 
                cp.Style |= WS_CLIPCHILDREN;

                cp.Style |= WS_CLIPSIBLINGS;

				return cp; 
			} 
		} 

		public void SetBackColor(int index, int length, int color)
		{
		    // Reads the current event mask so it can be restored exactly once the formatting is
		    // done.
		    IntPtr currentMask = SendMessage(Handle, (uint)EM_GETEVENTMASK, IntPtr.Zero, IntPtr.Zero);
            // Clears only bit 0x0001 and keeps every other bit; for example, a mask of 0x0003
            // becomes 0x0002.
            IntPtr newMask = (IntPtr)(uint)(currentMask.ToInt32() & ~(uint)0x0001);
            SendMessage(Handle, (uint)EM_SETEVENTMASK, IntPtr.Zero, newMask);

            int currPos = this.SelectionStart;
            int currLen = this.SelectionLength;

            // SCF_SELECTION makes the format apply to the current selection, so the target range
            // has to be selected before SetBackColor(color) runs.
            this.Select(index, length);
            // Moves this control to the bottom of its parent's z-order each time a range is
            // coloured.
            this.SendToBack();

            SetBackColor(color);

            // Restores the caller's caret and selection and scrolls them into view, so colouring a
            // range elsewhere leaves the visible position where it was.
            this.Select(currPos, currLen);
            this.ScrollToCaret();

            // The saved mask goes back last, after every selection change, so the cleared bit
            // stays off for exactly the span of the operation.
            SendMessage(Handle, (uint)EM_SETEVENTMASK, IntPtr.Zero, currentMask);
		}
   
		/// <summary>
		/// Apply the color to both the font and to the background color 
		/// </summary>
		public new System.Drawing.Color BackColor 
		{ 
			get 
			{ 
				return base.BackColor; 
			} 
			// Hides the base property. The setter still forwards to base.BackColor and also keeps
			// a copy in bgcolor.
			set 
			{ 
				base.BackColor = value; 
				bgcolor = value; 
			} 
		} 

		protected override void OnHandleCreated(EventArgs e) 
		{ 
			base.OnHandleCreated (e); 
			if (this.DesignMode) 
				return; 
		} 

		/// <summary>
		/// Asks the control for the zero-based line that holds character charIndex and narrows the
		/// pointer-sized result to int.
		/// </summary>
		public int ExLineFromChar(int charIndex)
	    {
	        return (int)SendMessage(Handle, (uint)EM_EXLINEFROMCHAR, IntPtr.Zero, new IntPtr(charIndex));
	    }

		/// <summary>
		/// This allows the horizontal and vertical scroll bars to be hidden when not needed known problem on MSDN web site 
		/// works in Windows XP and 2000 not sure of other systems must turn off scroll bars on RICHEDIT component 
		/// used by the RichTextBox Controll to stop them from redrawing 
		/// </summary> 
		/// <param name="m">Windows System Message</param> 
		protected override void DefWndProc(ref System.Windows.Forms.Message m) 
		{ 
			// Runs for every message that reaches default processing, so both scroll bars are
			// hidden again each time.
			ShowScrollBar(this.Handle, (int)ScrollBarType.SbBoth, false); 

			switch(m.Msg) 
			{ 
				// This one id is swallowed. Every other message falls to the default branch and
				// goes to base.DefWndProc.
				case wmIsScrollingMessage: 
					break; 
				default: 
					base.DefWndProc (ref m); 
					return; 
			} 
		} 

		  
		private void SetBackColor(int color) 
		{ 
			SetCharFormat(CFM_BACKCOLOR, 0, color); 
		} 
  
		/// <summary>
		/// Builds a zeroed structure and fills only its size, mask, effects and back colour before
		/// sending it for the selection. Fields that are not named in the mask do not change the
		/// text.
		/// </summary>
		private void SetCharFormat(uint mask, uint effect, int color) 
		{ 
			CHARFORMAT2_STRUCT cf = new CHARFORMAT2_STRUCT(); 
			cf.cbSize = (uint)Marshal.SizeOf(cf); 
			cf.crBackColor = color; 
			cf.dwMask = mask; 
			cf.dwEffects = effect; 
			SendMessage(Handle, (uint)EM_SETCHARFORMAT, (uint)SCF_SELECTION, ref cf); 
		}
	} 
	  
	/// <summary>
	/// Values for ShowScrollBar's wBar argument; SbBoth asks for both bars at once.
	/// </summary>
	public struct ScrollBarType 
	{ 
		public const int SbBoth = 0x3; 
		public const int SbHorz = 0x0; 
		public const int SbVert = 0x1; 
	}
}
