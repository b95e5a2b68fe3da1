namespace BrilaLix.Player
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	class Keyboard
	{
		internal static readonly Keyboard Instance = new Keyboard();

		private delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, uint threadId);

		[DllImport("user32.dll")]
		private static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		private static extern int GetMessage(byte[] msg, IntPtr hWnd, uint min, uint max);

		[DllImport("user32.dll")]
		private static extern void keybd_event(byte vk, byte scan, uint flags, IntPtr extraInfo);

		private static readonly Dictionary<Keys, Keys> m_Opposite = new Dictionary<Keys, Keys>
		{
			{ Keys.A, Keys.D }, { Keys.D, Keys.A }, { Keys.W, Keys.S }, { Keys.S, Keys.W },
			{ Keys.Left, Keys.Right }, { Keys.Right, Keys.Left }, { Keys.Up, Keys.Down }, { Keys.Down, Keys.Up }
		};
		private readonly HashSet<Keys> m_Held = new HashSet<Keys>();
		private readonly HashSet<Keys> m_Released = new HashSet<Keys>();
		private HookProc m_Hook;

		internal void StartSnapTap()
		{
			m_Hook = OnKey;
			SetWindowsHookEx(13, m_Hook, IntPtr.Zero, 0);
			// Room for one MSG on either bitness.
			byte[] msg = new byte[48];
			while (GetMessage(msg, IntPtr.Zero, 0, 0) > 0)
			{
			}
		}

		private IntPtr OnKey(int nCode, IntPtr wParam, IntPtr lParam)
		{
			Keys key = (Keys)Marshal.ReadInt32(lParam);
			int flags = Marshal.ReadInt32(lParam, 8);
			Keys opposite;
			// 0x10: injected, the hook's own event; 0x80: key up.
			if ((flags & 0x10) == 0 && m_Opposite.TryGetValue(key, out opposite))
			{
				if ((flags & 0x80) != 0)
				{
					m_Held.Remove(key);
					m_Released.Remove(key);
					if (m_Released.Remove(opposite))
					{
						keybd_event((byte)opposite, 0, 0, IntPtr.Zero);
					}
				}
				else if (m_Held.Add(key) && m_Held.Contains(opposite))
				{
					keybd_event((byte)opposite, 0, 2, IntPtr.Zero);
					m_Released.Add(opposite);
				}
			}
			return CallNextHookEx(IntPtr.Zero, nCode, wParam, lParam);
		}
	}
}
