using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Text;

namespace BrilaLix.Common
{
	public static class RegistrySymlinkUtils
	{
		private static readonly IntPtr HKEY_LOCAL_MACHINE = new IntPtr((int)RegistryHive.LocalMachine);
		private const string LinkKey = @"SOFTWARE\WOW6432Node\BrilaLix";
		private const string Target = @"\REGISTRY\MACHINE\SOFTWARE\BrilaLix";

		[DllImport("advapi32.dll")]
		private static extern int RegCreateKeyEx(IntPtr hKey, string subKey, int reserved, string lpClass, int options, int samDesired, IntPtr security, out IntPtr result, out int disposition);

		[DllImport("advapi32.dll")]
		private static extern int RegOpenKeyEx(IntPtr hKey, string subKey, int options, int samDesired, out IntPtr result);

		[DllImport("advapi32.dll")]
		private static extern int RegSetValueEx(IntPtr hKey, string valueName, int reserved, int type, byte[] data, int length);

		[DllImport("advapi32.dll")]
		private static extern int RegCloseKey(IntPtr hKey);

		[DllImport("ntdll.dll")]
		private static extern int NtDeleteKey(IntPtr hKey);

		private const int Access = (int)(RegistryRights.FullControl | RegistryRights.CreateLink);

		public static void CreateRegistrySymlink()
		{
			IntPtr key;
			int disposition;
			Check(RegCreateKeyEx(HKEY_LOCAL_MACHINE, LinkKey, 0, null, 2, Access, IntPtr.Zero, out key, out disposition));
			byte[] data = Encoding.Unicode.GetBytes(Target);
			Check(RegSetValueEx(key, "SymbolicLinkValue", 0, 6, data, data.Length));
			Check(RegCloseKey(key));
		}

		public static void RemoveRegistrySymlink()
		{
			IntPtr key;
			Check(RegOpenKeyEx(HKEY_LOCAL_MACHINE, LinkKey, 8, Access, out key));
			Check(NtDeleteKey(key));
			Check(RegCloseKey(key));
		}

		private static void Check(int code)
		{
			if (code != 0)
			{
				throw new Win32Exception(code);
			}
		}
	}
}
