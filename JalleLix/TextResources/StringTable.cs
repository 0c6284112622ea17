/*
 * Decodes numbered text entries on demand from slices of one shared UTF-8 byte buffer, and keeps
 * each decoded string so later requests skip the decoding. Each numbered accessor owns a fixed
 * slot in the cache array and a fixed byte range in the data buffer. When its slot is non-null,
 * the accessor returns that string. Otherwise it calls Decode, which converts the range, stores
 * the result in the same slot and returns it. Both static arrays must be assigned before the first
 * accessor runs: the cache needs at least 375 slots, because the highest index used is 374, and
 * the buffer needs at least 7434 bytes, because the last range ends at 7419 + 15.
 */
namespace TextResources
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal partial class StringTable
    {
        /// <summary>
        /// Holds the packed UTF-8 bytes for every entry, addressed only by the offset and length
        /// pairs written into the accessors below. Nothing in the buffer marks where one entry
        /// stops, so a range means something only as the pair given in its accessor. While this is
        /// null and a slot is still empty, the decode call throws ArgumentNullException. Replacing
        /// the buffer after some slots are filled does not refresh those slots, because they are
        /// served from the cache without reading the bytes again.
        /// </summary>
        internal static byte[] data;
        /// <summary>
        /// Has one slot per accessor, indexed by the number in the accessor's name, with null
        /// meaning not yet decoded. Every accessor reads its slot before any decoding, so a null
        /// array throws NullReferenceException on the first call. An array shorter than 375 throws
        /// IndexOutOfRangeException for the higher accessors. A non-null string already in a slot
        /// is returned as is, so it takes precedence over the bytes, whether Decode put it there or
        /// it was assigned from outside.
        /// </summary>
        internal static string[] cache;

        /// <summary>
        /// Converts the byte range from offset up to offset + length of data into a string and
        /// stores it in cache[index]. The index is not checked against the range: an accessor that
        /// passed another accessor's number would fill that slot instead, and both accessors would
        /// then return the same text. GetString throws ArgumentOutOfRangeException when offset or
        /// length is negative or their sum runs past the buffer. The slot then stays null, so the
        /// next call tries again instead of caching the failure. Malformed byte sequences do not
        /// throw with Encoding.UTF8; they decode to U+FFFD replacement characters.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            // The string is stored before it is returned, so the first caller and every later
            // caller going through the cache get the same string object. Two threads can both find
            // the slot null and both decode. Each stores its own string and the last write
            // remains; the contents are equal as long as data was not changed in between. Length
            // counts bytes, not characters, so a 3-byte range may become one character or three.
            var value = System.Text.Encoding.UTF8.GetString(data, offset, length); cache[index] = value; return value;
        }
        /// <summary>
        /// Entry 0 opens the packed buffer at byte 0 and takes 9 bytes, so the next entry begins at
        /// 9. Many later starts follow the same pattern of previous offset plus previous length, as
        /// the traces below show.
        /// </summary>
        public static string String0()
        {
            // The ?? operator reads the slot once. On a hit it returns without touching data, so
            // the buffer is read only on a miss.
            return cache[0] ?? Decode(0, 0, 9);
        }

        /// <summary>
        /// The slot number and the byte range are constants written into each accessor. Changing
        /// one entry's length therefore moves no other entry, because the following offsets are
        /// separate literals that would have to be edited by hand.
        /// </summary>
        public static string String1()
        {
            // Starts at 9 = 0 + 9 and spans 40 bytes, ending at byte 48, so String2 begins at 49.
            return cache[1] ?? Decode(1, 9, 40);
        }

        public static string String2()
        {
            // Two bytes at 49 and 50, which UTF-8 can decode as one two-byte character or as two
            // single-byte characters. String3 follows at 51.
            return cache[2] ?? Decode(2, 49, 2);
        }

        public static string String3()
        {
            // With length 0, GetString returns an empty string without reading any byte, though
            // offset 51 must still be no greater than the buffer length. The empty result is not
            // null, so it is cached and the ?? short-circuits on later calls.
            return cache[3] ?? Decode(3, 51, 0);
        }

        public static string String4()
        {
            // Starts at 51 because the range before it is empty (51 + 0 = 51). Its 9 bytes move
            // the next start to 60.
            return cache[4] ?? Decode(4, 51, 9);
        }

        public static string String5()
        {
            // First of five 3-byte ranges, at 60, 63, 66, 69 and 72. The run ends at 75, where
            // String10 begins.
            return cache[5] ?? Decode(5, 60, 3);
        }

        public static string String6()
        {
            return cache[6] ?? Decode(6, 63, 3);
        }

        public static string String7()
        {
            return cache[7] ?? Decode(7, 66, 3);
        }

        public static string String8()
        {
            return cache[8] ?? Decode(8, 69, 3);
        }

        public static string String9()
        {
            return cache[9] ?? Decode(9, 72, 3);
        }

        public static string String10()
        {
            // 75 + 32 = 107, which is the start String11 uses.
            return cache[10] ?? Decode(10, 75, 32);
        }

        public static string String11()
        {
            return cache[11] ?? Decode(11, 107, 10);
        }

        public static string String12()
        {
            return cache[12] ?? Decode(12, 117, 6);
        }

        public static string String13()
        {
            // 123 + 27 = 150, matching String14's offset.
            return cache[13] ?? Decode(13, 123, 27);
        }

        public static string String14()
        {
            return cache[14] ?? Decode(14, 150, 10);
        }

        public static string String15()
        {
            // Six bytes from 160 end at 165, so String16 starts at 166.
            return cache[15] ?? Decode(15, 160, 6);
        }

        public static string String16()
        {
            return cache[16] ?? Decode(16, 166, 28);
        }

        public static string String17()
        {
            return cache[17] ?? Decode(17, 194, 11);
        }

        public static string String18()
        {
            return cache[18] ?? Decode(18, 205, 7);
        }

        public static string String19()
        {
            // 212 + 13 = 225, the start of String20.
            return cache[19] ?? Decode(19, 212, 13);
        }

        public static string String20()
        {
            return cache[20] ?? Decode(20, 225, 27);
        }

        public static string String21()
        {
            return cache[21] ?? Decode(21, 252, 9);
        }

        public static string String22()
        {
            return cache[22] ?? Decode(22, 261, 11);
        }

        public static string String23()
        {
            // A single byte at 272 always yields exactly one character: either the ASCII character
            // it encodes or one replacement character for a lone non-ASCII byte. The next range
            // starts at 273.
            return cache[23] ?? Decode(23, 272, 1);
        }

        public static string String24()
        {
            return cache[24] ?? Decode(24, 273, 6);
        }

        public static string String25()
        {
            return cache[25] ?? Decode(25, 279, 9);
        }

        public static string String26()
        {
            // 288 + 33 = 321, where String27 starts.
            return cache[26] ?? Decode(26, 288, 33);
        }

        public static string String27()
        {
            return cache[27] ?? Decode(27, 321, 14);
        }

        public static string String28()
        {
            // The 54 bytes from 335 end at 388, and String29 starts at 389 with the same length.
            // Equal lengths only mean both slices are 54 bytes, not that they hold the same text.
            return cache[28] ?? Decode(28, 335, 54);
        }

        public static string String29()
        {
            return cache[29] ?? Decode(29, 389, 54);
        }

        public static string String30()
        {
            return cache[30] ?? Decode(30, 443, 28);
        }

        public static string String31()
        {
            return cache[31] ?? Decode(31, 471, 23);
        }

        public static string String32()
        {
            // 494 + 47 = 541, the offset of String33.
            return cache[32] ?? Decode(32, 494, 47);
        }

        public static string String33()
        {
            return cache[33] ?? Decode(33, 541, 19);
        }

        public static string String34()
        {
            return cache[34] ?? Decode(34, 560, 3);
        }

        public static string String35()
        {
            return cache[35] ?? Decode(35, 563, 10);
        }

        public static string String36()
        {
            return cache[36] ?? Decode(36, 573, 28);
        }

        public static string String37()
        {
            return cache[37] ?? Decode(37, 601, 30);
        }

        public static string String38()
        {
            return cache[38] ?? Decode(38, 631, 12);
        }

        public static string String39()
        {
            return cache[39] ?? Decode(39, 643, 20);
        }

        public static string String40()
        {
            return cache[40] ?? Decode(40, 663, 30);
        }

        public static string String41()
        {
            // 693 + 34 = 727, where String42 begins.
            return cache[41] ?? Decode(41, 693, 34);
        }

        public static string String42()
        {
            return cache[42] ?? Decode(42, 727, 11);
        }

        public static string String43()
        {
            return cache[43] ?? Decode(43, 738, 27);
        }

        public static string String44()
        {
            return cache[44] ?? Decode(44, 765, 4);
        }

        public static string String45()
        {
            return cache[45] ?? Decode(45, 769, 5);
        }

        public static string String46()
        {
            return cache[46] ?? Decode(46, 774, 5);
        }

        public static string String47()
        {
            return cache[47] ?? Decode(47, 779, 2);
        }

        public static string String48()
        {
            return cache[48] ?? Decode(48, 781, 5);
        }

        public static string String49()
        {
            return cache[49] ?? Decode(49, 786, 4);
        }

        public static string String50()
        {
            // Four bytes at 790 to 793, so String51 starts at 794.
            return cache[50] ?? Decode(50, 790, 4);
        }

        public static string String51()
        {
            return cache[51] ?? Decode(51, 794, 15);
        }

        public static string String52()
        {
            return cache[52] ?? Decode(52, 809, 25);
        }

        public static string String53()
        {
            return cache[53] ?? Decode(53, 834, 34);
        }

        public static string String54()
        {
            return cache[54] ?? Decode(54, 868, 28);
        }

        public static string String55()
        {
            return cache[55] ?? Decode(55, 896, 37);
        }

        public static string String56()
        {
            // 933 + 18 = 951, String57's offset.
            return cache[56] ?? Decode(56, 933, 18);
        }

        public static string String57()
        {
            return cache[57] ?? Decode(57, 951, 27);
        }

        public static string String58()
        {
            return cache[58] ?? Decode(58, 978, 17);
        }

        public static string String59()
        {
            return cache[59] ?? Decode(59, 995, 26);
        }

        public static string String60()
        {
            return cache[60] ?? Decode(60, 1021, 32);
        }

        public static string String61()
        {
            return cache[61] ?? Decode(61, 1053, 41);
        }

        public static string String62()
        {
            // The 85 bytes from 1094 reach byte 1178, so String63 starts at 1179.
            return cache[62] ?? Decode(62, 1094, 85);
        }

        public static string String63()
        {
            // A 120-byte slice from 1179. Since 1179 + 120 = 1299, three 1-byte entries follow at
            // 1299, 1300 and 1301.
            return cache[63] ?? Decode(63, 1179, 120);
        }

        public static string String64()
        {
            // Cached like the longer entries even though the slice is one byte, so repeated calls
            // return the same string object instead of decoding again.
            return cache[64] ?? Decode(64, 1299, 1);
        }

        public static string String65()
        {
            return cache[65] ?? Decode(65, 1300, 1);
        }

        public static string String66()
        {
            return cache[66] ?? Decode(66, 1301, 1);
        }

        public static string String67()
        {
            // 1302 = 1301 + 1, just past the three single-byte entries.
            return cache[67] ?? Decode(67, 1302, 40);
        }

        public static string String68()
        {
            return cache[68] ?? Decode(68, 1342, 45);
        }

        public static string String69()
        {
            // 1387 + 40 = 1427, the start of String70.
            return cache[69] ?? Decode(69, 1387, 40);
        }

        public static string String70()
        {
            return cache[70] ?? Decode(70, 1427, 71);
        }

        public static string String71()
        {
            return cache[71] ?? Decode(71, 1498, 48);
        }

        public static string String72()
        {
            return cache[72] ?? Decode(72, 1546, 45);
        }

        public static string String73()
        {
            return cache[73] ?? Decode(73, 1591, 44);
        }

        public static string String74()
        {
            return cache[74] ?? Decode(74, 1635, 75);
        }

        public static string String75()
        {
            // 1710 + 52 = 1762, where String76 begins.
            return cache[75] ?? Decode(75, 1710, 52);
        }

        public static string String76()
        {
            return cache[76] ?? Decode(76, 1762, 49);
        }

        public static string String77()
        {
            return cache[77] ?? Decode(77, 1811, 16);
        }

        public static string String78()
        {
            return cache[78] ?? Decode(78, 1827, 55);
        }

        public static string String79()
        {
            return cache[79] ?? Decode(79, 1882, 19);
        }

        public static string String80()
        {
            // Six bytes from 1901, so String81 starts at 1907.
            return cache[80] ?? Decode(80, 1901, 6);
        }

        public static string String81()
        {
            return cache[81] ?? Decode(81, 1907, 29);
        }

        public static string String82()
        {
            // The 143 bytes from 1936 end at 2078, so String83 starts at 2079. A larger slice
            // costs more only on the first call, because the cached string is reused afterwards.
            return cache[82] ?? Decode(82, 1936, 143);
        }

        public static string String83()
        {
            return cache[83] ?? Decode(83, 2079, 24);
        }

        public static string String84()
        {
            return cache[84] ?? Decode(84, 2103, 23);
        }

        public static string String85()
        {
            return cache[85] ?? Decode(85, 2126, 8);
        }

        public static string String86()
        {
            return cache[86] ?? Decode(86, 2134, 44);
        }

        public static string String87()
        {
            // One byte at 2178, so String88 starts at 2179.
            return cache[87] ?? Decode(87, 2178, 1);
        }

        public static string String88()
        {
            return cache[88] ?? Decode(88, 2179, 12);
        }

        public static string String89()
        {
            return cache[89] ?? Decode(89, 2191, 6);
        }

        public static string String90()
        {
            return cache[90] ?? Decode(90, 2197, 16);
        }

        public static string String91()
        {
            // Three bytes at 2213 to 2215, so String92 starts at 2216.
            return cache[91] ?? Decode(91, 2213, 3);
        }

        public static string String92()
        {
            return cache[92] ?? Decode(92, 2216, 32);
        }

        public static string String93()
        {
            return cache[93] ?? Decode(93, 2248, 11);
        }

        public static string String94()
        {
            return cache[94] ?? Decode(94, 2259, 33);
        }

        public static string String95()
        {
            return cache[95] ?? Decode(95, 2292, 14);
        }

        public static string String96()
        {
            return cache[96] ?? Decode(96, 2306, 27);
        }

        public static string String97()
        {
            // 2333 + 34 = 2367, String98's offset.
            return cache[97] ?? Decode(97, 2333, 34);
        }

        public static string String98()
        {
            return cache[98] ?? Decode(98, 2367, 6);
        }

        public static string String99()
        {
            return cache[99] ?? Decode(99, 2373, 23);
        }

        public static string String100()
        {
            return cache[100] ?? Decode(100, 2396, 12);
        }

        public static string String101()
        {
            return cache[101] ?? Decode(101, 2408, 19);
        }

        public static string String102()
        {
            // 2427 + 41 = 2468, the start of String103.
            return cache[102] ?? Decode(102, 2427, 41);
        }

        public static string String103()
        {
            return cache[103] ?? Decode(103, 2468, 8);
        }

        public static string String104()
        {
            return cache[104] ?? Decode(104, 2476, 6);
        }

        public static string String105()
        {
            return cache[105] ?? Decode(105, 2482, 17);
        }

        public static string String106()
        {
            return cache[106] ?? Decode(106, 2499, 31);
        }

        public static string String107()
        {
            return cache[107] ?? Decode(107, 2530, 10);
        }

        public static string String108()
        {
            return cache[108] ?? Decode(108, 2540, 27);
        }

        public static string String109()
        {
            // One byte at 2567, followed by String110 at 2568.
            return cache[109] ?? Decode(109, 2567, 1);
        }

        public static string String110()
        {
            return cache[110] ?? Decode(110, 2568, 20);
        }

        public static string String111()
        {
            return cache[111] ?? Decode(111, 2588, 20);
        }

        public static string String112()
        {
            return cache[112] ?? Decode(112, 2608, 22);
        }

        public static string String113()
        {
            return cache[113] ?? Decode(113, 2630, 27);
        }

        public static string String114()
        {
            return cache[114] ?? Decode(114, 2657, 27);
        }

        public static string String115()
        {
            return cache[115] ?? Decode(115, 2684, 18);
        }

        public static string String116()
        {
            // 2702 + 70 = 2772, where String117 begins.
            return cache[116] ?? Decode(116, 2702, 70);
        }

        public static string String117()
        {
            // 2772 + 77 = 2849, where the single byte of String118 sits.
            return cache[117] ?? Decode(117, 2772, 77);
        }

        public static string String118()
        {
            return cache[118] ?? Decode(118, 2849, 1);
        }

        public static string String119()
        {
            return cache[119] ?? Decode(119, 2850, 35);
        }

        public static string String120()
        {
            return cache[120] ?? Decode(120, 2885, 3);
        }

        public static string String121()
        {
            return cache[121] ?? Decode(121, 2888, 35);
        }

        public static string String122()
        {
            return cache[122] ?? Decode(122, 2923, 31);
        }

        public static string String123()
        {
            return cache[123] ?? Decode(123, 2954, 18);
        }

        public static string String124()
        {
            // 2972 + 61 = 3033, String125's start.
            return cache[124] ?? Decode(124, 2972, 61);
        }

        public static string String125()
        {
            return cache[125] ?? Decode(125, 3033, 23);
        }

        public static string String126()
        {
            return cache[126] ?? Decode(126, 3056, 34);
        }

        public static string String127()
        {
            return cache[127] ?? Decode(127, 3090, 17);
        }

        public static string String128()
        {
            return cache[128] ?? Decode(128, 3107, 35);
        }

        public static string String129()
        {
            // 3142 + 71 = 3213, the offset of String130.
            return cache[129] ?? Decode(129, 3142, 71);
        }

        public static string String130()
        {
            return cache[130] ?? Decode(130, 3213, 53);
        }

        public static string String131()
        {
            return cache[131] ?? Decode(131, 3266, 26);
        }

        public static string String132()
        {
            return cache[132] ?? Decode(132, 3292, 3);
        }

        public static string String133()
        {
            return cache[133] ?? Decode(133, 3295, 32);
        }

        public static string String134()
        {
            return cache[134] ?? Decode(134, 3327, 29);
        }

        public static string String135()
        {
            return cache[135] ?? Decode(135, 3356, 14);
        }

        public static string String136()
        {
            return cache[136] ?? Decode(136, 3370, 14);
        }

        public static string String137()
        {
            // 3384 + 41 = 3425, where String138 starts.
            return cache[137] ?? Decode(137, 3384, 41);
        }

        public static string String138()
        {
            return cache[138] ?? Decode(138, 3425, 40);
        }

        public static string String139()
        {
            return cache[139] ?? Decode(139, 3465, 41);
        }

        public static string String140()
        {
            return cache[140] ?? Decode(140, 3506, 48);
        }

        public static string String141()
        {
            return cache[141] ?? Decode(141, 3554, 20);
        }

        public static string String142()
        {
            return cache[142] ?? Decode(142, 3574, 47);
        }

        public static string String143()
        {
            return cache[143] ?? Decode(143, 3621, 21);
        }

        public static string String144()
        {
            return cache[144] ?? Decode(144, 3642, 18);
        }

        public static string String145()
        {
            // Begins a stretch of 3- and 4-byte ranges at 3660. Five 3-byte entries (3660, 3663,
            // 3666, 3669, 3672) put String150 at 3675, which is the first 4-byte entry of the
            // stretch.
            return cache[145] ?? Decode(145, 3660, 3);
        }

        public static string String146()
        {
            return cache[146] ?? Decode(146, 3663, 3);
        }

        public static string String147()
        {
            return cache[147] ?? Decode(147, 3666, 3);
        }

        public static string String148()
        {
            return cache[148] ?? Decode(148, 3669, 3);
        }

        public static string String149()
        {
            return cache[149] ?? Decode(149, 3672, 3);
        }

        public static string String150()
        {
            return cache[150] ?? Decode(150, 3675, 4);
        }

        public static string String151()
        {
            return cache[151] ?? Decode(151, 3679, 4);
        }

        public static string String152()
        {
            return cache[152] ?? Decode(152, 3683, 3);
        }

        public static string String153()
        {
            return cache[153] ?? Decode(153, 3686, 4);
        }

        public static string String154()
        {
            return cache[154] ?? Decode(154, 3690, 3);
        }

        public static string String155()
        {
            return cache[155] ?? Decode(155, 3693, 4);
        }

        public static string String156()
        {
            // Four bytes from 3697, so String157 starts at 3701.
            return cache[156] ?? Decode(156, 3697, 4);
        }

        public static string String157()
        {
            return cache[157] ?? Decode(157, 3701, 3);
        }

        public static string String158()
        {
            return cache[158] ?? Decode(158, 3704, 4);
        }

        public static string String159()
        {
            return cache[159] ?? Decode(159, 3708, 4);
        }

        public static string String160()
        {
            return cache[160] ?? Decode(160, 3712, 4);
        }

        public static string String161()
        {
            // 3712 + 4 = 3716 for this entry. Its 5 bytes end at 3720, and String162 starts at
            // 3721.
            return cache[161] ?? Decode(161, 3716, 5);
        }

        public static string String162()
        {
            return cache[162] ?? Decode(162, 3721, 3);
        }

        public static string String163()
        {
            return cache[163] ?? Decode(163, 3724, 3);
        }

        public static string String164()
        {
            return cache[164] ?? Decode(164, 3727, 3);
        }

        public static string String165()
        {
            return cache[165] ?? Decode(165, 3730, 3);
        }

        public static string String166()
        {
            return cache[166] ?? Decode(166, 3733, 3);
        }

        public static string String167()
        {
            return cache[167] ?? Decode(167, 3736, 3);
        }

        public static string String168()
        {
            return cache[168] ?? Decode(168, 3739, 3);
        }

        public static string String169()
        {
            // 3742 + 8 = 3750, String170's start.
            return cache[169] ?? Decode(169, 3742, 8);
        }

        public static string String170()
        {
            return cache[170] ?? Decode(170, 3750, 2);
        }

        public static string String171()
        {
            return cache[171] ?? Decode(171, 3752, 9);
        }

        public static string String172()
        {
            return cache[172] ?? Decode(172, 3761, 12);
        }

        public static string String173()
        {
            return cache[173] ?? Decode(173, 3773, 26);
        }

        public static string String174()
        {
            // 3799 + 25 = 3824, where String175 begins.
            return cache[174] ?? Decode(174, 3799, 25);
        }

        public static string String175()
        {
            return cache[175] ?? Decode(175, 3824, 37);
        }

        public static string String176()
        {
            return cache[176] ?? Decode(176, 3861, 42);
        }

        public static string String177()
        {
            return cache[177] ?? Decode(177, 3903, 45);
        }

        public static string String178()
        {
            return cache[178] ?? Decode(178, 3948, 24);
        }

        public static string String179()
        {
            // The 69 bytes from 3972 end at 4040, so String180 starts at 4041.
            return cache[179] ?? Decode(179, 3972, 69);
        }

        public static string String180()
        {
            return cache[180] ?? Decode(180, 4041, 2);
        }

        public static string String181()
        {
            return cache[181] ?? Decode(181, 4043, 6);
        }

        public static string String182()
        {
            // Two bytes at 4049 and 4050, so String183 starts at 4051.
            return cache[182] ?? Decode(182, 4049, 2);
        }

        public static string String183()
        {
            return cache[183] ?? Decode(183, 4051, 4);
        }

        public static string String184()
        {
            // First of three 1-byte ranges, at 4055, 4056 and 4057. String187 picks up at 4058.
            return cache[184] ?? Decode(184, 4055, 1);
        }

        public static string String185()
        {
            return cache[185] ?? Decode(185, 4056, 1);
        }

        public static string String186()
        {
            return cache[186] ?? Decode(186, 4057, 1);
        }

        public static string String187()
        {
            return cache[187] ?? Decode(187, 4058, 3);
        }

        public static string String188()
        {
            return cache[188] ?? Decode(188, 4061, 3);
        }

        public static string String189()
        {
            return cache[189] ?? Decode(189, 4064, 3);
        }

        public static string String190()
        {
            return cache[190] ?? Decode(190, 4067, 3);
        }

        public static string String191()
        {
            // Six bytes from 4070 break the 3-byte run, so String192 starts at 4076.
            return cache[191] ?? Decode(191, 4070, 6);
        }

        public static string String192()
        {
            return cache[192] ?? Decode(192, 4076, 3);
        }

        public static string String193()
        {
            return cache[193] ?? Decode(193, 4079, 3);
        }

        public static string String194()
        {
            return cache[194] ?? Decode(194, 4082, 3);
        }

        public static string String195()
        {
            return cache[195] ?? Decode(195, 4085, 3);
        }

        public static string String196()
        {
            return cache[196] ?? Decode(196, 4088, 3);
        }

        public static string String197()
        {
            return cache[197] ?? Decode(197, 4091, 3);
        }

        public static string String198()
        {
            return cache[198] ?? Decode(198, 4094, 3);
        }

        public static string String199()
        {
            // Two bytes at 4097 interrupt the run of 3-byte entries, so String200 starts at 4099
            // rather than 4100.
            return cache[199] ?? Decode(199, 4097, 2);
        }

        public static string String200()
        {
            return cache[200] ?? Decode(200, 4099, 3);
        }

        public static string String201()
        {
            return cache[201] ?? Decode(201, 4102, 3);
        }

        public static string String202()
        {
            return cache[202] ?? Decode(202, 4105, 3);
        }

        public static string String203()
        {
            return cache[203] ?? Decode(203, 4108, 3);
        }

        public static string String204()
        {
            return cache[204] ?? Decode(204, 4111, 3);
        }

        public static string String205()
        {
            return cache[205] ?? Decode(205, 4114, 3);
        }

        public static string String206()
        {
            return cache[206] ?? Decode(206, 4117, 3);
        }

        public static string String207()
        {
            return cache[207] ?? Decode(207, 4120, 3);
        }

        public static string String208()
        {
            // Another 2-byte range, at 4123, so String209 begins at 4125.
            return cache[208] ?? Decode(208, 4123, 2);
        }

        public static string String209()
        {
            return cache[209] ?? Decode(209, 4125, 3);
        }

        public static string String210()
        {
            return cache[210] ?? Decode(210, 4128, 3);
        }

        public static string String211()
        {
            // Four bytes from 4131, so String212 starts at 4135.
            return cache[211] ?? Decode(211, 4131, 4);
        }

        public static string String212()
        {
            return cache[212] ?? Decode(212, 4135, 14);
        }

        public static string String213()
        {
            return cache[213] ?? Decode(213, 4149, 13);
        }

        public static string String214()
        {
            // 4162 + 51 = 4213, the offset of String215.
            return cache[214] ?? Decode(214, 4162, 51);
        }

        public static string String215()
        {
            return cache[215] ?? Decode(215, 4213, 11);
        }

        public static string String216()
        {
            // 4224 + 14 = 4238, where String217 starts.
            return cache[216] ?? Decode(216, 4224, 14);
        }

        public static string String217()
        {
            return cache[217] ?? Decode(217, 4238, 25);
        }

        public static string String218()
        {
            return cache[218] ?? Decode(218, 4263, 27);
        }

        public static string String219()
        {
            return cache[219] ?? Decode(219, 4290, 3);
        }

        public static string String220()
        {
            return cache[220] ?? Decode(220, 4293, 13);
        }

        public static string String221()
        {
            return cache[221] ?? Decode(221, 4306, 14);
        }

        public static string String222()
        {
            return cache[222] ?? Decode(222, 4320, 15);
        }

        public static string String223()
        {
            return cache[223] ?? Decode(223, 4335, 5);
        }

        public static string String224()
        {
            // 4340 + 15 = 4355, String225's start.
            return cache[224] ?? Decode(224, 4340, 15);
        }

        public static string String225()
        {
            return cache[225] ?? Decode(225, 4355, 5);
        }

        public static string String226()
        {
            return cache[226] ?? Decode(226, 4360, 13);
        }

        public static string String227()
        {
            return cache[227] ?? Decode(227, 4373, 3);
        }

        public static string String228()
        {
            // 38 bytes at 4376. The same length appears again in String232, String234, String244,
            // String252, String256, String258 and String262, but each of them reads its own range.
            return cache[228] ?? Decode(228, 4376, 38);
        }

        public static string String229()
        {
            return cache[229] ?? Decode(229, 4414, 8);
        }

        public static string String230()
        {
            return cache[230] ?? Decode(230, 4422, 9);
        }

        public static string String231()
        {
            return cache[231] ?? Decode(231, 4431, 9);
        }

        public static string String232()
        {
            return cache[232] ?? Decode(232, 4440, 38);
        }

        public static string String233()
        {
            return cache[233] ?? Decode(233, 4478, 4);
        }

        public static string String234()
        {
            return cache[234] ?? Decode(234, 4482, 38);
        }

        public static string String235()
        {
            return cache[235] ?? Decode(235, 4520, 8);
        }

        public static string String236()
        {
            // 4528 + 16 = 4544, where String237 begins.
            return cache[236] ?? Decode(236, 4528, 16);
        }

        public static string String237()
        {
            return cache[237] ?? Decode(237, 4544, 4);
        }

        public static string String238()
        {
            return cache[238] ?? Decode(238, 4548, 24);
        }

        public static string String239()
        {
            return cache[239] ?? Decode(239, 4572, 21);
        }

        public static string String240()
        {
            return cache[240] ?? Decode(240, 4593, 18);
        }

        public static string String241()
        {
            // Two bytes at 4611, so String242 starts at 4613.
            return cache[241] ?? Decode(241, 4611, 2);
        }

        public static string String242()
        {
            return cache[242] ?? Decode(242, 4613, 15);
        }

        public static string String243()
        {
            return cache[243] ?? Decode(243, 4628, 18);
        }

        public static string String244()
        {
            return cache[244] ?? Decode(244, 4646, 38);
        }

        public static string String245()
        {
            return cache[245] ?? Decode(245, 4684, 9);
        }

        public static string String246()
        {
            return cache[246] ?? Decode(246, 4693, 3);
        }

        public static string String247()
        {
            return cache[247] ?? Decode(247, 4696, 6);
        }

        public static string String248()
        {
            // 4702 + 42 = 4744, String249's offset.
            return cache[248] ?? Decode(248, 4702, 42);
        }

        public static string String249()
        {
            return cache[249] ?? Decode(249, 4744, 7);
        }

        public static string String250()
        {
            // Two bytes at 4751, so String251 starts at 4753.
            return cache[250] ?? Decode(250, 4751, 2);
        }

        public static string String251()
        {
            return cache[251] ?? Decode(251, 4753, 6);
        }

        public static string String252()
        {
            return cache[252] ?? Decode(252, 4759, 38);
        }

        public static string String253()
        {
            return cache[253] ?? Decode(253, 4797, 5);
        }

        public static string String254()
        {
            return cache[254] ?? Decode(254, 4802, 24);
        }

        public static string String255()
        {
            return cache[255] ?? Decode(255, 4826, 6);
        }

        public static string String256()
        {
            // 4832 + 38 = 4870, the start of String257.
            return cache[256] ?? Decode(256, 4832, 38);
        }

        public static string String257()
        {
            return cache[257] ?? Decode(257, 4870, 5);
        }

        public static string String258()
        {
            return cache[258] ?? Decode(258, 4875, 38);
        }

        public static string String259()
        {
            return cache[259] ?? Decode(259, 4913, 5);
        }

        public static string String260()
        {
            return cache[260] ?? Decode(260, 4918, 23);
        }

        public static string String261()
        {
            return cache[261] ?? Decode(261, 4941, 5);
        }

        public static string String262()
        {
            return cache[262] ?? Decode(262, 4946, 38);
        }

        public static string String263()
        {
            return cache[263] ?? Decode(263, 4984, 7);
        }

        public static string String264()
        {
            // 4991 + 12 = 5003, where String265 begins.
            return cache[264] ?? Decode(264, 4991, 12);
        }

        public static string String265()
        {
            return cache[265] ?? Decode(265, 5003, 25);
        }

        public static string String266()
        {
            return cache[266] ?? Decode(266, 5028, 31);
        }

        public static string String267()
        {
            // 5059 + 48 = 5107, String268's offset.
            return cache[267] ?? Decode(267, 5059, 48);
        }

        public static string String268()
        {
            return cache[268] ?? Decode(268, 5107, 39);
        }

        public static string String269()
        {
            return cache[269] ?? Decode(269, 5146, 15);
        }

        public static string String270()
        {
            return cache[270] ?? Decode(270, 5161, 16);
        }

        public static string String271()
        {
            return cache[271] ?? Decode(271, 5177, 48);
        }

        public static string String272()
        {
            return cache[272] ?? Decode(272, 5225, 53);
        }

        public static string String273()
        {
            // One byte at 5278, so String274 starts at 5279.
            return cache[273] ?? Decode(273, 5278, 1);
        }

        public static string String274()
        {
            return cache[274] ?? Decode(274, 5279, 18);
        }

        public static string String275()
        {
            return cache[275] ?? Decode(275, 5297, 25);
        }

        public static string String276()
        {
            return cache[276] ?? Decode(276, 5322, 17);
        }

        public static string String277()
        {
            return cache[277] ?? Decode(277, 5339, 20);
        }

        public static string String278()
        {
            return cache[278] ?? Decode(278, 5359, 16);
        }

        public static string String279()
        {
            // One byte at 5375, so String280 starts at 5376.
            return cache[279] ?? Decode(279, 5375, 1);
        }

        public static string String280()
        {
            // 5376 + 45 = 5421, where String281 starts.
            return cache[280] ?? Decode(280, 5376, 45);
        }

        public static string String281()
        {
            return cache[281] ?? Decode(281, 5421, 12);
        }

        public static string String282()
        {
            return cache[282] ?? Decode(282, 5433, 12);
        }

        public static string String283()
        {
            return cache[283] ?? Decode(283, 5445, 42);
        }

        public static string String284()
        {
            return cache[284] ?? Decode(284, 5487, 15);
        }

        public static string String285()
        {
            // 5502 + 37 = 5539, the offset of String286.
            return cache[285] ?? Decode(285, 5502, 37);
        }

        public static string String286()
        {
            return cache[286] ?? Decode(286, 5539, 5);
        }

        public static string String287()
        {
            return cache[287] ?? Decode(287, 5544, 9);
        }

        public static string String288()
        {
            // 5553 + 73 = 5626, where String289 begins.
            return cache[288] ?? Decode(288, 5553, 73);
        }

        public static string String289()
        {
            return cache[289] ?? Decode(289, 5626, 40);
        }

        public static string String290()
        {
            // The 85 bytes from 5666 end at 5750, so the single byte of String291 is at 5751.
            return cache[290] ?? Decode(290, 5666, 85);
        }

        public static string String291()
        {
            return cache[291] ?? Decode(291, 5751, 1);
        }

        public static string String292()
        {
            return cache[292] ?? Decode(292, 5752, 19);
        }

        public static string String293()
        {
            return cache[293] ?? Decode(293, 5771, 71);
        }

        public static string String294()
        {
            return cache[294] ?? Decode(294, 5842, 27);
        }

        public static string String295()
        {
            return cache[295] ?? Decode(295, 5869, 7);
        }

        public static string String296()
        {
            // Three bytes at 5876, so String297 starts at 5879.
            return cache[296] ?? Decode(296, 5876, 3);
        }

        public static string String297()
        {
            return cache[297] ?? Decode(297, 5879, 17);
        }

        public static string String298()
        {
            // 5896 + 56 = 5952, String299's start.
            return cache[298] ?? Decode(298, 5896, 56);
        }

        public static string String299()
        {
            return cache[299] ?? Decode(299, 5952, 26);
        }

        public static string String300()
        {
            return cache[300] ?? Decode(300, 5978, 29);
        }

        public static string String301()
        {
            return cache[301] ?? Decode(301, 6007, 9);
        }

        public static string String302()
        {
            return cache[302] ?? Decode(302, 6016, 6);
        }

        public static string String303()
        {
            return cache[303] ?? Decode(303, 6022, 31);
        }

        public static string String304()
        {
            return cache[304] ?? Decode(304, 6053, 6);
        }

        public static string String305()
        {
            return cache[305] ?? Decode(305, 6059, 5);
        }

        public static string String306()
        {
            return cache[306] ?? Decode(306, 6064, 6);
        }

        public static string String307()
        {
            // 6070 + 14 = 6084, where String308 begins.
            return cache[307] ?? Decode(307, 6070, 14);
        }

        public static string String308()
        {
            return cache[308] ?? Decode(308, 6084, 8);
        }

        public static string String309()
        {
            return cache[309] ?? Decode(309, 6092, 10);
        }

        public static string String310()
        {
            return cache[310] ?? Decode(310, 6102, 8);
        }

        public static string String311()
        {
            return cache[311] ?? Decode(311, 6110, 7);
        }

        public static string String312()
        {
            return cache[312] ?? Decode(312, 6117, 4);
        }

        public static string String313()
        {
            return cache[313] ?? Decode(313, 6121, 17);
        }

        public static string String314()
        {
            return cache[314] ?? Decode(314, 6138, 17);
        }

        public static string String315()
        {
            return cache[315] ?? Decode(315, 6155, 21);
        }

        public static string String316()
        {
            // 6176 + 24 = 6200, the offset of String317.
            return cache[316] ?? Decode(316, 6176, 24);
        }

        public static string String317()
        {
            return cache[317] ?? Decode(317, 6200, 13);
        }

        public static string String318()
        {
            return cache[318] ?? Decode(318, 6213, 13);
        }

        public static string String319()
        {
            return cache[319] ?? Decode(319, 6226, 22);
        }

        public static string String320()
        {
            // 6248 + 48 = 6296, where String321 starts.
            return cache[320] ?? Decode(320, 6248, 48);
        }

        public static string String321()
        {
            return cache[321] ?? Decode(321, 6296, 41);
        }

        public static string String322()
        {
            return cache[322] ?? Decode(322, 6337, 11);
        }

        public static string String323()
        {
            return cache[323] ?? Decode(323, 6348, 5);
        }

        public static string String324()
        {
            return cache[324] ?? Decode(324, 6353, 14);
        }

        public static string String325()
        {
            return cache[325] ?? Decode(325, 6367, 12);
        }

        public static string String326()
        {
            // 6379 + 19 = 6398, String327's offset.
            return cache[326] ?? Decode(326, 6379, 19);
        }

        public static string String327()
        {
            return cache[327] ?? Decode(327, 6398, 6);
        }

        public static string String328()
        {
            return cache[328] ?? Decode(328, 6404, 18);
        }

        public static string String329()
        {
            return cache[329] ?? Decode(329, 6422, 14);
        }

        public static string String330()
        {
            return cache[330] ?? Decode(330, 6436, 17);
        }

        public static string String331()
        {
            return cache[331] ?? Decode(331, 6453, 21);
        }

        public static string String332()
        {
            return cache[332] ?? Decode(332, 6474, 27);
        }

        public static string String333()
        {
            return cache[333] ?? Decode(333, 6501, 27);
        }

        public static string String334()
        {
            return cache[334] ?? Decode(334, 6528, 10);
        }

        public static string String335()
        {
            return cache[335] ?? Decode(335, 6538, 17);
        }

        public static string String336()
        {
            // 6555 + 23 = 6578, where String337 begins.
            return cache[336] ?? Decode(336, 6555, 23);
        }

        public static string String337()
        {
            return cache[337] ?? Decode(337, 6578, 19);
        }

        public static string String338()
        {
            return cache[338] ?? Decode(338, 6597, 9);
        }

        public static string String339()
        {
            return cache[339] ?? Decode(339, 6606, 8);
        }

        public static string String340()
        {
            return cache[340] ?? Decode(340, 6614, 19);
        }

        public static string String341()
        {
            return cache[341] ?? Decode(341, 6633, 23);
        }

        public static string String342()
        {
            return cache[342] ?? Decode(342, 6656, 28);
        }

        public static string String343()
        {
            return cache[343] ?? Decode(343, 6684, 25);
        }

        public static string String344()
        {
            return cache[344] ?? Decode(344, 6709, 12);
        }

        public static string String345()
        {
            return cache[345] ?? Decode(345, 6721, 17);
        }

        public static string String346()
        {
            // 6738 + 14 = 6752, the start of String347.
            return cache[346] ?? Decode(346, 6738, 14);
        }

        public static string String347()
        {
            return cache[347] ?? Decode(347, 6752, 10);
        }

        public static string String348()
        {
            return cache[348] ?? Decode(348, 6762, 16);
        }

        public static string String349()
        {
            return cache[349] ?? Decode(349, 6778, 19);
        }

        public static string String350()
        {
            return cache[350] ?? Decode(350, 6797, 6);
        }

        public static string String351()
        {
            return cache[351] ?? Decode(351, 6803, 39);
        }

        public static string String352()
        {
            // 6842 + 36 = 6878, where String353 starts.
            return cache[352] ?? Decode(352, 6842, 36);
        }

        public static string String353()
        {
            return cache[353] ?? Decode(353, 6878, 37);
        }

        public static string String354()
        {
            // 6915 + 54 = 6969, String355's offset.
            return cache[354] ?? Decode(354, 6915, 54);
        }

        public static string String355()
        {
            return cache[355] ?? Decode(355, 6969, 6);
        }

        public static string String356()
        {
            return cache[356] ?? Decode(356, 6975, 17);
        }

        public static string String357()
        {
            return cache[357] ?? Decode(357, 6992, 27);
        }

        public static string String358()
        {
            // Three bytes at 7019, so String359 starts at 7022.
            return cache[358] ?? Decode(358, 7019, 3);
        }

        public static string String359()
        {
            return cache[359] ?? Decode(359, 7022, 33);
        }

        public static string String360()
        {
            // Two bytes at 7055, so String361 starts at 7057.
            return cache[360] ?? Decode(360, 7055, 2);
        }

        public static string String361()
        {
            return cache[361] ?? Decode(361, 7057, 49);
        }

        public static string String362()
        {
            // 7106 + 58 = 7164, where String363 begins.
            return cache[362] ?? Decode(362, 7106, 58);
        }

        public static string String363()
        {
            return cache[363] ?? Decode(363, 7164, 4);
        }

        public static string String364()
        {
            return cache[364] ?? Decode(364, 7168, 32);
        }

        public static string String365()
        {
            return cache[365] ?? Decode(365, 7200, 29);
        }

        public static string String366()
        {
            return cache[366] ?? Decode(366, 7229, 32);
        }

        public static string String367()
        {
            // 7261 + 47 = 7308, the offset of String368.
            return cache[367] ?? Decode(367, 7261, 47);
        }

        public static string String368()
        {
            return cache[368] ?? Decode(368, 7308, 29);
        }

        public static string String369()
        {
            return cache[369] ?? Decode(369, 7337, 18);
        }

        public static string String370()
        {
            return cache[370] ?? Decode(370, 7355, 7);
        }

        public static string String371()
        {
            // 7362 + 35 = 7397, where String372 starts.
            return cache[371] ?? Decode(371, 7362, 35);
        }

        public static string String372()
        {
            return cache[372] ?? Decode(372, 7397, 17);
        }

        public static string String373()
        {
            return cache[373] ?? Decode(373, 7414, 5);
        }

        public static string String374()
        {
            // This is the highest slot and the last range: 7419 + 15 = 7434 is the minimum buffer
            // length, and index 374 requires a cache of at least 375 slots. A shorter buffer makes
            // this call throw and leaves the slot null.
            return cache[374] ?? Decode(374, 7419, 15);
        }
    }
}
