/*
 * Calls SysUtils the way a caller would and checks the results on this machine's '/' paths. xUnit
 * builds one instance per test, so the constructor gives each test its own empty folder under the
 * temp path, and Dispose deletes that folder with all it holds. MakeFile puts files inside that
 * folder. Settings fixes '.' and ',' for the overloads that take it; the checks of the other
 * overloads build their expected text from the global DecimalSeparator.
 */
using System;
using System.IO;
using System.Threading;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Jobs 8 to 16: Borland.Vcl.Units.SysUtils as a caller uses it, on this machine's paths
	/// ('/' delimits), in a folder each test makes.
	/// </summary>
	public class SysUtilsTests : IDisposable
	{
		/// <summary>
		/// The "N" form is 32 hex digits without hyphens, so each instance gets a new folder name.
		/// </summary>
		private readonly string Dir = Path.Combine(Path.GetTempPath(), "SysUtilsTests" + Guid.NewGuid().ToString("N"));
		private static readonly TFormatSettings Settings = new TFormatSettings { DecimalSeparator = ".", ThousandSeparator = "," };

		public SysUtilsTests()
		{
			Directory.CreateDirectory(Dir);
		}

		public void Dispose()
		{
			Directory.Delete(Dir, true);
		}

		/// <summary>
		/// Name is relative to Dir and may hold '/'; missing parent folders are made, and the file
		/// gets one character.
		/// </summary>
		private string MakeFile(string Name)
		{
			string name = Path.Combine(Dir, Name);
			Directory.CreateDirectory(Path.GetDirectoryName(name));
			File.WriteAllText(name, "x");
			return name;
		}

		[Fact]
		public void FileNameParts()
		{
			string file = Dir + "/sub/f.txt";
			Assert.Equal(Dir + "/sub/f.log", SysUtils.ChangeFileExt(file, ".log"));
			Assert.Equal(Dir + "/sub/f", SysUtils.ChangeFileExt(file, ""));
			Assert.Equal(Dir + "/sub/", SysUtils.ExtractFilePath(file));
			Assert.Equal(Dir + "/sub", SysUtils.ExtractFileDir(file));
			Assert.Equal("", SysUtils.ExtractFileDrive(file));
			Assert.Equal("f.txt", SysUtils.ExtractFileName(file));
			Assert.Equal(".txt", SysUtils.ExtractFileExt(file));
			// A relative name is expanded against the current directory.
			Assert.Equal(Path.Combine(Directory.GetCurrentDirectory(), "f.txt"), SysUtils.ExpandFileName("f.txt"));
			Assert.Equal("/a/", SysUtils.IncludeTrailingPathDelimiter("/a"));
			Assert.Equal("/a/", SysUtils.IncludeTrailingBackslash("/a/"));
			Assert.Equal("/a", SysUtils.ExcludeTrailingPathDelimiter("/a/"));
			Assert.Equal("/a", SysUtils.ExcludeTrailingBackslash("/a"));
			// The base file name x.txt is ignored: from /a/b/ the target is one level up.
			Assert.Equal("../c/y.txt", SysUtils.ExtractRelativePath("/a/b/x.txt", "/a/c/y.txt"));
			Assert.Equal("c/y.txt", SysUtils.ExtractRelativePath("/a/x.txt", "/a/c/y.txt"));
		}

		[Fact]
		public void DelimiterIndexesAreOneBased()
		{
			// Indexes count from 1: in "/a/" index 3 is '/' and index 2 is 'a', while 0 and 4 lie
			// outside and give false rather than an exception.
			Assert.True(SysUtils.IsPathDelimiter("/a/", 3));
			Assert.False(SysUtils.IsPathDelimiter("/a/", 2));
			Assert.False(SysUtils.IsPathDelimiter("/a/", 0));
			Assert.False(SysUtils.IsPathDelimiter("/a/", 4));
			Assert.True(SysUtils.IsDelimiter("/.", "a.b", 2));
			Assert.False(SysUtils.IsDelimiter("/.", "a.b", 0));
			// The '.' at index 5 is the last of "/." in "/a/b.c"; no match or an empty string
			// gives 0.
			Assert.Equal(5, SysUtils.LastDelimiter("/.", "/a/b.c"));
			Assert.Equal(0, SysUtils.LastDelimiter("/.", "abc"));
			Assert.Equal(0, SysUtils.LastDelimiter("/.", ""));
			Assert.Equal("", SysUtils.ExtractFilePath("f.txt"));
		}

		[Fact]
		public void NamesAndCase()
		{
			string file = MakeFile("AB/Cd/File.txt");
			TFilenameCaseMatch match;
			Assert.Equal(file, SysUtils.ExpandFileNameCase(file, out match));
			Assert.Equal(TFilenameCaseMatch.mkExactMatch, match);
			// Each level is matched ignoring case, so the spelling on disk comes back, with
			// mkSingleMatch.
			Assert.Equal(file, SysUtils.ExpandFileNameCase(Dir + "/ab/cd/file.txt", out match));
			Assert.Equal(TFilenameCaseMatch.mkSingleMatch, match);
			Assert.True(SysUtils.SameFileName("/A/b", "/a/B"));
			// The result is negative, whereas an ordinal comparison of 'a' (97) with 'B' (66)
			// would be positive.
			Assert.True(SysUtils.AnsiCompareFileName("a", "B") < 0);
			Assert.Equal("abc", SysUtils.AnsiLowerCaseFileName("AbC"));
			Assert.Equal("ABC", SysUtils.AnsiUpperCaseFileName("AbC"));
			Assert.Equal("", SysUtils.AnsiLowerCaseFileName(""));
			// The AnsiString overloads work on bytes of the ANSI code page, made and read back
			// through StringToPointer and PointerToString.
			AnsiString name;
			name.Data = Borland.Delphi.Units.System.StringToPointer("AbC");
			AnsiString other;
			other.Data = Borland.Delphi.Units.System.StringToPointer("aBc");
			Assert.Equal("abc", Borland.Delphi.Units.System.PointerToString(SysUtils.AnsiLowerCaseFileName(name).Data));
			Assert.Equal("ABC", Borland.Delphi.Units.System.PointerToString(SysUtils.AnsiUpperCaseFileName(name).Data));
			Assert.Equal(0, SysUtils.AnsiCompareFileName(name, other));
		}

		[Fact]
		public void ExpandFileNameCaseCorrectsEachLevel()
		{
			MakeFile("AB/Cd/File.txt");
			TFilenameCaseMatch match;
			Assert.Equal(Dir + "/AB", SysUtils.ExpandFileNameCase(Dir + "/ab", out match));
			Assert.Equal(TFilenameCaseMatch.mkSingleMatch, match);
			// Only the level that is spelled wrong is corrected.
			Assert.Equal(Dir + "/AB/Cd", SysUtils.ExpandFileNameCase(Dir + "/AB/cd", out match));
			Assert.Equal(Dir + "/AB/Cd", SysUtils.ExpandFileNameCase(Dir + "/ab/cd", out match));
			Assert.Equal(TFilenameCaseMatch.mkSingleMatch, match);
			// With no "none" folder, the whole name comes back as given, "ab" included, with
			// mkNone.
			Assert.Equal(Dir + "/ab/none/f", SysUtils.ExpandFileNameCase(Dir + "/ab/none/f", out match));
			Assert.Equal(TFilenameCaseMatch.mkNone, match);
			// A file "ab" now sits beside the folder "AB", so "aB" matches both and gives
			// mkAmbiguous.
			MakeFile("ab");
			Assert.Equal(Dir + "/ab", SysUtils.ExpandFileNameCase(Dir + "/aB", out match));
			Assert.Equal(TFilenameCaseMatch.mkAmbiguous, match);
		}

		[Fact]
		public void FilesAndFolders()
		{
			string sub = Dir + "/x/y";
			// ForceDirectories makes x and y together, but CreateDir makes one level only, so it
			// fails while "no" is missing.
			Assert.True(SysUtils.ForceDirectories(sub));
			Assert.True(SysUtils.CreateDir(sub + "/z"));
			Assert.False(SysUtils.CreateDir(Dir + "/no/such"));
			Assert.True(SysUtils.DirectoryExists(sub + "/z"));
			Assert.True(SysUtils.RemoveDir(sub + "/z", false));
			// Removing a folder that is already gone gives false.
			Assert.False(SysUtils.RemoveDir(sub + "/z", false));
			string file = MakeFile("x/f.txt");
			Assert.True(SysUtils.FileSetReadOnly(file, true));
			Assert.NotEqual(0, (int) (File.GetAttributes(file) & FileAttributes.ReadOnly));
			Assert.True(SysUtils.FileSetReadOnly(file, false));
			Assert.Equal(0, (int) (File.GetAttributes(file) & FileAttributes.ReadOnly));
			// The list is split at ':', empty entries and missing folders are skipped, and a
			// trailing '/' does not matter. The full name of the first hit comes back, or "" when
			// there is none.
			Assert.Equal(file, SysUtils.FileSearch("f.txt", Dir + "/none:" + Dir + "/x/"));
			Assert.Equal(file, SysUtils.FileSearch("f.txt", "::" + Dir + "/x"));
			Assert.Equal("", SysUtils.FileSearch("g.txt", Dir + "/x"));
			Assert.True(SysUtils.RenameFile(file, Dir + "/g.txt"));
			// The source was already moved, so the second rename fails.
			Assert.False(SysUtils.RenameFile(file, Dir + "/h.txt"));
			Assert.True(SysUtils.DeleteFile(Dir + "/g.txt"));
			Assert.False(File.Exists(Dir + "/g.txt"));
			// The current directory belongs to the whole process, so the finally block puts it
			// back even when a check fails.
			string before = SysUtils.GetCurrentDir();
			try
			{
				Assert.True(SysUtils.SetCurrentDir(sub));
				Assert.Equal(sub, SysUtils.GetCurrentDir());
				Assert.False(SysUtils.SetCurrentDir(Dir + "/no/such"));
			}
			finally
			{
				SysUtils.SetCurrentDir(before);
			}
			// With true, the folder is removed even though y is still inside it.
			Assert.True(SysUtils.RemoveDir(Dir + "/x", true));
		}

		[Fact]
		public void UncAndShortNames()
		{
			string file = MakeFile("f.txt");
			// Here both calls give an existing name back unchanged, and a name that does not exist
			// gives an empty short name.
			Assert.Equal(file, SysUtils.ExpandUNCFileName(file));
			Assert.Equal(file, SysUtils.ExtractShortPathName(file));
			Assert.Equal("", SysUtils.ExtractShortPathName(Dir + "/none.txt"));
		}

		[Fact]
		public void Numbers()
		{
			Assert.Equal(2.5, SysUtils.StrToFloat("2" + SysUtils.DecimalSeparator + "5"));
			Assert.Throws<FormatException>(() => SysUtils.StrToFloat(""));
			Assert.Throws<FormatException>(() => SysUtils.StrToFloat("abc"));
			// 15 significant digits turn 12.566370614359172 into 12.5663706143592.
			Assert.Equal("12" + SysUtils.DecimalSeparator + "5663706143592", SysUtils.FloatToStrF(12.566370614359172, TFloatFormat.ffGeneral, 15, 0));
			Assert.Equal("1,234.50", SysUtils.FormatFloat("#,##0.00", 1234.5, Settings));
			Assert.Equal("1,234.50", SysUtils.FormatCurr("#,##0.00", new Currency(1234.5), Settings));
			// Without Settings, the global DecimalSeparator is used.
			Assert.Equal("1234" + SysUtils.DecimalSeparator + "5", SysUtils.FormatFloat("0.0", 1234.5));
			Assert.Equal("1234" + SysUtils.DecimalSeparator + "5", SysUtils.FormatCurr("0.0", new Currency(1234.5)));
		}

		[Fact]
		public void FormatCommasAndPercents()
		{
			// A ',' after the point still turns grouping on and is dropped, leaving three decimal
			// places: 1,234.500.
			Assert.Equal("1,234.500", SysUtils.FormatFloat("0.00,0", 1234.5, Settings));
			// There are no decimal places, so 1234.5 rounds up to 1235.
			Assert.Equal("1,235", SysUtils.FormatFloat("0,0", 1234.5, Settings));
			// '%' stays a literal character and does not scale by 100, which would give 123450.
			Assert.Equal("1,23%4.50", SysUtils.FormatFloat("0%0.0,0", 1234.5, Settings));
			Assert.Equal("1235%%", SysUtils.FormatFloat("0%%", 1234.5, Settings));
			// A quoted ',' is literal text and does not group; the grouping here comes from
			// "#,##".
			Assert.Equal("1,234.5 ,", SysUtils.FormatFloat("#,##0.0 ','", 1234.5, Settings));
		}

		[Fact]
		public void Platform()
		{
			Version os = Environment.OSVersion.Version;
			Assert.True(SysUtils.CheckOSVersion(os.Major, os.Minor));
			// A lower major version passes even with a higher minor.
			Assert.True(SysUtils.CheckWin32Version(os.Major - 1, os.Minor + 1));
			Assert.False(SysUtils.CheckOSVersion(os.Major, os.Minor + 1));
			Assert.False(SysUtils.CheckWin32Version(os.Major + 1, 0));
			Version library = typeof(SysUtils).Assembly.GetName().Version;
			// The version is major << 16 | minor, so 1.2 would be 0x00010002; a file with no
			// version gives 0xFFFFFFFF.
			Assert.Equal((uint) (library.Major << 16 | library.Minor), SysUtils.GetFileVersion(typeof(SysUtils).Assembly.Location));
			Assert.Equal(0xFFFFFFFFu, SysUtils.GetFileVersion(MakeFile("f.txt")));
			SysUtils.CheckThreadingModel(Thread.CurrentThread.GetApartmentState());
			// The other apartment state throws a plain Exception whose message has its %s filled
			// in.
			Exception wrong = Assert.Throws<Exception>(() => SysUtils.CheckThreadingModel(ApartmentState.STA == Thread.CurrentThread.GetApartmentState() ? ApartmentState.MTA : ApartmentState.STA));
			Assert.DoesNotContain("%", wrong.Message);
			SysUtils.Beep();
			Assert.NotEqual(0, SysUtils.SafeLoadLibrary("libc.so.6", 0x8000));
			Assert.Equal(0, SysUtils.SafeLoadLibrary(Dir + "/none.so", 0x8000));
			// Languages hands out one shared object.
			Assert.Same(SysUtils.Languages(), SysUtils.Languages());
		}

		[Fact]
		public void DiskSpace()
		{
			// Drive 0 is the drive holding the current directory; other drive letters and numbers
			// give -1 here.
			long size = SysUtils.DiskSize((byte) 0);
			long free = SysUtils.DiskFree((byte) 0);
			Assert.True(size > 0 && free > 0 && free <= size);
			Assert.Equal(-1, SysUtils.DiskFree('C'));
			Assert.Equal(-1, SysUtils.DiskSize("C"));
			Assert.Equal(-1, SysUtils.DiskFree((byte) 3));
			Assert.Equal(-1, SysUtils.DiskSize((byte) 3));
		}

		[Fact]
		public void SmallHelpers()
		{
			int counter = 1;
			Assert.Equal(2, SysUtils.InterlockedIncrement(ref counter));
			Assert.Equal(1, SysUtils.InterlockedDecrement(ref counter));
			// Increment and Decrement return the new value, while Exchange returns the old one.
			Assert.Equal(1, SysUtils.InterlockedExchange(ref counter, 7));
			Assert.Equal(7, counter);
			Assert.Equal(Environment.GetEnvironmentVariable("PATH"), SysUtils.GetEnvironmentVariable("PATH"));
			// Abort throws EAbort with the text of SysConst.SOperationAborted.
			Assert.Equal("Operation aborted", Assert.Throws<EAbort>(() => SysUtils.Abort()).Message);
		}

		[Fact]
		public void TypesAndGuids()
		{
			object intf;
			localhost1.TWebService1 proxy = new localhost1.TWebService1();
			// When the object implements the type, the out parameter gets that same object;
			// otherwise it is null.
			Assert.True(SysUtils.Supports(proxy, typeof(IDisposable).TypeHandle, out intf));
			Assert.Same(proxy, intf);
			Assert.False(SysUtils.Supports("x", typeof(IDisposable).TypeHandle, out intf));
			Assert.Null(intf);
			Assert.True(SysUtils.Supports(proxy, typeof(System.Web.Services.Protocols.SoapHttpClientProtocol).TypeHandle));
			Assert.True(SysUtils.Supports(localhost1.TWebService1.MetaClass.Instance, typeof(IDisposable).TypeHandle));
			Assert.False(SysUtils.Supports(localhost1.TWebService1.MetaClass.Instance, typeof(IComparable).TypeHandle));
			Guid guid;
			// CreateGUID returns 0 on success.
			Assert.Equal(0, SysUtils.CreateGUID(out guid));
			Assert.NotEqual(Guid.Empty, guid);
			// A GUID comes through GUIDToString followed by StringToGUID unchanged.
			Assert.True(SysUtils.IsEqualGUID(guid, SysUtils.StringToGUID(SysUtils.GUIDToString(guid))));
			Assert.False(SysUtils.IsEqualGUID(guid, Guid.Empty));
		}
	}
}
