/*
 * Exposes the user32 ActivateKeyboardLayout function so managed code can switch the active
 * keyboard layout by handle.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace IXRETIA
{
	/// <summary>
	/// Zusammenfassung für Win32.
	/// </summary>
	public class Win32
	{
		[DllImport("user32.dll", EntryPoint = "ActivateKeyboardLayout", CharSet = CharSet.Auto)]
		public static extern uint ActivateKeyboardLayout(uint hkl, uint Flags);
	}
}
