/*
 * Prints the OS version and whether it is at least 2.6, then the free and total bytes of the
 * current drive. Then, for each name on the command line, it prints what several SysUtils path,
 * case and version calls return for that name.
 */
using System;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Example
{
	/// <summary>
	/// Prints what a few Borland.Vcl.Units.SysUtils calls make of each file name it is given.
	/// Run: mono 002_Borland/example/bin/Example.exe NAME...
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			Console.WriteLine("OS version {0}.{1}, at least 2.6: {2}", SysUtils.Win32MajorVersion, SysUtils.Win32MinorVersion, SysUtils.CheckOSVersion(2, 6));
			Console.WriteLine("Current drive: {0} bytes free of {1}", SysUtils.DiskFree((byte) 0), SysUtils.DiskSize((byte) 0));
			foreach (string name in args)
			{
				TFilenameCaseMatch match;
				Console.WriteLine(name);
				Console.WriteLine("  ExpandFileName:      " + SysUtils.ExpandFileName(name));
				Console.WriteLine("  ExtractFilePath:     " + SysUtils.ExtractFilePath(name));
				Console.WriteLine("  ExtractFileName:     " + SysUtils.ExtractFileName(name));
				Console.WriteLine("  ExtractFileExt:      " + SysUtils.ExtractFileExt(name));
				Console.WriteLine("  ExpandFileNameCase:  " + SysUtils.ExpandFileNameCase(name, out match) + " (" + match + ")");
				Console.WriteLine("  ExtractShortPathName: " + SysUtils.ExtractShortPathName(name));
				// X8 shows all 32 bits, so a version 1.2 prints as 00010002 and a file with no
				// version prints as FFFFFFFF, as SysUtilsTests.Platform expects.
				Console.WriteLine("  GetFileVersion:      " + SysUtils.GetFileVersion(name).ToString("X8"));
			}
		}
	}
}
