// STAND-IN for the Windows API (kernel32, mpr, version, user32) that Borland.Vcl.Units.SysUtils
// calls through `Windows.`. Those DLLs do not exist under Mono on Linux, so each called member is
// answered here from what .NET knows of this machine. Only the members SysUtils calls are here.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Borland.Vcl
{
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _UNIVERSAL_NAME_INFO
	{
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpUniversalName;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _OSVERSIONINFO
	{
		public uint dwOSVersionInfoSize;
		public uint dwMajorVersion;
		public uint dwMinorVersion;
		public uint dwBuildNumber;
		public uint dwPlatformId;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		public string szCSDVersion;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct tagVS_FIXEDFILEINFO
	{
		public uint dwFileVersionMS;
	}
}

namespace Borland.Vcl.Units
{
	public sealed class Windows
	{
		public const uint UNIVERSAL_NAME_INFO_LEVEL = 1;
		private const int ERROR_NOT_CONNECTED = 2250;

		private static uint FErrorMode;
		private static GCHandle FVersionBlock;

		/// <summary>
		/// There are no network drives here, so no name is on one.
		/// </summary>
		public static int WNetGetUniversalName(string lpLocalPath, uint dwInfoLevel, IntPtr lpBuffer, ref uint lpBufferSize)
		{
			return ERROR_NOT_CONNECTED;
		}

		/// <summary>
		/// There are no short names here, so the name is copied whole; 0 when it does not exist.
		/// </summary>
		public static uint GetShortPathName(string lpszLongPath, StringBuilder lpszShortPath, uint cchBuffer)
		{
			if (!File.Exists(lpszLongPath) && !Directory.Exists(lpszLongPath))
			{
				return 0;
			}
			lpszShortPath.Length = 0;
			lpszShortPath.Append(lpszLongPath);
			return (uint) lpszLongPath.Length;
		}

		/// <summary>
		/// Rings the terminal's bell.
		/// </summary>
		public static int MessageBeep(uint uType)
		{
			Console.Write('\a');
			return 1;
		}

		public static int GetVersionEx(ref _OSVERSIONINFO lpVersionInformation)
		{
			OperatingSystem os = Environment.OSVersion;
			lpVersionInformation.dwMajorVersion = (uint) os.Version.Major;
			lpVersionInformation.dwMinorVersion = (uint) os.Version.Minor;
			lpVersionInformation.dwBuildNumber = (uint) Math.Max(os.Version.Build, 0);
			lpVersionInformation.dwPlatformId = (uint) os.Platform;
			lpVersionInformation.szCSDVersion = os.ServicePack;
			return 1;
		}

		/// <summary>
		/// The space of the mounted drive whose root is lpDirectoryName; false for a root that is
		/// not a drive here.
		/// </summary>
		public static Borland.Delphi.LongBool GetDiskFreeSpaceEx(string lpDirectoryName, out long lpFreeBytesAvailable, out long lpTotalNumberOfBytes, IntPtr lpTotalNumberOfFreeBytes)
		{
			lpFreeBytesAvailable = 0;
			lpTotalNumberOfBytes = 0;
			DriveInfo found = null;
			foreach (DriveInfo drive in DriveInfo.GetDrives())
			{
				if (lpDirectoryName == null ? Environment.CurrentDirectory.StartsWith(drive.Name) && (found == null || drive.Name.Length > found.Name.Length) : drive.Name == lpDirectoryName)
				{
					found = drive;
				}
			}
			if (found == null || !found.IsReady)
			{
				return false;
			}
			lpFreeBytesAvailable = found.AvailableFreeSpace;
			lpTotalNumberOfBytes = found.TotalSize;
			return true;
		}

		/// <summary>
		/// With IntPtr.Zero for the root: the drive that holds the current directory.
		/// </summary>
		public static Borland.Delphi.LongBool GetDiskFreeSpaceEx(IntPtr lpDirectoryName, out long lpFreeBytesAvailable, out long lpTotalNumberOfBytes, IntPtr lpTotalNumberOfFreeBytes)
		{
			return GetDiskFreeSpaceEx((string) null, out lpFreeBytesAvailable, out lpTotalNumberOfBytes, lpTotalNumberOfFreeBytes);
		}

		/// <summary>
		/// 0 for a file with no version; otherwise the size of the block GetFileVersionInfo fills.
		/// </summary>
		public static uint GetFileVersionInfoSize(string lptstrFilename, out uint lpdwHandle)
		{
			lpdwHandle = 0;
			if (!File.Exists(lptstrFilename) || FileVersionInfo.GetVersionInfo(lptstrFilename).FileVersion == null)
			{
				return 0;
			}
			return (uint) Marshal.SizeOf(typeof(tagVS_FIXEDFILEINFO));
		}

		public static int GetFileVersionInfo(string lptstrFilename, uint dwHandle, uint dwLen, byte[] lpData)
		{
			FileVersionInfo info = FileVersionInfo.GetVersionInfo(lptstrFilename);
			tagVS_FIXEDFILEINFO fixedInfo;
			fixedInfo.dwFileVersionMS = (uint) (info.FileMajorPart << 16 | info.FileMinorPart);
			GCHandle data = GCHandle.Alloc(lpData, GCHandleType.Pinned);
			try
			{
				Marshal.StructureToPtr(fixedInfo, data.AddrOfPinnedObject(), false);
			}
			finally
			{
				data.Free();
			}
			return 1;
		}

		/// <summary>
		/// For "\" lplpBuffer points at the tagVS_FIXEDFILEINFO inside pBlock, which stays pinned
		/// until the next call.
		/// </summary>
		public static int VerQueryValue(byte[] pBlock, string lpSubBlock, out IntPtr lplpBuffer, out uint puLen)
		{
			lplpBuffer = IntPtr.Zero;
			puLen = 0;
			if (lpSubBlock != "\\")
			{
				return 0;
			}
			if (FVersionBlock.IsAllocated)
			{
				FVersionBlock.Free();
			}
			FVersionBlock = GCHandle.Alloc(pBlock, GCHandleType.Pinned);
			lplpBuffer = FVersionBlock.AddrOfPinnedObject();
			puLen = (uint) Marshal.SizeOf(typeof(tagVS_FIXEDFILEINFO));
			return 1;
		}

		/// <summary>
		/// Nothing here holds Windows locale data, so the call fails and leaves lpLCData empty.
		/// </summary>
		public static int GetLocaleInfo(uint Locale, uint LCType, StringBuilder lpLCData, int cchData)
		{
			return 0;
		}

		/// <summary>
		/// Keeps uMode and returns the mode before.
		/// </summary>
		public static uint SetErrorMode(uint uMode)
		{
			uint old = FErrorMode;
			FErrorMode = uMode;
			return old;
		}

		/// <summary>
		/// Loads lpFileName through this machine's dynamic loader; 0 when that fails.
		/// </summary>
		public static int LoadLibrary(string lpFileName)
		{
			return (int) dlopen(lpFileName, RTLD_NOW).ToInt64();
		}

		private const int RTLD_NOW = 2;

		[DllImport("libdl.so.2")]
		private static extern IntPtr dlopen(string filename, int flags);
	}
}
