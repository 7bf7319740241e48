/*
 * Delphi-style runtime helpers built on System.IO, System.Globalization and Win32 calls: file-name
 * splitting and case resolution, directory and disk queries, number formatting, OS version checks,
 * GUID and interface tests. The path helpers read the PathDelim, DriveDelim and PathSep fields
 * that InitFileChars fills from System.IO.Path. CheckOSVersion and CheckWin32Version read the
 * Win32 version fields that InitPlatformId fills. Several routines use the Delphi string helpers
 * Copy, Pos, Insert and StringRemoveFromIndexCount, which take 1-based indexes, so index
 * arithmetic here often mixes 1-based and 0-based positions. Every FormatFloat and FormatCurr
 * overload ends in the IFormatProvider overload, which rewrites commas through
 * AdjustCommaInFormat.
 */
using System;
using System.IO;
using System.Text;
using System.Globalization;
using System.Threading;
using System.Runtime.InteropServices;
using Borland.Delphi.Units;
using Borland.Vcl;
using AnsiString = Borland.Delphi.AnsiString;

namespace Borland.Vcl.Units
{
	public sealed partial class SysUtils
	{
		/// <summary>
		/// Returns true when the read-only flag already matches ReadOnly, without touching the
		/// file; otherwise toggles the flag and re-reads the attributes to confirm.
		/// </summary>
		public static bool FileSetReadOnly([In] string FileName, bool ReadOnly)
		{
			bool result;
			int @file;
			@file = Convert.ToInt32(File.GetAttributes(FileName));
			if (((@file & Convert.ToInt32(FileAttributes.ReadOnly)) != 0) != ReadOnly)
			{
				// XOR flips only the read-only bit and keeps every other attribute; a zero return
				// from FileSetAttr is treated as success.
				if (FileSetAttr(FileName, @file ^ Convert.ToInt32(FileAttributes.ReadOnly)) == 0)
				{
					result = ((Convert.ToInt32(File.GetAttributes(FileName)) & Convert.ToInt32(FileAttributes.ReadOnly)) != 0) == ReadOnly;
				}
				else
				{
					result = false;
				}
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Exceptions from File.Delete become false. A missing file does not make File.Delete
		/// throw, so deleting a file that is already gone returns true through the File.Exists
		/// check.
		/// </summary>
		public static bool DeleteFile([In] string FileName)
		{
			bool result = true;
			try
			{
				File.Delete(FileName);
			}
			catch (System.Exception E)
			{
				// FExceptObject holds the exception only while the handler runs and is cleared
				// before leaving it.
				Borland.Delphi.Units.System.FExceptObject = E;
				result = false;
				Borland.Delphi.Units.System.FExceptObject = null;
			}
			if (result)
			{
				result = !File.Exists(FileName);
			}
			return result;
		}

		/// <summary>
		/// Returns false without calling File.Move when OldName does not exist; exceptions from
		/// File.Move are not caught here.
		/// </summary>
		public static bool RenameFile([In] string OldName, [In] string NewName)
		{
			bool result = File.Exists(OldName);
			if (result)
			{
				File.Move(OldName, NewName);
				result = File.Exists(NewName);
			}
			return result;
		}

		public static string ChangeFileExt([In] string FileName, [In] string Extension)
		{
			string result;
			// A null or empty Extension removes the extension, so "a.txt" becomes "a"; ".bak"
			// gives "a.bak".
			if ((Extension == null || Extension.Length == 0))
			{
				result = Path.ChangeExtension(FileName, null);
			}
			else
			{
				result = Path.ChangeExtension(FileName, Extension);
			}
			return result;
		}

		public static string ExtractFilePath([In] string FileName)
		{
			string result;
			int I;
			// LastDelimiter gives the 1-based position of the last path or drive delimiter, and
			// Copy keeps everything up to and including it. With '\' and ':', "C:\dir\f.txt" gives
			// I = 7 and "C:\dir\"; a bare "f.txt" gives I = 0 and an empty prefix.
			I = LastDelimiter(Borland.Delphi.Units.System.CharToString(PathDelim) + Borland.Delphi.Units.System.CharToString(DriveDelim), FileName);
			result = Borland.Delphi.Units.System.Copy(FileName, 1, I);
			return result;
		}

		public static string ExtractFileDir([In] string FileName)
		{
			string result;
			// Unlike ExtractFilePath, the result has no trailing delimiter: "C:\dir\f.txt" gives
			// "C:\dir".
			result = Path.GetDirectoryName(FileName);
			return result;
		}

		public static string ExtractFileDrive([In] string FileName)
		{
			string result;
			string Root;
			int Len;
			result = null;
			Root = Path.GetPathRoot(FileName);
			Len = (Root != null ? Root.Length : 0);
			// GetPathRoot returns "C:\" for "C:\dir\f.txt"; dropping the final delimiter leaves
			// "C:". A relative path has an empty root and yields an empty result.
			if (Len > 0 && Root[Len - 1] == PathDelim)
			{
				Borland.Delphi.Units.System.SetLength(ref Root, Len - 1);
			}
			result = Root;
			return result;
		}

		public static string ExtractFileName([In] string FileName)
		{
			string result;
			result = Path.GetFileName(FileName);
			return result;
		}

		public static string ExtractFileExt([In] string FileName)
		{
			string result;
			result = Path.GetExtension(FileName);
			return result;
		}

		public static string ExpandFileName([In] string FileName)
		{
			string result;
			result = Path.GetFullPath(FileName);
			return result;
		}

		/// <summary>
		/// Resolves the directory parts from the top down through recursion, then scans the last
		/// level for an entry whose name differs only in case. It reports exact, single, ambiguous
		/// or no match in MatchFound.
		/// </summary>
		public static string ExpandFileNameCase([In] string FileName, out TFilenameCaseMatch MatchFound)
		{
			string Result;
			int cnt;
			int first;
			string name;
			string path;
			string[] files;
			int i;
			string spec;
			Result = Path.GetFullPath(FileName);
			path = ExtractFilePath(Result);
			name = Path.GetFileName(Result);
			MatchFound = TFilenameCaseMatch.mkNone;
			if ((File.Exists(Result) || Directory.Exists(Result)))
			{
				MatchFound = TFilenameCaseMatch.mkExactMatch;
			}
			else
			{
				// Recursion stops at the drive root. Each level first fixes the case of its parent
				// directory, and gives up with mkNone if the parent cannot be found.
				if (!SameFileName(path, IncludeTrailingPathDelimiter(ExtractFileDrive(path))))
				{
					path = ExcludeTrailingPathDelimiter(path);
					path = ExpandFileNameCase(path, out MatchFound);
					if (MatchFound == TFilenameCaseMatch.mkNone)
					{
						return Result;
					}
					path = IncludeTrailingPathDelimiter(path);
				}
				cnt = 0;
				first = -1;
				// The listing is narrowed to entries that start with the name's first character. A
				// second listing with that character's other case follows, because the filter's
				// case handling depends on the file system.
				spec = Borland.Delphi.Units.System.CharToString(name[0]) + "*";
				files = Directory.GetFileSystemEntries(path, spec);
				for (i = 0; i < ((files != null ? files.Length : 0)); i++)
				{
					files[i] = Path.GetFileName(files[i]);
				}
				for (i = 0; i < ((files != null ? files.Length : 0)); i++)
				{
					if (string.Compare(name, files[i], false) == 0)
					{
						// A single or ambiguous result from a parent level is kept, so a
						// case-corrected parent is not reported as an exact match. The test
						// depends on the enum order from mkSingleMatch to mkAmbiguous.
						if (MatchFound < TFilenameCaseMatch.mkSingleMatch || MatchFound > TFilenameCaseMatch.mkAmbiguous)
						{
							MatchFound = TFilenameCaseMatch.mkExactMatch;
						}
						Result = path + name;
						return Result;
					}
					if (string.Compare(name, files[i], true) == 0)
					{
						cnt = cnt + 1;
						if (first < 0)
						{
							first = i;
						}
					}
				}
				if (cnt > 0)
				{
					// Several entries that differ only in case are reported as ambiguous, and the
					// first one listed is returned.
					Result = path + files[first];
					if (cnt > 1)
					{
						MatchFound = TFilenameCaseMatch.mkAmbiguous;
						return Result;
					}
					MatchFound = TFilenameCaseMatch.mkSingleMatch;
				}
				else
				{
					// Nothing found yet at this level, so the parent's result no longer counts.
					MatchFound = TFilenameCaseMatch.mkNone;
				}
				// A first character that is neither upper nor lower case, such as a digit, has no
				// other case form, so the second listing is skipped.
				if (char.IsUpper(spec[0]))
				{
					Borland.Delphi.Units.System.StringSetCharAtIndex(ref spec, 0, char.ToLower(spec[0]));
				}
				else
				{
					if (!char.IsLower(spec[0]))
					{
						return Result;
					}
					Borland.Delphi.Units.System.StringSetCharAtIndex(ref spec, 0, char.ToUpper(spec[0]));
				}
				files = Directory.GetFileSystemEntries(path, spec);
				for (i = 0; i < ((files != null ? files.Length : 0)); i++)
				{
					files[i] = Path.GetFileName(files[i]);
				}
				for (i = 0; i < ((files != null ? files.Length : 0)); i++)
				{
					if (string.Compare(name, files[i], true) == 0)
					{
						cnt = cnt + 1;
						if (first < 0)
						{
							first = i;
						}
					}
				}
				if (cnt > 0)
				{
					// After a single first-pass match, first indexes the earlier array, so Result
					// stays as set. Otherwise cnt was zero before this pass, and first indexes the
					// new array.
					if (MatchFound != TFilenameCaseMatch.mkSingleMatch)
					{
						Result = path + files[first];
					}
					if (cnt > 1)
					{
						MatchFound = TFilenameCaseMatch.mkAmbiguous;
					}
					else
					{
						MatchFound = TFilenameCaseMatch.mkSingleMatch;
					}
				}
			}
			return Result;
		}

		internal static string GetUniversalName([In] string FileName)
		{
			string result;
			IntPtr Buffer;
			result = FileName;
			// The call fills a 1024-byte buffer with a _UNIVERSAL_NAME_INFO whose string pointer
			// refers into the same buffer, so the structure is read before the buffer is freed.
			uint BufferSize = 1024;
			Buffer = Marshal.AllocHGlobal((int) BufferSize);
			try
			{
				// A nonzero return means no network name was found, for example on a local drive,
				// and the input is returned unchanged.
				if (Windows.WNetGetUniversalName(FileName, Windows.UNIVERSAL_NAME_INFO_LEVEL, Buffer, ref BufferSize) != 0)
				{
					Borland.Delphi.Units.System.FExceptObject = null;
					return result;
				}
				result = ((_UNIVERSAL_NAME_INFO) Marshal.PtrToStructure(Buffer, typeof(_UNIVERSAL_NAME_INFO))).lpUniversalName;
			}
			finally
			{
				Marshal.FreeHGlobal(Buffer);
			}
			return result;
		}

		public static string ExpandUNCFileName([In] string FileName)
		{
			string result;
			result = Path.GetFullPath(FileName);
			// Only names of the form "X:..." with a letter drive are sent to the network lookup;
			// UNC paths are returned as their full path.
			if (((result != null ? result.Length : 0)) >= 3 && result[1] == ':' && Borland.Delphi.Units.System.UpCase(result[0]) >= 'A' && Borland.Delphi.Units.System.UpCase(result[0]) <= 'Z')
			{
				result = GetUniversalName(result);
			}
			return result;
		}

		internal static string ExtractPathWithoutDrive([In] string FileName)
		{
			string result;
			result = ExtractFilePath(FileName);
			// Removes the drive prefix from the 1-based start: "C:\a\b.txt" gives "C:\a\", and
			// removing "C:" leaves "\a\".
			Borland.Delphi.Units.System.StringRemoveFromIndexCount(ref result, 1, (ExtractFileDrive(FileName) != null ? ExtractFileDrive(FileName).Length : 0));
			return result;
		}

		public static string ExtractRelativePath([In] string BaseName, [In] string DestName)
		{
			string Result;
			string FromPath;
			string ToPath;
			int FromLen;
			int ToLen;
			int pos;
			int NextPos;
			int SamePos;
			// Paths on different drives cannot be related, so DestName is returned as given.
			if (SameFileName(ExtractFileDrive(BaseName), ExtractFileDrive(DestName)))
			{
				FromPath = ExtractPathWithoutDrive(BaseName);
				ToPath = ExtractPathWithoutDrive(DestName);
				FromLen = (FromPath != null ? FromPath.Length : 0);
				ToLen = (ToPath != null ? ToPath.Length : 0);
				pos = 0;
				// pos is the 0-based index of a delimiter and PosEx searches from 1-based pos + 2,
				// so NextPos is the next delimiter's 0-based index, or -1 when there is none.
				// Segments from pos to NextPos are compared case-insensitively until the two paths
				// differ.
				while (pos < FromLen - 1)
				{
					NextPos = StrUtils.PosEx(Borland.Delphi.Units.System.CharToString(PathDelim), FromPath, pos + 2) - 1;
					if (NextPos <= pos || NextPos >= ToLen || string.Compare(FromPath, pos, ToPath, pos, NextPos - pos + 1, true) != 0)
					{
						break;
					}
					pos = NextPos;
				}
				SamePos = pos;
				Result = "";
				// Adds one ".." for every remaining segment of the base. For base "C:\a\b\x.txt"
				// and destination "C:\a\c\y.txt", SamePos ends at 2, one "..\" is added,
				// Copy(ToPath, 4) adds "c\", and the result is "..\c\y.txt".
				while (pos < FromLen - 1)
				{
					NextPos = StrUtils.PosEx(Borland.Delphi.Units.System.CharToString(PathDelim), FromPath, pos + 2) - 1;
					if (NextPos <= pos)
					{
						break;
					}
					Result = Result + ".." + Borland.Delphi.Units.System.CharToString(PathDelim);
					pos = NextPos;
				}
				if (SamePos < ToLen - 1)
				{
					Result = Result + Borland.Delphi.Units.System.Copy(ToPath, SamePos + 2, int.MaxValue);
				}
				string fileWithoutPath = Path.GetFileName(DestName);
				Result = Result + fileWithoutPath;
			}
			else
			{
				Result = DestName;
			}
			return Result;
		}

		public static string ExtractShortPathName([In] string FileName)
		{
			string result;
			// The result is the buffer content after the call, limited to 260 characters.
			System.Text.StringBuilder shortPath = new System.Text.StringBuilder(260);
			Windows.GetShortPathName(FileName, shortPath, (uint) shortPath.Capacity);
			result = shortPath.ToString();
			return result;
		}

		public static string FileSearch([In] string Name, [In] string DirList)
		{
			string Result;
			int i;
			int Len;
			int p;
			char delim;
			// Name is tried as given first, relative to the current directory, before any DirList
			// entry.
			Result = Name;
			i = 1;
			Len = (DirList != null ? DirList.Length : 0);
			for (; ; )
			{
				if (File.Exists(Result))
				{
					return Result;
				}
				// i is a 1-based index into DirList. Runs of separators are skipped, so empty
				// entries such as in "a;;b" are ignored.
				for (; ((i <= Len) && DirList[i - 1] == PathSep); i++)
				{
				}
				if (i > Len)
				{
					break;
				}
				p = i;
				for (; ((i <= Len) && DirList[i - 1] != PathSep); i++)
				{
				}
				Result = Borland.Delphi.Units.System.Copy(DirList, p, i - p);
				delim = Result[(Result != null ? Result.Length : 0) - 1];
				// A delimiter is added only when the entry does not already end in one. "C:\bin"
				// gives "C:\bin\x.exe", and "D:" gives "D:x.exe", which is relative to that
				// drive's current directory.
				if (delim != DriveDelim && delim != PathDelim)
				{
					Result = Result + Borland.Delphi.Units.System.CharToString(PathDelim);
				}
				Result = Result + Name;
			}
			// An empty string signals that no candidate exists.
			Result = "";
			return Result;
		}

		public static bool DirectoryExists([In] string Directory)
		{
			bool result;
			result = System.IO.Directory.Exists(Directory);
			return result;
		}

		public static bool ForceDirectories(string Dir)
		{
			bool result;
			System.IO.DirectoryInfo di;
			// CreateDirectory also creates any missing parents and succeeds when the directory
			// already exists.
			di = System.IO.Directory.CreateDirectory(Dir);
			result = di != null && di.Exists;
			return result;
		}

		public static string GetCurrentDir()
		{
			string result;
			result = Directory.GetCurrentDirectory();
			return result;
		}

		public static bool SetCurrentDir([In] string Dir)
		{
			bool result = Directory.Exists(Dir);
			if (result)
			{
				Directory.SetCurrentDirectory(Dir);
			}
			return result;
		}

		public static bool CreateDir([In] string Dir)
		{
			bool result;
			System.IO.DirectoryInfo di;
			// Unlike ForceDirectories, the directory is created only when its parent already
			// exists. A root, whose parent is null, returns false.
			di = System.IO.Directory.GetParent(Dir);
			result = di != null && di.Exists;
			if (result)
			{
				di = System.IO.Directory.CreateDirectory(Dir);
				result = di != null && di.Exists;
			}
			return result;
		}

		public static bool RemoveDir([In] string Dir, [DefaultParameterValue(false)] bool Recursive)
		{
			bool result = Directory.Exists(Dir);
			if (result)
			{
				// With Recursive false, Directory.Delete throws for a non-empty directory; that
				// exception is not caught here.
				Directory.Delete(Dir, Recursive);
				result = !Directory.Exists(Dir);
			}
			return result;
		}

		public static bool IsPathDelimiter([In] string S, int Index)
		{
			bool result;
			// Index is 1-based. Zero, an index past the end and a null S all return false.
			result = Index > 0 && Index <= (S != null ? S.Length : 0) && S[Index - 1] == PathDelim;
			return result;
		}

		public static bool IsDelimiter([In] string Delimiters, [In] string S, int Index)
		{
			bool Result = false;
			if (Index > 0)
			{
				if (Index <= (S != null ? S.Length : 0))
				{
					// Pos returns a 1-based position or 0, so any hit of the character at Index in
					// Delimiters counts.
					Result = Borland.Delphi.Units.System.Pos(Borland.Delphi.Units.System.CharToString(S[Index - 1]), Delimiters) >= 1;
				}
			}
			return Result;
		}

		public static string IncludeTrailingBackslash([In] string S)
		{
			string result;
			result = IncludeTrailingPathDelimiter(S);
			return result;
		}

		public static string IncludeTrailingPathDelimiter([In] string S)
		{
			string Result;
			Result = S;
			// A null or empty S has length 0, which IsPathDelimiter rejects, so the result is the
			// delimiter alone.
			if (!IsPathDelimiter(Result, (Result != null ? Result.Length : 0)))
			{
				Result = Result + Borland.Delphi.Units.System.CharToString(PathDelim);
			}
			return Result;
		}

		public static string ExcludeTrailingBackslash([In] string S)
		{
			string result;
			result = ExcludeTrailingPathDelimiter(S);
			return result;
		}

		public static string ExcludeTrailingPathDelimiter([In] string S)
		{
			string Result;
			Result = S;
			// Removes at most one trailing delimiter: "C:\a\\" becomes "C:\a\".
			if (IsPathDelimiter(Result, (Result != null ? Result.Length : 0)))
			{
				Borland.Delphi.Units.System.SetLength(ref Result, (Result != null ? Result.Length : 0) - 1);
			}
			return Result;
		}

		public static int LastDelimiter([In] string Delimiters, [In] string S)
		{
			int result;
			if (Borland.Delphi.Units.System.Length(S) > 0)
			{
				// Adding 1 to LastIndexOfAny converts to a 1-based position; "not found" (-1)
				// becomes 0, the same result as for an empty S.
				result = S.LastIndexOfAny(StrUtils.CharArrayOf(Delimiters)) + 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public static int AnsiCompareFileName([In] AnsiString S1, [In] AnsiString S2)
		{
			int result;
			AnsiString lower1 = AnsiLowerCaseFileName(S1);
			AnsiString lower2 = AnsiLowerCaseFileName(S2);
			// Both sides are lowercased first, so the case-sensitive WideCompareStr gives a
			// case-insensitive order: negative, zero or positive.
			result = WideCompareStr(Borland.Delphi.Units.System.PointerToString(lower1.Data), Borland.Delphi.Units.System.PointerToString(lower2.Data));
			return result;
		}

		public static int AnsiCompareFileName([In] string S1, [In] string S2)
		{
			int result;
			// Lowercasing both names makes this culture-sensitive compare ignore case.
			result = string.Compare(AnsiLowerCaseFileName(S1), AnsiLowerCaseFileName(S2), false);
			return result;
		}

		public static bool SameFileName([In] string S1, [In] string S2)
		{
			bool result = AnsiCompareFileName(S1, S2) == 0;
			return result;
		}

		public static AnsiString AnsiLowerCaseFileName([In] AnsiString S)
		{
			AnsiString result;
			result.Data = Borland.Delphi.Units.System.StringToPointer(WideLowerCase(Borland.Delphi.Units.System.PointerToString(S.Data)));
			return result;
		}

		public static string AnsiLowerCaseFileName([In] string S)
		{
			string result;
			// Empty input yields an empty string. ToLower uses the current culture.
			if (Borland.Delphi.Units.System.Length(S) > 0)
			{
				result = S.ToLower();
			}
			else
			{
				result = "";
			}
			return result;
		}

		public static AnsiString AnsiUpperCaseFileName([In] AnsiString S)
		{
			AnsiString result;
			result.Data = Borland.Delphi.Units.System.StringToPointer(WideUpperCase(Borland.Delphi.Units.System.PointerToString(S.Data)));
			return result;
		}

		public static string AnsiUpperCaseFileName([In] string S)
		{
			string result;
			if (Borland.Delphi.Units.System.Length(S) > 0)
			{
				result = S.ToUpper();
			}
			else
			{
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Turns a Delphi float format into a .NET custom format. Commas that are not a plain group
		/// separator are removed, and when any comma was present grouping is turned back on once.
		/// Each '%' is escaped so .NET prints it as a literal and does not multiply the value by
		/// 100.
		/// </summary>
		internal static string AdjustCommaInFormat([In] string Format)
		{
			string Result;
			int I;
			char C;
			bool HasGroup, HasComma;
			bool hasE;
			int p;
			int commaPos;
			bool foundDot;
			Result = Format;
			hasE = false;
			HasComma = false;
			HasGroup = false;
			// foundDot stays true until the first '.', so only commas in the integer part can
			// serve as group separators.
			foundDot = true;
			p = 0;
			commaPos = 0;
			I = 1;
			while (I <= (Format != null ? Format.Length : 0))
			{
				C = Format[I - 1];
				switch (C)
				{
					case '.':
						foundDot = false;
						break;
					case '\'':
					case '"':
						// Quoted text is skipped up to its closing quote, or to the end, so its
						// commas and percent signs stay literal.
						for (; ; )
						{
							I = I + 1;
							if (I > (Format != null ? Format.Length : 0) || Format[I - 1] == C)
							{
								break;
							}
						}
						break;
					case 'e':
					case 'E':
						hasE = true;
						break;
					case ',':
						commaPos = I;
						HasComma = true;
						// The first comma that lies in the integer part between two digit
						// placeholders, as in "0,00", is kept as the .NET group separator.
						if (foundDot && !HasGroup && I != 1
							&& (Format[I - 1 - 1] == '0' || Format[I - 1 - 1] == '#')
							&& I != (Format != null ? Format.Length : 0)
							&& (Format[I + 1 - 1] == '0' || Format[I + 1 - 1] == '#'))
						{
							HasGroup = true;
						}
						else
						{
							// I - p maps the source index onto Result, which shrinks by one for
							// every comma already removed and grows by one for every '%' escaped.
							Borland.Delphi.Units.System.StringRemoveFromIndexCount(ref Result, I - p, 1);
							p = p + 1;
						}
						break;
					case '%':
						// '%' becomes "\%". For "0%", the backslash is inserted at position 2,
						// giving "0\%", and p drops to -1.
						Borland.Delphi.Units.System.Insert("\\", ref Result, I - p);
						p = p - 1;
						break;
				}
				I = I + 1;
			}
			// A comma was seen but none was kept and no exponent is used. For "0.00,", the comma
			// is removed to give "0.00", and a "#," prefix turns grouping back on: "#,0.00".
			if (HasComma && !HasGroup && !hasE)
			{
				if (Result[0] == '0' || Result[0] == '#')
				{
					Result = "#," + Result;
				}
				else
				{
					Borland.Delphi.Units.System.Insert("#,#", ref Result, commaPos);
				}
			}
			return Result;
		}

		public static string FormatFloat([In] string Format, [Borland.Delphi.Extended] double Value)
		{
			string result;
			// Cloning keeps the thread's culture unchanged while the decimal and group separators
			// are replaced by the global DecimalSeparator and ThousandSeparator.
			NumberFormatInfo formatInfo = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone() as NumberFormatInfo;
			formatInfo.CurrencyDecimalSeparator = DecimalSeparator;
			formatInfo.CurrencyGroupSeparator = ThousandSeparator;
			formatInfo.NumberDecimalSeparator = DecimalSeparator;
			formatInfo.NumberGroupSeparator = ThousandSeparator;
			result = FormatFloat(Format, Value, formatInfo);
			return result;
		}

		public static string FormatFloat([In] string Format, [Borland.Delphi.Extended] double Value, [In] TFormatSettings FormatSettings)
		{
			string result;
			NumberFormatInfo formatInfo = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone() as NumberFormatInfo;
			formatInfo.CurrencyDecimalSeparator = FormatSettings.DecimalSeparator;
			formatInfo.CurrencyGroupSeparator = FormatSettings.ThousandSeparator;
			formatInfo.NumberDecimalSeparator = FormatSettings.DecimalSeparator;
			formatInfo.NumberGroupSeparator = FormatSettings.ThousandSeparator;
			result = FormatFloat(Format, Value, formatInfo);
			return result;
		}

		public static string FormatFloat([In] string Format, [Borland.Delphi.Extended] double Value, IFormatProvider Provider)
		{
			string result;
			// The Delphi format is adapted first, then the value is formatted with the .NET custom
			// numeric format of the given provider.
			result = Value.ToString(AdjustCommaInFormat(Format), Provider);
			return result;
		}

		public static string FormatCurr([In] string Format, Borland.Delphi.Currency Value)
		{
			string result;
			// Uses the same cloned-culture setup as FormatFloat, with the global separators.
			NumberFormatInfo formatInfo = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone() as NumberFormatInfo;
			formatInfo.CurrencyDecimalSeparator = DecimalSeparator;
			formatInfo.CurrencyGroupSeparator = ThousandSeparator;
			formatInfo.NumberDecimalSeparator = DecimalSeparator;
			formatInfo.NumberGroupSeparator = ThousandSeparator;
			result = FormatCurr(Format, Value, formatInfo);
			return result;
		}

		public static string FormatCurr([In] string Format, Borland.Delphi.Currency Value, [In] TFormatSettings FormatSettings)
		{
			string result;
			NumberFormatInfo formatInfo = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone() as NumberFormatInfo;
			formatInfo.CurrencyDecimalSeparator = FormatSettings.DecimalSeparator;
			formatInfo.CurrencyGroupSeparator = FormatSettings.ThousandSeparator;
			formatInfo.NumberDecimalSeparator = FormatSettings.DecimalSeparator;
			formatInfo.NumberGroupSeparator = FormatSettings.ThousandSeparator;
			result = FormatCurr(Format, Value, formatInfo);
			return result;
		}

		public static string FormatCurr([In] string Format, Borland.Delphi.Currency Value, IFormatProvider Provider)
		{
			string result;
			result = Value.ToString(AdjustCommaInFormat(Format), Provider);
			return result;
		}

		public static void Abort()
		{
			// Throws EAbort carrying the localized SOperationAborted resource text.
			throw new EAbort(Borland.Delphi.Units.System.ResourceString(typeof(SysConst), "Borland.Vcl.SysConst:SOperationAborted"));
		}

		public static void Beep()
		{
			Windows.MessageBeep(0);
		}

		internal static void InitPlatformId()
		{
			_OSVERSIONINFO os = default(_OSVERSIONINFO);
			// GetVersionEx needs the structure size set before the call. If the call fails, the
			// Win32 version fields keep their previous values.
			os.dwOSVersionInfoSize = (uint) Marshal.SizeOf(os.GetType());
			if (Windows.GetVersionEx(ref os) != 0)
			{
				Win32Platform = (int) os.dwPlatformId;
				Win32MajorVersion = (int) os.dwMajorVersion;
				Win32MinorVersion = (int) os.dwMinorVersion;
				Win32BuildNumber = (int) os.dwBuildNumber;
				Win32CSDVersion = os.szCSDVersion;
			}
		}

		public static bool CheckOSVersion(int AMajor, [DefaultParameterValue(0)] int AMinor)
		{
			bool result;
			// Compares major first, then minor: on version 6.1, (6) and (5, 9) are true and (6, 2)
			// is false.
			result = Win32MajorVersion > AMajor || (Win32MajorVersion == AMajor && Win32MinorVersion >= AMinor);
			return result;
		}

		public static bool CheckWin32Version(int AMajor, [DefaultParameterValue(0)] int AMinor)
		{
			bool result;
			result = Win32MajorVersion > AMajor || (Win32MajorVersion == AMajor && Win32MinorVersion >= AMinor);
			return result;
		}

		public static uint GetFileVersion([In] string AFileName)
		{
			uint result;
			uint Size;
			// This value is returned when the file has no version resource or any query fails.
			uint Version = 0xFFFFFFFFU;
			uint Handle;
			Size = Windows.GetFileVersionInfoSize(AFileName, out Handle);
			byte[] Buffer;
			if (Size != 0)
			{
				tagVS_FIXEDFILEINFO Info;
				uint len;
				IntPtr p;
				Buffer = new byte[Size];
				// Querying the root block "\\" gives the fixed file info; dwFileVersionMS holds
				// the major version in its high word and the minor in its low word.
				if ((Windows.GetFileVersionInfo(AFileName, Handle, Size, Buffer) != 0) && (Windows.VerQueryValue(Buffer, "\\", out p, out len) != 0))
				{
					Info = (tagVS_FIXEDFILEINFO) Marshal.PtrToStructure(p, typeof(tagVS_FIXEDFILEINFO));
					Version = Info.dwFileVersionMS;
				}
			}
			result = Version;
			return result;
		}

		public static void CheckThreadingModel(ApartmentState Model)
		{
			// Throws when the current thread's apartment differs from Model; the message includes
			// the expected model.
			if (Thread.CurrentThread.ApartmentState != Model)
			{
				throw new System.Exception(Format(Borland.Delphi.Units.System.ResourceString(typeof(SysConst), "Borland.Vcl.SysConst:SThreadingModel"), new object[] {Model}));
			}
		}

		internal static void InitFileChars()
		{
			PathDelim = Path.DirectorySeparatorChar;
			DriveDelim = Path.VolumeSeparatorChar;
			PathSep = Path.PathSeparator;
		}

		/// <summary>
		/// Increment and Decrement return the new value; Exchange returns the previous value of
		/// Target.
		/// </summary>
		public static int InterlockedIncrement(ref int Addend)
		{
			int result;
			result = Interlocked.Increment(ref Addend);
			return result;
		}

		public static int InterlockedDecrement(ref int Addend)
		{
			int result;
			result = Interlocked.Decrement(ref Addend);
			return result;
		}

		public static int InterlockedExchange(ref int Target, int Value)
		{
			int result;
			result = Interlocked.Exchange(ref Target, Value);
			return result;
		}

		public static string GetEnvironmentVariable([In] string Name)
		{
			string result;
			result = Environment.GetEnvironmentVariable(Name);
			return result;
		}

		internal static Borland.Delphi.LongBool InternalGetDiskSpace(char Drive, ref long TotalSpace, ref long FreeSpaceAvailable)
		{
			Borland.Delphi.LongBool result;
			// Builds a root such as "C:\". The free value is the space available to the caller,
			// and the total free bytes are not requested.
			result = Windows.GetDiskFreeSpaceEx(Borland.Delphi.Units.System.CharToString(Drive) + ":\\", out FreeSpaceAvailable, out TotalSpace, IntPtr.Zero);
			return result;
		}

		internal static Borland.Delphi.LongBool InternalGetDiskSpace(out long TotalSpace, out long FreeSpaceAvailable)
		{
			Borland.Delphi.LongBool result;
			// A null directory makes the Win32 call report on the disk of the current directory.
			result = Windows.GetDiskFreeSpaceEx(IntPtr.Zero, out FreeSpaceAvailable, out TotalSpace, IntPtr.Zero);
			return result;
		}

		public static long DiskFree([In] string Drive)
		{
			long result;
			// Only the first character of Drive is used as the drive letter.
			result = DiskFree(Drive[0]);
			return result;
		}

		public static long DiskFree(char Drive)
		{
			long result;
			long TotalSpace = 0, Free = 0;
			if (InternalGetDiskSpace(Drive, ref TotalSpace, ref Free) != 0)
			{
				result = Free;
			}
			else
			{
				result = -1;
			}
			return result;
		}

		public static long DiskFree(byte Drive)
		{
			long result;
			result = -1;
			if (Drive > 0)
			{
				// Drive numbers map to letters by adding 0x40: 1 is 'A', 3 is 'C'. Zero means the
				// current drive, and -1 reports failure.
				result = DiskFree((char) (Drive + 0x40));
			}
			else
			{
				long TotalSpace;
				if (Drive == 0 && InternalGetDiskSpace(out TotalSpace, out result) == 0)
				{
					result = -1;
				}
			}
			return result;
		}

		public static long DiskSize([In] string Drive)
		{
			long result;
			result = DiskSize(Drive[0]);
			return result;
		}

		public static long DiskSize(char Drive)
		{
			long result;
			long TotalSpace = 0, Free = 0;
			// Returns the total size in bytes, or -1 when the Win32 call fails.
			if (InternalGetDiskSpace(Drive, ref TotalSpace, ref Free) != 0)
			{
				result = TotalSpace;
			}
			else
			{
				result = -1;
			}
			return result;
		}

		public static long DiskSize(byte Drive)
		{
			long result;
			result = -1;
			if (Drive > 0)
			{
				result = DiskSize((char) (Drive + 0x40));
			}
			else
			{
				long Free;
				if (Drive == 0 && InternalGetDiskSpace(out result, out Free) == 0)
				{
					result = -1;
				}
			}
			return result;
		}

		public static bool Supports([In] object Instance, [In] [Borland.Delphi.TAliasType(typeof(System.RuntimeTypeHandle))] RuntimeTypeHandle IID, out object Intf)
		{
			Intf = null;
			// Intf is set to Instance only when Instance is of the requested type; a null Instance
			// returns false and leaves Intf null.
			bool Result = Type.GetTypeFromHandle(IID).IsInstanceOfType(Instance);
			if (Result)
			{
				Type T = Type.GetTypeFromHandle(IID);
				if (!T.IsInstanceOfType(Instance))
				{
					throw Borland.Delphi.Units.System.CastError(Instance, T);
				}
				Intf = Instance;
			}
			return Result;
		}

		public static bool Supports([In] object Instance, [In] [Borland.Delphi.TAliasType(typeof(System.RuntimeTypeHandle))] RuntimeTypeHandle IID)
		{
			bool result;
			result = Type.GetTypeFromHandle(IID).IsInstanceOfType(Instance);
			return result;
		}

		public static bool Supports([In] [Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))] Borland.Delphi.TClass AClass, [In] [Borland.Delphi.TAliasType(typeof(System.RuntimeTypeHandle))] RuntimeTypeHandle IID)
		{
			bool result;
			// Tests the class itself, with no instance: true when its instance type can be
			// assigned to the requested type.
			result = Type.GetTypeFromHandle(IID).IsAssignableFrom(AClass.InstanceType());
			return result;
		}

		[return: HRESULT]
		public static int CreateGUID(out System.Guid Guid)
		{
			int result;
			// Result is always 0 because Guid.NewGuid reports no failure.
			Guid = System.Guid.NewGuid();
			result = 0;
			return result;
		}

		public static System.Guid StringToGUID([In] string S)
		{
			System.Guid result;
			// The Guid constructor throws on text it cannot parse.
			result = new Guid(S);
			return result;
		}

		public static string GUIDToString([In] System.Guid GUID)
		{
			string result;
			// The default Guid format has hyphens and no braces.
			result = GUID.ToString();
			return result;
		}

		public static bool IsEqualGUID([In] System.Guid guid1, [In] System.Guid guid2)
		{
			bool result;
			result = guid1.Equals(guid2);
			return result;
		}

		internal static string GetLocaleData(uint ID, uint Flag)
		{
			string result;
			// The result is whatever GetLocaleInfo wrote into the 1024-character buffer.
			System.Text.StringBuilder buf = new StringBuilder(1024);
			Windows.GetLocaleInfo(ID, Flag, buf, buf.Capacity);
			result = buf.ToString();
			return result;
		}

		public static TLanguages Languages()
		{
			TLanguages result;
			// The TLanguages instance is created on first use and then reused on later calls.
			if (FLanguages == null)
			{
				FLanguages = new TLanguages();
			}
			result = FLanguages;
			return result;
		}

		[return: HMODULE]
		public static int SafeLoadLibrary([In] string Filename, [DefaultParameterValue(0x8000u)] uint ErrorMode)
		{
			int result;
			// The previous error mode is restored in finally, even if LoadLibrary throws; the
			// result is the module handle as an int.
			uint OldMode = Windows.SetErrorMode(ErrorMode);
			try
			{
				result = Windows.LoadLibrary(Filename);
			}
			finally
			{
				Windows.SetErrorMode(OldMode);
			}
			return result;
		}

    }
}
