/*
 * Holds 27 strings packed into one byte array and hands each out on demand. The static constructor
 * unmasks the whole array in place before any accessor can run, so every later read sees plain
 * UTF-8 bytes. Each numbered accessor returns its cache slot or, while that slot is still null,
 * calls DecodeString with a fixed offset and length, and DecodeString fills the slot.
 */
namespace Resources
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Text;
	
	[StructLayout(LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	internal class StringTable {
		/// <summary>
		/// Holds masked bytes until the static constructor finishes and plain UTF-8 afterwards. The
		/// accessors' ranges cover all 435 bytes in order, with no gap or overlap.
		/// </summary>
		internal static byte[] EncodedBytes;
		/// <summary>
		/// One slot per accessor, at indices 0 to 26; a null slot means that string has not been
		/// decoded yet.
		/// </summary>
		internal static string[] CachedStrings;
		static StringTable() {
			// The size must match the number of accessors; an index past 26 would throw
			// IndexOutOfRangeException.
			CachedStrings = new string[27];
			
			EncodedBytes = new byte[] {
					203, 206, 222, 205, 200, 129, 200, 204, 214, 194, 197, 210, 195, 211, 138, 193, 219, 
					207, 212, 214, 221, 222, 208, 151, 156, 197, 212, 215, 251, 216, 194, 208, 207, 229, 
					239, 224, 224, 234, 202, 228, 238, 230, 243, 161, 241, 230, 247, 165, 244, 244, 236, 
					185, 253, 254, 240, 241, 247, 247, 190, 226, 247, 225, 245, 229, 131, 141, 137, 128, 
					130, 138, 136, 205, 132, 138, 140, 132, 220, 199, 203, 179, 191, 169, 171, 176, 177, 
					177, 193, 213, 169, 195, 221, 200, 218, 171, 218, 168, 224, 226, 142, 135, 143, 130, 
					137, 240, 234, 152, 156, 182, 234, 155, 234, 152, 240, 242, 232, 232, 173, 190, 170, 
					188, 162, 186, 254, 181, 186, 187, 128, 189, 79, 11, 123, 104, 120, 110, 124, 100, 
					2, 65, 73, 79, 71, 85, 93, 5, 89, 84, 77, 85, 90, 31, 82, 82, 70, 19, 82, 84, 22, 91, 
					91, 84, 110, 110, 108, 122, 111, 121, 109, 125, 107, 92, 102, 101, 38, 58, 36, 126, 
					42, 102, 68, 74, 127, 105, 125, 109, 123, 64, 100, 112, 98, 98, 103, 47, 74, 35, 42, 
					44, 42, 57, 66, 38, 39, 58, 25, 24, 31, 30, 9, 8, 30, 31, 43, 45, 49, 47, 95, 76, 55, 
					48, 70, 68, 70, 71, 54, 88, 123, 15, 123, 10, 99, 123, 117, 14, 115, 110, 1, 116, 5, 
					1, 105, 113, 31, 31, 110, 107, 29, 107, 30, 27, 101, 107, 21, 48, 32, 34, 36, 49, 
					203, 223, 205, 135, 203, 215, 201, 236, 212, 214, 208, 197, 199, 211, 193, 139, 223, 
					195, 221, 153, 215, 204, 156, 222, 221, 193, 194, 196, 198, 195, 209, 209, 170, 228, 
					250, 169, 237, 224, 249, 225, 230, 163, 238, 238, 242, 167, 230, 224, 186, 253, 247, 
					236, 240, 251, 178, 176, 191, 240, 255, 255, 240, 254, 243, 168, 139, 157, 157, 153, 
					138, 142, 152, 136, 207, 144, 129, 151, 135, 151, 141, 137, 147, 153, 213, 156, 144, 
					152, 149, 147, 151, 221, 147, 158, 152, 145, 212, 216, 231, 168, 160, 172, 173, 164, 
					225, 189, 176, 172, 164, 180, 165, 179, 228, 134, 181, 174, 180, 189, 254, 177, 179, 
					169, 242, 160, 164, 176, 164, 163, 244, 174, 26, 86, 8, 82, 31, 82, 2, 104, 76, 3, 
					69, 83, 84, 72, 86, 5, 85, 88, 91, 76, 76, 77, 89, 89, 18, 68, 88, 88, 90, 82, 20, 
					71, 127, 101, 102, 96, 96, 104, 44, 120, 114, 103, 97, 117, 99, 41, 69, 115, 115, 
					105, 121
			};
			// The static constructor runs once, before the first accessor call, so DecodeString
			// never sees masked bytes.
			for (int i = 0; i < EncodedBytes.Length; i++)
			{
					// Each byte is XORed with its index and then with 170. The cast keeps only the
					// low eight bits, so past index 255 only the index's low byte matters; for
					// example, index 300 acts as 44.
					EncodedBytes[i] = (byte) ((EncodedBytes[i] ^ i) ^ 170);
			}
			
		}

		/// <summary>
		/// Reads bytes offset through offset+length-1 as UTF-8 and stores the result in the given
		/// slot, so the caller's ?? skips decoding on the next call. The range must lie within
		/// EncodedBytes, or GetString throws.
		/// </summary>
		private static string DecodeString(int index, int offset, int length)
		{
			string value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
			CachedStrings[index] = value;
			return value;
		}

		/// <summary>
		/// Each offset equals the previous offset plus the previous length: 0+9 gives 9 for the
		/// next accessor, 9+9 gives 18, and so on up to 430+5 = 435, the array length.
		/// </summary>
		public static string GetCachedString0() { return CachedStrings[0] ?? DecodeString(0, 0, 9); }
		public static string GetCachedString1() { return CachedStrings[1] ?? DecodeString(1, 9, 9); }
		public static string GetCachedString2() { return CachedStrings[2] ?? DecodeString(2, 18, 10); }
		public static string GetCachedString3() { return CachedStrings[3] ?? DecodeString(3, 28, 31); }
		public static string GetCachedString4() { return CachedStrings[4] ?? DecodeString(4, 59, 6); }
		public static string GetCachedString5() { return CachedStrings[5] ?? DecodeString(5, 65, 13); }
		public static string GetCachedString6() { return CachedStrings[6] ?? DecodeString(6, 78, 1); }
		public static string GetCachedString7() { return CachedStrings[7] ?? DecodeString(7, 79, 19); }
		public static string GetCachedString8() { return CachedStrings[8] ?? DecodeString(8, 98, 16); }
		public static string GetCachedString9() { return CachedStrings[9] ?? DecodeString(9, 114, 1); }
		public static string GetCachedString10() { return CachedStrings[10] ?? DecodeString(10, 115, 1); }
		/// <summary>
		/// Length 0 decodes to an empty but non-null string, so once it is cached the ??
		/// short-circuits as it does for the other slots.
		/// </summary>
		public static string GetCachedString11() { return CachedStrings[11] ?? DecodeString(11, 116, 0); }
		public static string GetCachedString12() { return CachedStrings[12] ?? DecodeString(12, 116, 10); }
		public static string GetCachedString13() { return CachedStrings[13] ?? DecodeString(13, 126, 37); }
		public static string GetCachedString14() { return CachedStrings[14] ?? DecodeString(14, 163, 15); }
		public static string GetCachedString15() { return CachedStrings[15] ?? DecodeString(15, 178, 7); }
		public static string GetCachedString16() { return CachedStrings[16] ?? DecodeString(16, 185, 8); }
		public static string GetCachedString17() { return CachedStrings[17] ?? DecodeString(17, 193, 9); }
		public static string GetCachedString18() { return CachedStrings[18] ?? DecodeString(18, 202, 8); }
		public static string GetCachedString19() { return CachedStrings[19] ?? DecodeString(19, 210, 41); }
		public static string GetCachedString20() { return CachedStrings[20] ?? DecodeString(20, 251, 12); }
		public static string GetCachedString21() { return CachedStrings[21] ?? DecodeString(21, 263, 48); }
		public static string GetCachedString22() { return CachedStrings[22] ?? DecodeString(22, 311, 55); }
		public static string GetCachedString23() { return CachedStrings[23] ?? DecodeString(23, 366, 1); }
		public static string GetCachedString24() { return CachedStrings[24] ?? DecodeString(24, 367, 24); }
		public static string GetCachedString25() { return CachedStrings[25] ?? DecodeString(25, 391, 39); }
		public static string GetCachedString26() { return CachedStrings[26] ?? DecodeString(26, 430, 5); }
	}
}
