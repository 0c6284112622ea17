/*
 * Holds a block of masked UTF-8 bytes and hands out text slices from it on demand. The static
 * constructor fills EncodedData and unmasks every byte in place before any getter can run. Each
 * numbered getter passes a fixed cache slot, byte offset and byte length to LoadString, which
 * decodes that slice and stores the string in StringCache. Later calls for the same slot return
 * the cached string without decoding again. The slices sit end to end: every getter's offset
 * equals the previous getter's offset plus its length, so together they cover bytes 0 through 2159
 * in order.
 */
using System.Runtime.InteropServices;

namespace App.Strings {
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable {
        /// <summary>
        /// After type initialization this holds plain UTF-8 bytes, because the static constructor
        /// unmasks it in place. The offsets passed to LoadString index into it directly. Because it
        /// is internal, other code in the assembly can reach it, but strings already cached in
        /// StringCache are not affected by later changes.
        /// </summary>
        internal static byte[] EncodedData;
        /// <summary>
        /// Holds one slot per getter, 141 in all (indices 0 to 140), and a null slot means the
        /// string has not been decoded yet. The getters' null-coalescing check is the only test, so
        /// once a slot is filled it is never decoded again.
        /// </summary>
        internal static string[] StringCache;
        /// <summary>
        /// Decodes length bytes starting at offset and records the result under index before
        /// returning it, so the calling getter's ?? check finds it next time. Offset and length are
        /// byte counts, not character counts, so a slice with multi-byte UTF-8 sequences yields a
        /// string shorter than length. If offset plus length ran past the array, GetString would
        /// throw and the slot would stay null.
        /// </summary>
        private static string LoadString(int index, int offset, int length) {
            // Encoding.UTF8 replaces invalid byte sequences with the replacement character instead
            // of throwing, so a malformed slice still yields a string.
            string value = System.Text.Encoding.UTF8.GetString(EncodedData, offset, length);
            // The slot is written only after decoding succeeds, so an exception leaves it null and
            // the next call tries again. Two threads racing on the same empty slot may both decode
            // it, but both build the string from the same bytes, so the later write only swaps in
            // an equal value.
            StringCache[index] = value;
            return value;
        }
        /// <summary>
        /// Slot 0 reads bytes 0 to 5 (offset 0, length 6), and slot 1 begins at byte 6. The first
        /// call decodes and fills the slot, and every later call returns the same cached reference.
        /// </summary>
        public static string GetString0() {
            return StringCache[0] ?? LoadString(0, 0, 6);
        }
        /// <summary>
        /// Offset 6 is where slot 0 ended (0 + 6). The 8 bytes span positions 6 to 13, so slot 2
        /// starts at 14.
        /// </summary>
        public static string GetString1() {
            return StringCache[1] ?? LoadString(1, 6, 8);
        }
        public static string GetString2() {
            return StringCache[2] ?? LoadString(2, 14, 5);
        }
        /// <summary>
        /// Slots 3, 4 and 5 each take 7 bytes: 19 to 25, 26 to 32 and 33 to 39. Changing one length
        /// would misalign every later offset unless all of them shift with it.
        /// </summary>
        public static string GetString3() {
            return StringCache[3] ?? LoadString(3, 19, 7);
        }
        public static string GetString4() {
            return StringCache[4] ?? LoadString(4, 26, 7);
        }
        public static string GetString5() {
            return StringCache[5] ?? LoadString(5, 33, 7);
        }
        /// <summary>
        /// This is a 3-byte slice, 40 to 42. As in every getter the length is in bytes, so the
        /// result has at most 3 characters, and fewer if a UTF-8 sequence spans several bytes.
        /// </summary>
        public static string GetString6() {
            return StringCache[6] ?? LoadString(6, 40, 3);
        }
        public static string GetString7() {
            return StringCache[7] ?? LoadString(7, 43, 7);
        }
        public static string GetString8() {
            return StringCache[8] ?? LoadString(8, 50, 6);
        }
        public static string GetString9() {
            return StringCache[9] ?? LoadString(9, 56, 6);
        }
        /// <summary>
        /// Slot 10 is 3 bytes at 62. The slot index and the offset are separate numbers fixed in
        /// each getter, so reordering the methods moves no data, but editing an offset does.
        /// </summary>
        public static string GetString10() {
            return StringCache[10] ?? LoadString(10, 62, 3);
        }
        public static string GetString11() {
            return StringCache[11] ?? LoadString(11, 65, 6);
        }
        public static string GetString12() {
            return StringCache[12] ?? LoadString(12, 71, 6);
        }
        public static string GetString13() {
            return StringCache[13] ?? LoadString(13, 77, 6);
        }
        public static string GetString14() {
            return StringCache[14] ?? LoadString(14, 83, 6);
        }
        /// <summary>
        /// Slot 15 takes 18 bytes, 89 to 106, and ends at 107, the offset shared by slots 16 and
        /// 17.
        /// </summary>
        public static string GetString15() {
            return StringCache[15] ?? LoadString(15, 89, 18);
        }
        /// <summary>
        /// Length 0 at offset 107 makes GetString return an empty string. That string is not null,
        /// so it is stored and later calls skip LoadString. No bytes are consumed, which is why
        /// slot 17 also starts at 107.
        /// </summary>
        public static string GetString16() {
            return StringCache[16] ?? LoadString(16, 107, 0);
        }
        /// <summary>
        /// Starts at the same offset as slot 16 but is 10 bytes long, covering 107 to 116, and slot
        /// 18 follows at 117.
        /// </summary>
        public static string GetString17() {
            return StringCache[17] ?? LoadString(17, 107, 10);
        }
        public static string GetString18() {
            return StringCache[18] ?? LoadString(18, 117, 7);
        }
        /// <summary>
        /// Reads 21 bytes from 124, ending at 144, and slot 20 starts at 145 = 124 + 21.
        /// </summary>
        public static string GetString19() {
            return StringCache[19] ?? LoadString(19, 124, 21);
        }
        public static string GetString20() {
            return StringCache[20] ?? LoadString(20, 145, 4);
        }
        public static string GetString21() {
            return StringCache[21] ?? LoadString(21, 149, 5);
        }
        public static string GetString22() {
            return StringCache[22] ?? LoadString(22, 154, 4);
        }
        public static string GetString23() {
            return StringCache[23] ?? LoadString(23, 158, 18);
        }
        /// <summary>
        /// Reads 12 bytes from 176, where 176 = 158 + 18 from slot 23.
        /// </summary>
        public static string GetString24() {
            return StringCache[24] ?? LoadString(24, 176, 12);
        }
        public static string GetString25() {
            return StringCache[25] ?? LoadString(25, 188, 25);
        }
        /// <summary>
        /// Reads 35 bytes, 213 to 247, where 213 = 188 + 25 from slot 25.
        /// </summary>
        public static string GetString26() {
            return StringCache[26] ?? LoadString(26, 213, 35);
        }
        public static string GetString27() {
            return StringCache[27] ?? LoadString(27, 248, 33);
        }
        public static string GetString28() {
            return StringCache[28] ?? LoadString(28, 281, 18);
        }
        public static string GetString29() {
            return StringCache[29] ?? LoadString(29, 299, 16);
        }
        public static string GetString30() {
            return StringCache[30] ?? LoadString(30, 315, 12);
        }
        /// <summary>
        /// Reads a single byte at 327, which decodes to at most one character. Slot 32 begins at
        /// 328.
        /// </summary>
        public static string GetString31() {
            return StringCache[31] ?? LoadString(31, 327, 1);
        }
        public static string GetString32() {
            return StringCache[32] ?? LoadString(32, 328, 14);
        }
        public static string GetString33() {
            return StringCache[33] ?? LoadString(33, 342, 22);
        }
        public static string GetString34() {
            return StringCache[34] ?? LoadString(34, 364, 12);
        }
        public static string GetString35() {
            return StringCache[35] ?? LoadString(35, 376, 16);
        }
        public static string GetString36() {
            return StringCache[36] ?? LoadString(36, 392, 9);
        }
        public static string GetString37() {
            return StringCache[37] ?? LoadString(37, 401, 10);
        }
        public static string GetString38() {
            return StringCache[38] ?? LoadString(38, 411, 20);
        }
        public static string GetString39() {
            return StringCache[39] ?? LoadString(39, 431, 3);
        }
        public static string GetString40() {
            return StringCache[40] ?? LoadString(40, 434, 19);
        }
        public static string GetString41() {
            return StringCache[41] ?? LoadString(41, 453, 25);
        }
        /// <summary>
        /// Reads 77 bytes from 478 to 554, and the next offset is 555 = 478 + 77.
        /// </summary>
        public static string GetString42() {
            return StringCache[42] ?? LoadString(42, 478, 77);
        }
        /// <summary>
        /// Reads 87 bytes, 555 to 641, and slot 44 follows at 642.
        /// </summary>
        public static string GetString43() {
            return StringCache[43] ?? LoadString(43, 555, 87);
        }
        public static string GetString44() {
            return StringCache[44] ?? LoadString(44, 642, 93);
        }
        public static string GetString45() {
            return StringCache[45] ?? LoadString(45, 735, 20);
        }
        /// <summary>
        /// Reads two bytes, at 755 and 756, and slot 47 starts at 757.
        /// </summary>
        public static string GetString46() {
            return StringCache[46] ?? LoadString(46, 755, 2);
        }
        public static string GetString47() {
            return StringCache[47] ?? LoadString(47, 757, 4);
        }
        public static string GetString48() {
            return StringCache[48] ?? LoadString(48, 761, 6);
        }
        public static string GetString49() {
            return StringCache[49] ?? LoadString(49, 767, 6);
        }
        public static string GetString50() {
            return StringCache[50] ?? LoadString(50, 773, 7);
        }
        public static string GetString51() {
            return StringCache[51] ?? LoadString(51, 780, 2);
        }
        public static string GetString52() {
            return StringCache[52] ?? LoadString(52, 782, 4);
        }
        /// <summary>
        /// This is the longest slice: 161 bytes from 786 through 946, so slot 54 begins at 947 =
        /// 786 + 161. All of them are decoded in one GetString call on first use.
        /// </summary>
        public static string GetString53() {
            return StringCache[53] ?? LoadString(53, 786, 161);
        }
        /// <summary>
        /// Reads 44 bytes from 947 to 990, and slot 55 follows at 991.
        /// </summary>
        public static string GetString54() {
            return StringCache[54] ?? LoadString(54, 947, 44);
        }
        public static string GetString55() {
            return StringCache[55] ?? LoadString(55, 991, 16);
        }
        public static string GetString56() {
            return StringCache[56] ?? LoadString(56, 1007, 14);
        }
        public static string GetString57() {
            return StringCache[57] ?? LoadString(57, 1021, 16);
        }
        /// <summary>
        /// Reads 147 bytes, 1037 to 1183. The first use pays for decoding all of them at once, and
        /// later uses cost only the slot lookup.
        /// </summary>
        public static string GetString58() {
            return StringCache[58] ?? LoadString(58, 1037, 147);
        }
        public static string GetString59() {
            return StringCache[59] ?? LoadString(59, 1184, 7);
        }
        public static string GetString60() {
            return StringCache[60] ?? LoadString(60, 1191, 6);
        }
        public static string GetString61() {
            return StringCache[61] ?? LoadString(61, 1197, 10);
        }
        public static string GetString62() {
            return StringCache[62] ?? LoadString(62, 1207, 10);
        }
        public static string GetString63() {
            return StringCache[63] ?? LoadString(63, 1217, 7);
        }
        public static string GetString64() {
            return StringCache[64] ?? LoadString(64, 1224, 8);
        }
        public static string GetString65() {
            return StringCache[65] ?? LoadString(65, 1232, 12);
        }
        public static string GetString66() {
            return StringCache[66] ?? LoadString(66, 1244, 12);
        }
        public static string GetString67() {
            return StringCache[67] ?? LoadString(67, 1256, 11);
        }
        public static string GetString68() {
            return StringCache[68] ?? LoadString(68, 1267, 4);
        }
        public static string GetString69() {
            return StringCache[69] ?? LoadString(69, 1271, 3);
        }
        /// <summary>
        /// Reads 37 bytes from 1274, ending just before 1311, the offset of slot 71.
        /// </summary>
        public static string GetString70() {
            return StringCache[70] ?? LoadString(70, 1274, 37);
        }
        public static string GetString71() {
            return StringCache[71] ?? LoadString(71, 1311, 8);
        }
        public static string GetString72() {
            return StringCache[72] ?? LoadString(72, 1319, 31);
        }
        public static string GetString73() {
            return StringCache[73] ?? LoadString(73, 1350, 5);
        }
        public static string GetString74() {
            return StringCache[74] ?? LoadString(74, 1355, 3);
        }
        public static string GetString75() {
            return StringCache[75] ?? LoadString(75, 1358, 3);
        }
        public static string GetString76() {
            return StringCache[76] ?? LoadString(76, 1361, 7);
        }
        public static string GetString77() {
            return StringCache[77] ?? LoadString(77, 1368, 7);
        }
        public static string GetString78() {
            return StringCache[78] ?? LoadString(78, 1375, 24);
        }
        /// <summary>
        /// Reads 35 bytes from 1399, where 1399 = 1375 + 24 from slot 78.
        /// </summary>
        public static string GetString79() {
            return StringCache[79] ?? LoadString(79, 1399, 35);
        }
        public static string GetString80() {
            return StringCache[80] ?? LoadString(80, 1434, 24);
        }
        public static string GetString81() {
            return StringCache[81] ?? LoadString(81, 1458, 24);
        }
        public static string GetString82() {
            return StringCache[82] ?? LoadString(82, 1482, 27);
        }
        public static string GetString83() {
            return StringCache[83] ?? LoadString(83, 1509, 9);
        }
        public static string GetString84() {
            return StringCache[84] ?? LoadString(84, 1518, 14);
        }
        public static string GetString85() {
            return StringCache[85] ?? LoadString(85, 1532, 4);
        }
        public static string GetString86() {
            return StringCache[86] ?? LoadString(86, 1536, 4);
        }
        public static string GetString87() {
            return StringCache[87] ?? LoadString(87, 1540, 25);
        }
        public static string GetString88() {
            return StringCache[88] ?? LoadString(88, 1565, 18);
        }
        /// <summary>
        /// Reads 71 bytes, 1583 to 1653, and slot 90 starts at 1654.
        /// </summary>
        public static string GetString89() {
            return StringCache[89] ?? LoadString(89, 1583, 71);
        }
        public static string GetString90() {
            return StringCache[90] ?? LoadString(90, 1654, 8);
        }
        public static string GetString91() {
            return StringCache[91] ?? LoadString(91, 1662, 5);
        }
        public static string GetString92() {
            return StringCache[92] ?? LoadString(92, 1667, 4);
        }
        public static string GetString93() {
            return StringCache[93] ?? LoadString(93, 1671, 20);
        }
        public static string GetString94() {
            return StringCache[94] ?? LoadString(94, 1691, 9);
        }
        public static string GetString95() {
            return StringCache[95] ?? LoadString(95, 1700, 16);
        }
        public static string GetString96() {
            return StringCache[96] ?? LoadString(96, 1716, 13);
        }
        public static string GetString97() {
            return StringCache[97] ?? LoadString(97, 1729, 5);
        }
        /// <summary>
        /// Slots 98 through 102 are five consecutive 3-byte slices at 1734, 1737, 1740, 1743 and
        /// 1746. Each is decoded and cached separately, so fetching one leaves the others null.
        /// </summary>
        public static string GetString98() {
            return StringCache[98] ?? LoadString(98, 1734, 3);
        }
        public static string GetString99() {
            return StringCache[99] ?? LoadString(99, 1737, 3);
        }
        public static string GetString100() {
            return StringCache[100] ?? LoadString(100, 1740, 3);
        }
        public static string GetString101() {
            return StringCache[101] ?? LoadString(101, 1743, 3);
        }
        public static string GetString102() {
            return StringCache[102] ?? LoadString(102, 1746, 3);
        }
        public static string GetString103() {
            return StringCache[103] ?? LoadString(103, 1749, 10);
        }
        public static string GetString104() {
            return StringCache[104] ?? LoadString(104, 1759, 22);
        }
        /// <summary>
        /// Reads 52 bytes from 1781 to 1832, and slot 106 follows at 1833.
        /// </summary>
        public static string GetString105() {
            return StringCache[105] ?? LoadString(105, 1781, 52);
        }
        public static string GetString106() {
            return StringCache[106] ?? LoadString(106, 1833, 8);
        }
        public static string GetString107() {
            return StringCache[107] ?? LoadString(107, 1841, 5);
        }
        public static string GetString108() {
            return StringCache[108] ?? LoadString(108, 1846, 9);
        }
        public static string GetString109() {
            return StringCache[109] ?? LoadString(109, 1855, 8);
        }
        public static string GetString110() {
            return StringCache[110] ?? LoadString(110, 1863, 20);
        }
        /// <summary>
        /// Reads 30 bytes, 1883 to 1912.
        /// </summary>
        public static string GetString111() {
            return StringCache[111] ?? LoadString(111, 1883, 30);
        }
        public static string GetString112() {
            return StringCache[112] ?? LoadString(112, 1913, 8);
        }
        public static string GetString113() {
            return StringCache[113] ?? LoadString(113, 1921, 9);
        }
        public static string GetString114() {
            return StringCache[114] ?? LoadString(114, 1930, 10);
        }
        public static string GetString115() {
            return StringCache[115] ?? LoadString(115, 1940, 20);
        }
        public static string GetString116() {
            return StringCache[116] ?? LoadString(116, 1960, 3);
        }
        public static string GetString117() {
            return StringCache[117] ?? LoadString(117, 1963, 6);
        }
        public static string GetString118() {
            return StringCache[118] ?? LoadString(118, 1969, 4);
        }
        public static string GetString119() {
            return StringCache[119] ?? LoadString(119, 1973, 4);
        }
        /// <summary>
        /// Reads 14 bytes from 1977, and slot 121 starts at 1991.
        /// </summary>
        public static string GetString120() {
            return StringCache[120] ?? LoadString(120, 1977, 14);
        }
        public static string GetString121() {
            return StringCache[121] ?? LoadString(121, 1991, 7);
        }
        public static string GetString122() {
            return StringCache[122] ?? LoadString(122, 1998, 4);
        }
        public static string GetString123() {
            return StringCache[123] ?? LoadString(123, 2002, 4);
        }
        public static string GetString124() {
            return StringCache[124] ?? LoadString(124, 2006, 8);
        }
        public static string GetString125() {
            return StringCache[125] ?? LoadString(125, 2014, 3);
        }
        public static string GetString126() {
            return StringCache[126] ?? LoadString(126, 2017, 3);
        }
        public static string GetString127() {
            return StringCache[127] ?? LoadString(127, 2020, 6);
        }
        public static string GetString128() {
            return StringCache[128] ?? LoadString(128, 2026, 6);
        }
        /// <summary>
        /// Reads another 1-byte slice, at 2032, and slot 130 starts at 2033.
        /// </summary>
        public static string GetString129() {
            return StringCache[129] ?? LoadString(129, 2032, 1);
        }
        public static string GetString130() {
            return StringCache[130] ?? LoadString(130, 2033, 13);
        }
        public static string GetString131() {
            return StringCache[131] ?? LoadString(131, 2046, 8);
        }
        public static string GetString132() {
            return StringCache[132] ?? LoadString(132, 2054, 14);
        }
        public static string GetString133() {
            return StringCache[133] ?? LoadString(133, 2068, 7);
        }
        public static string GetString134() {
            return StringCache[134] ?? LoadString(134, 2075, 10);
        }
        public static string GetString135() {
            return StringCache[135] ?? LoadString(135, 2085, 13);
        }
        public static string GetString136() {
            return StringCache[136] ?? LoadString(136, 2098, 12);
        }
        public static string GetString137() {
            return StringCache[137] ?? LoadString(137, 2110, 10);
        }
        public static string GetString138() {
            return StringCache[138] ?? LoadString(138, 2120, 11);
        }
        public static string GetString139() {
            return StringCache[139] ?? LoadString(139, 2131, 9);
        }
        /// <summary>
        /// This is the last slot: 20 bytes from 2140 to 2159, so together the slices cover
        /// positions 0 to 2159. The unmask step used a mask taken from each position's low byte:
        /// 2140 has low byte 92, giving 92 ^ 170 = 246.
        /// </summary>
        public static string GetString140() {
            return StringCache[140] ?? LoadString(140, 2140, 20);
        }
        /// <summary>
        /// Runs once, before the first access to any static member of this type, so every getter
        /// sees an allocated cache and unmasked bytes. The unmask loop finishes before the
        /// constructor returns, so getters never see partly unmasked data.
        /// </summary>
        static StringTable() {
            // There are 141 slots, matching GetString0 through GetString140. A new array starts
            // with every element null, so every slot begins undecoded.
            StringCache = new string[141];
            // These bytes are masked and become readable UTF-8 only after the loop below. Slot
            // offsets and lengths refer to positions in this array, so inserting or removing a
            // byte shifts every later slice.
            EncodedData = new byte[]{235, 239, 236, 237, 235, 249, 248, 229, 240, 230, 229, 229, 227, 241, 247, 245, 234, 233, 247, 255, 255, 242, 236, 252, 241, 248, 248, 254, 251, 242, 228, 231, 197, 202, 222, 204, 204, 192, 195, 198, 212, 211, 206, 212, 200, 203, 201, 193, 223, 205, 222, 202, 214, 205, 217, 217, 208, 193, 223, 220, 215, 217, 198, 193, 186, 187, 186, 160, 189, 186, 188, 172, 166, 161, 172, 174, 165, 183, 165, 182, 169, 173, 185, 176, 186, 175, 174, 178, 195, 133, 128, 159, 169, 155, 155, 150, 171, 191, 161, 166, 160, 188, 226, 167, 166, 162, 180, 162, 163, 181, 176, 182, 244, 177, 188, 184, 170, 150, 178, 174, 166, 178, 188, 189, 150, 167, 166, 186, 94, 78, 75, 93, 75, 75, 1, 94, 75, 68, 78, 84, 86, 9, 71, 74, 87, 93, 74, 92, 91, 75, 78, 84, 83, 95, 85, 71, 87, 91, 68, 71, 101, 125, 97, 122, 103, 96, 98, 108, 110, 35, 97, 98, 101, 98, 119, 118, 123, 120, 123, 118, 107, 113, 104, 51, 120, 119, 113, 101, 50, 81, 48, 125, 13, 13, 170, 202, 172, 204, 41, 63, 160, 192, 68, 68, 20, 33, 166, 198, 40, 95, 186, 218, 42, 63, 190, 222, 86, 86, 36, 55, 4, 0, 27, 19, 58, 33, 45, 9, 140, 236, 104, 31, 99, 129, 227, 5, 3, 16, 96, 23, 152, 248, 10, 124, 122, 26, 27, 15, 1, 60, 54, 37, 33, 54, 38, 48, 246, 248, 251, 249, 220, 192, 216, 200, 193, 215, 252, 242, 195, 196, 209, 215, 211, 207, 193, 234, 203, 214, 200, 216, 238, 251, 251, 244, 239, 232, 247, 224, 216, 217, 205, 199, 218, 208, 217, 222, 199, 209, 220, 197, 195, 211, 197, 204, 214, 200, 199, 213, 209, 222, 216, 220, 208, 223, 213, 177, 229, 242, 224, 181, 163, 143, 200, 157, 129, 207, 206, 207, 194, 144, 133, 149, 198, 169, 133, 136, 159, 219, 140, 150, 222, 221, 220, 142, 151, 135, 208, 180, 155, 150, 157, 153, 139, 175, 172, 187, 171, 188, 191, 237, 182, 172, 224, 227, 162, 162, 176, 164, 179, 183, 171, 247, 180, 187, 189, 169, 179, 163, 160, 189, 191, 180, 181, 161, 67, 68, 70, 6, 68, 92, 67, 67, 13, 69, 69, 68, 66, 8, 69, 85, 74, 122, 104, 112, 97, 124, 112, 116, 119, 125, 100, 17, 69, 82, 64, 21, 66, 106, 122, 109, 121, 110, 126, 104, 75, 103, 32, 117, 105, 39, 38, 42, 108, 42, 127, 124, 106, 107, 117, 115, 117, 51, 120, 112, 100, 115, 99, 116, 24, 14, 72, 0, 10, 8, 3, 25, 66, 11, 1, 19, 2, 16, 5, 23, 31, 91, 17, 29, 94, 22, 18, 93, 9, 67, 74, 63, 70, 10, 16, 16, 62, 42, 33, 37, 61, 111, 41, 32, 35, 42, 44, 97, 39, 35, 32, 55, 63, 40, 43, 121, 48, 42, 48, 49, 125, 54, 61, 33, 34, 46, 120, 117, 216, 206, 196, 198, 207, 203, 201, 201, 140, 131, 243, 213, 207, 203, 200, 133, 212, 206, 212, 213, 145, 218, 209, 205, 198, 202, 144, 208, 208, 195, 209, 199, 170, 249, 237, 229, 225, 238, 232, 176, 249, 179, 253, 229, 227, 243, 229, 236, 246, 232, 184, 252, 243, 254, 245, 241, 178, 242, 244, 245, 228, 242, 231, 230, 202, 152, 156, 128, 130, 131, 204, 131, 151, 143, 140, 206, 131, 138, 148, 145, 131, 215, 216, 140, 141, 150, 146, 154, 210, 145, 145, 146, 157, 130, 132, 219, 234, 152, 188, 160, 162, 163, 236, 163, 183, 175, 172, 238, 163, 170, 180, 177, 163, 251, 185, 191, 170, 186, 174, 253, 176, 178, 179, 186, 163, 167, 233, 174, 26, 86, 74, 72, 77, 68, 89, 93, 2, 70, 77, 64, 79, 75, 4, 68, 94, 95, 74, 92, 77, 76, 28, 83, 71, 95, 92, 30, 83, 90, 68, 65, 115, 39, 40, 123, 107, 99, 99, 108, 102, 102, 100, 33, 100, 102, 103, 110, 111, 107, 54, 57, 77, 107, 117, 113, 126, 51, 126, 100, 122, 123, 59, 112, 7, 27, 28, 16, 78, 14, 10, 25, 7, 17, 64, 19, 3, 11, 11, 4, 30, 18, 22, 30, 94, 29, 29, 30, 25, 6, 0, 76, 13, 71, 9, 14, 122, 54, 114, 102, 53, 126, 49, 98, 57, 113, 61, 123, 61, 116, 57, 127, 33, 111, 37, 47, 111, 49, 51, 51, 55, 39, 49, 51, 58, 50, 32, 56, 197, 201, 193, 197, 203, 203, 201, 222, 201, 215, 207, 209, 233, 236, 234, 240, 246, 247, 181, 179, 131, 130, 129, 128, 143, 142, 141, 140, 139, 138, 137, 136, 183, 182, 181, 180, 179, 178, 177, 176, 191, 190, 189, 188, 187, 186, 185, 184, 167, 166, 165, 164, 163, 162, 161, 160, 175, 174, 173, 172, 171, 170, 169, 168, 215, 214, 213, 212, 211, 210, 209, 208, 223, 222, 221, 220, 219, 218, 217, 216, 199, 198, 197, 196, 195, 194, 193, 192, 207, 206, 205, 204, 203, 202, 201, 200, 247, 246, 245, 244, 243, 242, 241, 240, 255, 254, 253, 252, 251, 250, 249, 248, 231, 230, 229, 228, 227, 226, 225, 208, 216, 132, 145, 131, 152, 158, 154, 146, 11, 11, 105, 93, 90, 74, 65, 93, 86, 70, 68, 1, 82, 72, 4, 64, 66, 94, 91, 76, 74, 90, 28, 92, 92, 19, 81, 68, 66, 95, 81, 91, 126, 98, 107, 104, 122, 106, 104, 45, 112, 102, 113, 116, 99, 116, 112, 96, 126, 59, 48, 48, 62, 104, 117, 105, 122, 124, 101, 101, 54, 99, 124, 112, 74, 5, 13, 10, 11, 28, 31, 12, 16, 26, 64, 2, 20, 2, 0, 0, 20, 15, 17, 24, 18, 12, 113, 119, 38, 60, 59, 52, 56, 77, 84, 120, 64, 14, 37, 40, 39, 35, 13, 41, 38, 49, 37, 50, 53, 125, 100, 72, 80, 19, 57, 43, 58, 40, 61, 47, 55, 26, 52, 107, 118, 90, 94, 22, 203, 199, 196, 204, 220, 143, 239, 197, 195, 202, 206, 155, 134, 170, 174, 241, 210, 201, 215, 206, 215, 209, 219, 157, 215, 203, 211, 212, 198, 195, 221, 218, 228, 171, 252, 230, 174, 238, 238, 226, 240, 247, 160, 245, 238, 238, 247, 165, 251, 239, 236, 252, 243, 239, 232, 179, 188, 158, 154, 172, 171, 170, 169, 168, 215, 214, 213, 212, 211, 210, 209, 208, 223, 222, 221, 220, 219, 218, 217, 216, 199, 198, 197, 196, 195, 194, 193, 192, 207, 206, 205, 204, 203, 202, 201, 200, 247, 246, 245, 244, 243, 242, 241, 240, 255, 254, 253, 252, 251, 250, 249, 248, 231, 230, 229, 228, 227, 226, 225, 224, 239, 238, 237, 236, 235, 234, 233, 232, 23, 22, 21, 20, 19, 18, 17, 16, 31, 30, 29, 28, 27, 26, 25, 24, 7, 6, 5, 4, 3, 2, 1, 0, 15, 14, 13, 12, 11, 10, 57, 63, 82, 38, 77, 100, 111, 102, 96, 85, 47, 87, 105, 108, 99, 95, 41, 85, 118, 122, 108, 127, 113, 109, 113, 69, 63, 80, 124, 120, 115, 121, 96, 92, 14, 51, 69, 61, 1, 4, 9, 3, 58, 78, 36, 4, 16, 14, 7, 0, 34, 86, 57, 9, 14, 41, 25, 15, 1, 26, 31, 31, 0, 12, 68, 8, 100, 48, 121, 52, 96, 52, 126, 48, 26, 110, 15, 18, 16, 34, 54, 54, 51, 52, 54, 23, 17, 17, 25, 28, 2, 26, 112, 1, 36, 50, 36, 52, 216, 194, 198, 206, 142, 253, 201, 220, 215, 198, 211, 213, 134, 220, 148, 216, 154, 129, 152, 226, 234, 208, 215, 216, 220, 137, 144, 202, 135, 202, 233, 157, 241, 187, 245, 160, 245, 190, 241, 200, 240, 241, 239, 243, 166, 230, 224, 225, 243, 245, 255, 185, 246, 250, 253, 249, 247, 225, 227, 177, 226, 248, 180, 231, 143, 154, 157, 140, 157, 155, 128, 132, 140, 150, 152, 140, 135, 132, 141, 138, 137, 154, 150, 157, 140, 144, 149, 153, 133, 154, 158, 149, 153, 128, 135, 180, 154, 130, 151, 138, 156, 138, 136, 136, 140, 151, 137, 128, 138, 148, 155, 137, 149, 154, 156, 152, 156, 147, 153, 166, 226, 174, 240, 162, 179, 163, 244, 134, 121, 100, 109, 81, 94, 70, 94, 84, 118, 74, 77, 68, 85, 83, 69, 72, 74, 27, 76, 86, 30, 29, 71, 12, 79, 17, 16, 66, 83, 67, 20, 101, 107, 120, 123, 126, 97, 125, 104, 94, 103, 96, 117, 115, 99, 39, 112, 106, 58, 57, 56, 106, 123, 107, 60, 88, 124, 112, 98, 104, 102, 99, 113, 113, 62, 4, 3, 12, 0, 79, 24, 2, 66, 65, 64, 18, 3, 19, 68, 32, 20, 24, 10, 0, 14, 11, 25, 25, 33, 32, 63, 37, 25, 28, 17, 27, 106, 63, 39, 105, 108, 60, 40, 40, 54, 109, 42, 37, 39, 51, 49, 54, 63, 41, 119, 58, 54, 62, 48, 49, 55, 61, 55, 52, 55, 34, 32, 61, 137, 136, 139, 138, 219, 223, 200, 204, 214, 202, 206, 198, 134, 198, 212, 204, 154, 218, 205, 205, 214, 159, 200, 210, 217, 214, 222, 139, 150, 246, 228, 252, 170, 163, 201, 252, 250, 231, 172, 223, 231, 242, 245, 228, 245, 243, 173, 196, 234, 242, 184, 235, 251, 235, 233, 239, 252, 246, 244, 177, 247, 183, 250, 224, 134, 135, 200, 134, 156, 207, 137, 128, 146, 151, 153, 193, 144, 134, 136, 144, 159, 219, 158, 150, 140, 223, 137, 142, 151, 129, 208, 148, 155, 150, 157, 153, 234, 170, 172, 173, 188, 170, 191, 190, 238, 227, 174, 174, 178, 231, 177, 181, 190, 186, 172, 176, 176, 184, 172, 188, 161, 160, 167, 190, 164, 179, 247, 246, 9, 8, 11, 92, 93, 74, 94, 108, 114, 106, 0, 9, 101, 85, 65, 68, 78, 94, 24, 120, 93, 92, 83, 72, 92, 71, 25, 85, 87, 67, 85, 70, 126, 100, 122, 108, 123, 124, 105, 127, 45, 111, 97, 114, 114, 42, 113, 117, 126, 122, 108, 124, 127, 123, 120, 114, 124, 60, 98, 116, 103, 98, 113, 102, 30, 10, 12, 13, 1, 1, 9, 24, 16, 4, 2, 17, 19, 20, 0, 4, 15, 31, 27, 24, 26, 30, 9, 9, 26, 92, 4, 30, 29, 18, 26, 52, 26, 2, 104, 97, 15, 58, 56, 37, 22, 44, 43, 36, 40, 21, 33, 52, 47, 62, 43, 45, 119, 30, 44, 52, 114, 33, 53, 37, 35, 37, 58, 48, 206, 139, 201, 137, 192, 218, 192, 193, 130, 204, 210, 129, 195, 202, 212, 209, 195, 155, 217, 201, 215, 159, 200, 210, 217, 214, 222, 157, 150, 217, 219, 193, 170, 254, 248, 237, 239, 251, 229, 227, 229, 194, 240, 232, 210, 232, 239, 224, 244, 254, 245, 248, 247, 243, 253, 235, 254, 250, 243, 244, 248, 228, 241, 240, 146, 155, 141, 155, 135, 142, 130, 131, 141, 151, 137, 135, 143, 132, 133, 145, 147, 148, 150, 214, 140, 154, 141, 136, 151, 128, 132, 159, 153, 131, 157, 147, 163, 168, 169, 189, 167, 160, 162, 226, 176, 166, 177, 180, 163, 180, 176, 250, 187, 171, 168, 141, 187, 172, 168, 224, 227, 165, 177, 163, 191, 182, 182, 185, 79, 8, 110, 111, 104, 109, 111, 108, 18, 16, 85, 82, 67, 85, 11, 81, 72, 82, 89, 85, 72, 79, 82, 92, 81, 80, 95, 68, 88, 67, 11, 83, 120, 110, 123, 97, 51, 116, 60, 112, 40, 41, 42, 101, 99, 113, 109, 102, 127, 107, 116, 120, 112, 111, 105, 110, 122, 102, 99, 116, 100, 40, 114, 103, 15, 24, 0, 84, 21, 95, 17, 27, 7, 17, 19, 8, 9, 9, 8, 12, 12, 30, 26, 28, 10, 30, 21, 19, 6, 22, 2, 31, 23, 27, 16, 16, 60, 59, 56, 32, 45, 32, 34, 43, 43, 36, 51, 36, 52, 49, 33, 55, 118, 45, 61, 43, 45, 54, 51, 51, 125, 49, 37, 56, 58, 51, 33, 38, 207, 217, 135, 218, 221, 192, 205, 201, 198, 204, 206, 142, 214, 210, 214, 198, 210, 218, 203, 220, 211, 222, 213, 209, 198, 220, 138, 196, 197, 210, 198, 154, 239, 230, 233, 224, 226, 250, 255, 236, 229, 230, 175, 236, 231, 235, 243, 228, 232, 254, 237, 234, 255, 248, 249, 178, 243, 240, 228, 248, 249, 249, 225, 230, 139, 140, 141, 198, 157, 140, 141, 131, 128, 138, 140, 141, 143, 137, 131, 202, 147, 148, 139, 140, 141, 154, 142, 210, 149, 154, 150, 133, 149, 152, 154, 147, 163, 172, 231, 164, 161, 173, 165, 161, 167, 129, 178, 174, 177, 180, 161, 183};
            // Makes a single in-place pass over every byte. Running it a second time would restore
            // the masked bytes, because XOR with the same mask undoes itself.
            for (int i = 0; i < EncodedData.Length; i++) {
                // The value i ^ 170 is computed as an int, and the cast keeps only its low 8 bits,
                // so the effective mask is (i mod 256) ^ 170 and repeats every 256 bytes. For i =
                // 0 the mask is 170, for i = 300 the low byte is 44 and 44 ^ 170 = 134, and for i
                // = 256 it is 170 again.
                EncodedData[i] = (byte)(EncodedData[i] ^ i ^ 170);
            }
        }
    }
}
