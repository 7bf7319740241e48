using Type = System.Type;
using Encoding = System.Text.Encoding;

namespace Borland.Delphi.Units
{
	/// <summary>
	/// Routines of the System unit. String indexes are 1-based, as in Delphi, except
	/// StringSetCharAtIndex, which takes a 0-based index. A null string counts as empty.
	/// </summary>
	public static class System
	{
		/// <summary>
		/// The exception being handled, or null outside a handler.
		/// </summary>
		public static object FExceptObject;

		public static string CharToString(char C)
		{
			return new string(C, 1);
		}

		public static int Length(string S)
		{
			return S != null ? S.Length : 0;
		}

		/// <summary>
		/// Up to Count characters from Index on. An Index below 1 counts as 1; an Index past the
		/// end, or a Count below 1, gives an empty string.
		/// </summary>
		public static string Copy(string S, int Index, int Count)
		{
			if (Index < 1)
			{
				Index = 1;
			}
			if (Count < 1 || Index > Length(S))
			{
				return "";
			}
			if (Count > Length(S) - Index + 1)
			{
				Count = Length(S) - Index + 1;
			}
			return S.Substring(Index - 1, Count);
		}

		/// <summary>
		/// The 1-based index of Substr's first occurrence in S, or 0 when it does not occur.
		/// </summary>
		public static int Pos(string Substr, string S)
		{
			if (Length(Substr) == 0 || Length(S) == 0)
			{
				return 0;
			}
			return S.IndexOf(Substr, global::System.StringComparison.Ordinal) + 1;
		}

		/// <summary>
		/// Inserts Source before the character at Index; an Index past the end appends it.
		/// </summary>
		public static void Insert(string Source, ref string Dest, int Index)
		{
			if (Index < 1)
			{
				Index = 1;
			}
			if (Index > Length(Dest) + 1)
			{
				Index = Length(Dest) + 1;
			}
			Dest = (Dest ?? "").Insert(Index - 1, Source ?? "");
		}

		/// <summary>
		/// Removes up to Count characters from Index on; an Index outside S removes nothing.
		/// </summary>
		public static void StringRemoveFromIndexCount(ref string S, int Index, int Count)
		{
			if (Index < 1 || Index > Length(S) || Count < 1)
			{
				return;
			}
			if (Count > Length(S) - Index + 1)
			{
				Count = Length(S) - Index + 1;
			}
			S = S.Remove(Index - 1, Count);
		}

		public static void StringSetCharAtIndex(ref string S, int Index, char C)
		{
			char[] chars = S.ToCharArray();
			chars[Index] = C;
			S = new string(chars);
		}

		/// <summary>
		/// Cuts S to NewLength characters, or pads it with #0 up to that length.
		/// </summary>
		public static void SetLength(ref string S, int NewLength)
		{
			if (NewLength < Length(S))
			{
				S = S.Substring(0, NewLength);
			}
			else
			{
				S = (S ?? "").PadRight(NewLength, '\0');
			}
		}

		public static char UpCase(char C)
		{
			return C >= 'a' && C <= 'z' ? (char) (C - 0x20) : C;
		}

		public static byte[] StringToPointer(string S)
		{
			return Encoding.Default.GetBytes(S ?? "");
		}

		public static string PointerToString(byte[] P)
		{
			return P != null ? Encoding.Default.GetString(P) : "";
		}

		/// <summary>
		/// Looks up a resource string by its key, "Unit:Name": the value of the constant Name that
		/// the unit's class UnitType declares.
		/// </summary>
		public static string ResourceString(Type UnitType, string Key)
		{
			return (string) UnitType.GetField(Key.Substring(Key.IndexOf(':') + 1)).GetValue(null);
		}

		/// <summary>
		/// The exception for a failed cast of Obj to CastType; the caller throws it.
		/// </summary>
		public static global::System.Exception CastError(object Obj, Type CastType)
		{
			return new global::System.InvalidCastException(
				(Obj != null ? Obj.GetType().FullName : "nil") + " cannot be cast to " + CastType.FullName);
		}
	}
}
