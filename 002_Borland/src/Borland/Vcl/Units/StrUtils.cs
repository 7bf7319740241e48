namespace Borland.Vcl.Units
{
	public sealed class StrUtils
	{
		/// <summary>
		/// The 1-based index of SubStr in S at or after Offset, or 0 when it is not there.
		/// </summary>
		public static int PosEx(string SubStr, string S, int Offset)
		{
			if (Offset < 1 || Offset > Borland.Delphi.Units.System.Length(S) || Borland.Delphi.Units.System.Length(SubStr) == 0)
			{
				return 0;
			}
			return S.IndexOf(SubStr, Offset - 1, System.StringComparison.Ordinal) + 1;
		}

		public static char[] CharArrayOf(string S)
		{
			return (S ?? "").ToCharArray();
		}
	}
}
