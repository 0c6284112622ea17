/*
 * Serves a fixed set of 375 strings whose UTF-8 bytes sit together in one shared byte array,
 * decoding each string the first time it is asked for. Each StringN accessor checks its own slot N
 * in the shared cache and returns the stored string if there is one. Otherwise it passes its slot
 * number, a start offset and a byte length to Decode, which turns that byte range into a string,
 * stores it in the slot and returns it. The byte ranges are laid out back to back from offset 0 to
 * 10802, each starting where the previous accessor's range ends. Both static arrays must be
 * assigned before the first accessor runs, since neither accessor nor Decode allocates them.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace GUI.Win.Strings
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal partial class StringTable
    {
        public static string String0()
        {
            // The null-coalescing operator gives lazy decoding: on the first call slot 0 is null,
            // so Decode(0, 0, 41) turns bytes 0 through 40 into a string and stores it; later
            // calls find a non-null slot and return that same instance without reading data again.
            // If cache itself is null, the indexing throws NullReferenceException before Decode is
            // reached.
            return cache[0] ?? Decode(0, 0, 41);
        }

        public static string String1()
        {
            // The offset 41 is String0's offset 0 plus its length 41, so this range begins at the
            // first byte String0 does not use and covers bytes 41 through 48. Changing one
            // string's length shifts the start of every later range by the same amount.
            return cache[1] ?? Decode(1, 41, 8);
        }

        public static string String2()
        {
            // Covers bytes 49 through 68 (49 + 20 = 69), and 69 is where String3 starts. The
            // length counts bytes, not characters: a string with multi-byte UTF-8 characters
            // decodes to fewer than 20 chars.
            return cache[2] ?? Decode(2, 49, 20);
        }

        public static string String3()
        {
            return cache[3] ?? Decode(3, 69, 12);
        }

        public static string String4()
        {
            // Takes 37 bytes from 81, so bytes 81 through 117. The next range starts at 118, the
            // smallest value that avoids overlap.
            return cache[4] ?? Decode(4, 81, 37);
        }

        public static string String5()
        {
            // A length of 1 reads only byte 118, so the result has at most one character. A single
            // byte at or above 0x80 is not a complete UTF-8 sequence and decodes to the
            // replacement character U+FFFD.
            return cache[5] ?? Decode(5, 118, 1);
        }

        public static string String6()
        {
            return cache[6] ?? Decode(6, 119, 14);
        }

        public static string String7()
        {
            // Three bytes from offset 133 end at 135, which is why String8 starts at 136.
            return cache[7] ?? Decode(7, 133, 3);
        }

        public static string String8()
        {
            return cache[8] ?? Decode(8, 136, 39);
        }

        public static string String9()
        {
            return cache[9] ?? Decode(9, 175, 26);
        }

        public static string String10()
        {
            return cache[10] ?? Decode(10, 201, 33);
        }

        public static string String11()
        {
            return cache[11] ?? Decode(11, 234, 20);
        }

        public static string String12()
        {
            return cache[12] ?? Decode(12, 254, 35);
        }

        public static string String13()
        {
            return cache[13] ?? Decode(13, 289, 15);
        }

        public static string String14()
        {
            // Reads bytes 304 through 311. Because the next accessor has length 0, String16 also
            // starts at 312.
            return cache[14] ?? Decode(14, 304, 8);
        }

        public static string String15()
        {
            // With length 0, GetString returns an empty string rather than null, so the first call
            // still fills slot 15 and every later call returns the stored value without calling
            // Decode again. Offset 312 is still checked against data, so data must hold at least
            // 312 bytes even though no byte is read.
            return cache[15] ?? Decode(15, 312, 0);
        }

        public static string String16()
        {
            // Starts at 312, the same offset as String15, because that range was empty; bytes 312
            // through 318 belong here.
            return cache[16] ?? Decode(16, 312, 7);
        }

        public static string String17()
        {
            return cache[17] ?? Decode(17, 319, 4);
        }

        public static string String18()
        {
            return cache[18] ?? Decode(18, 323, 4);
        }

        public static string String19()
        {
            return cache[19] ?? Decode(19, 327, 5);
        }

        public static string String20()
        {
            return cache[20] ?? Decode(20, 332, 6);
        }

        public static string String21()
        {
            return cache[21] ?? Decode(21, 338, 8);
        }

        public static string String22()
        {
            return cache[22] ?? Decode(22, 346, 18);
        }

        public static string String23()
        {
            return cache[23] ?? Decode(23, 364, 23);
        }

        public static string String24()
        {
            return cache[24] ?? Decode(24, 387, 17);
        }

        public static string String25()
        {
            // Covers 52 bytes, 404 through 455. Its result lands only in slot 25; the slot number
            // matches the method number for every accessor, so copying a method without changing
            // both numbers would read one range and fill another string's slot.
            return cache[25] ?? Decode(25, 404, 52);
        }

        public static string String26()
        {
            return cache[26] ?? Decode(26, 456, 39);
        }

        public static string String27()
        {
            return cache[27] ?? Decode(27, 495, 42);
        }

        public static string String28()
        {
            return cache[28] ?? Decode(28, 537, 26);
        }

        public static string String29()
        {
            return cache[29] ?? Decode(29, 563, 57);
        }

        public static string String30()
        {
            return cache[30] ?? Decode(30, 620, 46);
        }

        public static string String31()
        {
            return cache[31] ?? Decode(31, 666, 26);
        }

        public static string String32()
        {
            return cache[32] ?? Decode(32, 692, 27);
        }

        public static string String33()
        {
            return cache[33] ?? Decode(33, 719, 11);
        }

        public static string String34()
        {
            return cache[34] ?? Decode(34, 730, 34);
        }

        public static string String35()
        {
            return cache[35] ?? Decode(35, 764, 61);
        }

        public static string String36()
        {
            // Reads bytes 825 through 827; String37 then takes the two bytes 828 and 829.
            return cache[36] ?? Decode(36, 825, 3);
        }

        public static string String37()
        {
            // A two-byte range can hold one two-byte UTF-8 character or two one-byte characters,
            // so the result is one or two chars long.
            return cache[37] ?? Decode(37, 828, 2);
        }

        public static string String38()
        {
            return cache[38] ?? Decode(38, 830, 10);
        }

        public static string String39()
        {
            return cache[39] ?? Decode(39, 840, 36);
        }

        public static string String40()
        {
            return cache[40] ?? Decode(40, 876, 46);
        }

        public static string String41()
        {
            return cache[41] ?? Decode(41, 922, 41);
        }

        public static string String42()
        {
            return cache[42] ?? Decode(42, 963, 11);
        }

        public static string String43()
        {
            return cache[43] ?? Decode(43, 974, 9);
        }

        public static string String44()
        {
            return cache[44] ?? Decode(44, 983, 7);
        }

        public static string String45()
        {
            // The first of three 48-byte ranges in a row: 990 to 1037, then 1038 to 1085 for
            // String46, then 1086 to 1133 for String47. Equal lengths do not mean equal contents;
            // each range is decoded separately into its own slot.
            return cache[45] ?? Decode(45, 990, 48);
        }

        public static string String46()
        {
            // Begins at 1038, which is String45's 990 plus 48.
            return cache[46] ?? Decode(46, 1038, 48);
        }

        public static string String47()
        {
            // Ends at byte 1133, so String48 starts at 1134.
            return cache[47] ?? Decode(47, 1086, 48);
        }

        public static string String48()
        {
            return cache[48] ?? Decode(48, 1134, 37);
        }

        public static string String49()
        {
            return cache[49] ?? Decode(49, 1171, 44);
        }

        public static string String50()
        {
            return cache[50] ?? Decode(50, 1215, 44);
        }

        public static string String51()
        {
            return cache[51] ?? Decode(51, 1259, 39);
        }

        public static string String52()
        {
            return cache[52] ?? Decode(52, 1298, 43);
        }

        public static string String53()
        {
            return cache[53] ?? Decode(53, 1341, 45);
        }

        public static string String54()
        {
            return cache[54] ?? Decode(54, 1386, 42);
        }

        public static string String55()
        {
            return cache[55] ?? Decode(55, 1428, 46);
        }

        public static string String56()
        {
            return cache[56] ?? Decode(56, 1474, 46);
        }

        public static string String57()
        {
            return cache[57] ?? Decode(57, 1520, 45);
        }

        public static string String58()
        {
            return cache[58] ?? Decode(58, 1565, 47);
        }

        public static string String59()
        {
            return cache[59] ?? Decode(59, 1612, 53);
        }

        public static string String60()
        {
            return cache[60] ?? Decode(60, 1665, 52);
        }

        public static string String61()
        {
            // A 9-byte range from 1717 to 1725; its start is String60's 1665 plus 52.
            return cache[61] ?? Decode(61, 1717, 9);
        }

        public static string String62()
        {
            return cache[62] ?? Decode(62, 1726, 18);
        }

        public static string String63()
        {
            return cache[63] ?? Decode(63, 1744, 10);
        }

        public static string String64()
        {
            return cache[64] ?? Decode(64, 1754, 49);
        }

        public static string String65()
        {
            return cache[65] ?? Decode(65, 1803, 9);
        }

        public static string String66()
        {
            return cache[66] ?? Decode(66, 1812, 11);
        }

        public static string String67()
        {
            return cache[67] ?? Decode(67, 1823, 14);
        }

        public static string String68()
        {
            return cache[68] ?? Decode(68, 1837, 39);
        }

        public static string String69()
        {
            return cache[69] ?? Decode(69, 1876, 40);
        }

        public static string String70()
        {
            return cache[70] ?? Decode(70, 1916, 47);
        }

        public static string String71()
        {
            return cache[71] ?? Decode(71, 1963, 8);
        }

        public static string String72()
        {
            return cache[72] ?? Decode(72, 1971, 5);
        }

        public static string String73()
        {
            return cache[73] ?? Decode(73, 1976, 4);
        }

        public static string String74()
        {
            return cache[74] ?? Decode(74, 1980, 6);
        }

        public static string String75()
        {
            return cache[75] ?? Decode(75, 1986, 14);
        }

        public static string String76()
        {
            // Bytes 2000 through 2005, starting right after String75's 14 bytes from 1986.
            return cache[76] ?? Decode(76, 2000, 6);
        }

        public static string String77()
        {
            return cache[77] ?? Decode(77, 2006, 47);
        }

        public static string String78()
        {
            return cache[78] ?? Decode(78, 2053, 40);
        }

        public static string String79()
        {
            return cache[79] ?? Decode(79, 2093, 47);
        }

        public static string String80()
        {
            return cache[80] ?? Decode(80, 2140, 47);
        }

        public static string String81()
        {
            return cache[81] ?? Decode(81, 2187, 45);
        }

        public static string String82()
        {
            return cache[82] ?? Decode(82, 2232, 39);
        }

        public static string String83()
        {
            return cache[83] ?? Decode(83, 2271, 51);
        }

        public static string String84()
        {
            return cache[84] ?? Decode(84, 2322, 44);
        }

        public static string String85()
        {
            return cache[85] ?? Decode(85, 2366, 43);
        }

        public static string String86()
        {
            return cache[86] ?? Decode(86, 2409, 50);
        }

        public static string String87()
        {
            return cache[87] ?? Decode(87, 2459, 45);
        }

        public static string String88()
        {
            return cache[88] ?? Decode(88, 2504, 7);
        }

        public static string String89()
        {
            return cache[89] ?? Decode(89, 2511, 12);
        }

        public static string String90()
        {
            return cache[90] ?? Decode(90, 2523, 32);
        }

        public static string String91()
        {
            return cache[91] ?? Decode(91, 2555, 38);
        }

        public static string String92()
        {
            return cache[92] ?? Decode(92, 2593, 54);
        }

        public static string String93()
        {
            return cache[93] ?? Decode(93, 2647, 53);
        }

        public static string String94()
        {
            return cache[94] ?? Decode(94, 2700, 57);
        }

        public static string String95()
        {
            return cache[95] ?? Decode(95, 2757, 55);
        }

        public static string String96()
        {
            // The largest range in this stretch, 64 bytes from 2812 to 2875. If data were shorter
            // than 2876 bytes, GetString would throw ArgumentOutOfRangeException here and the slot
            // would stay null.
            return cache[96] ?? Decode(96, 2812, 64);
        }

        public static string String97()
        {
            return cache[97] ?? Decode(97, 2876, 50);
        }

        public static string String98()
        {
            return cache[98] ?? Decode(98, 2926, 54);
        }

        public static string String99()
        {
            return cache[99] ?? Decode(99, 2980, 51);
        }

        public static string String100()
        {
            return cache[100] ?? Decode(100, 3031, 53);
        }

        public static string String101()
        {
            return cache[101] ?? Decode(101, 3084, 50);
        }

        public static string String102()
        {
            return cache[102] ?? Decode(102, 3134, 47);
        }

        public static string String103()
        {
            return cache[103] ?? Decode(103, 3181, 49);
        }

        public static string String104()
        {
            return cache[104] ?? Decode(104, 3230, 60);
        }

        public static string String105()
        {
            return cache[105] ?? Decode(105, 3290, 46);
        }

        public static string String106()
        {
            return cache[106] ?? Decode(106, 3336, 51);
        }

        public static string String107()
        {
            return cache[107] ?? Decode(107, 3387, 14);
        }

        public static string String108()
        {
            return cache[108] ?? Decode(108, 3401, 11);
        }

        public static string String109()
        {
            // 197 bytes from 3412 end at 3608, so String110 starts at 3609 (3412 + 197).
            return cache[109] ?? Decode(109, 3412, 197);
        }

        public static string String110()
        {
            return cache[110] ?? Decode(110, 3609, 12);
        }

        public static string String111()
        {
            // Covers 225 bytes, 3621 through 3845. The decoded string is kept in slot 111 for the
            // rest of the process, so its memory is held after the first call.
            return cache[111] ?? Decode(111, 3621, 225);
        }

        public static string String112()
        {
            return cache[112] ?? Decode(112, 3846, 55);
        }

        public static string String113()
        {
            return cache[113] ?? Decode(113, 3901, 5);
        }

        public static string String114()
        {
            return cache[114] ?? Decode(114, 3906, 10);
        }

        public static string String115()
        {
            return cache[115] ?? Decode(115, 3916, 12);
        }

        public static string String116()
        {
            return cache[116] ?? Decode(116, 3928, 11);
        }

        public static string String117()
        {
            return cache[117] ?? Decode(117, 3939, 13);
        }

        public static string String118()
        {
            return cache[118] ?? Decode(118, 3952, 53);
        }

        public static string String119()
        {
            return cache[119] ?? Decode(119, 4005, 56);
        }

        public static string String120()
        {
            return cache[120] ?? Decode(120, 4061, 53);
        }

        public static string String121()
        {
            return cache[121] ?? Decode(121, 4114, 33);
        }

        public static string String122()
        {
            return cache[122] ?? Decode(122, 4147, 14);
        }

        public static string String123()
        {
            // Bytes 4161 through 4163; String124 picks up at 4164.
            return cache[123] ?? Decode(123, 4161, 3);
        }

        public static string String124()
        {
            // Starts a run of long ranges: 117 bytes from 4164, then 130 from 4281, 88 from 4411
            // and 120 from 4499, ending at byte 4618.
            return cache[124] ?? Decode(124, 4164, 117);
        }

        public static string String125()
        {
            // 4164 + 117 = 4281, so this range starts exactly where String124 ends and runs to
            // byte 4410.
            return cache[125] ?? Decode(125, 4281, 130);
        }

        public static string String126()
        {
            return cache[126] ?? Decode(126, 4411, 88);
        }

        public static string String127()
        {
            // 4499 + 120 = 4619, the start of String128.
            return cache[127] ?? Decode(127, 4499, 120);
        }

        public static string String128()
        {
            return cache[128] ?? Decode(128, 4619, 59);
        }

        public static string String129()
        {
            // Bytes 4678 through 4682; String130 has the same length and starts at 4683.
            return cache[129] ?? Decode(129, 4678, 5);
        }

        public static string String130()
        {
            // Bytes 4683 through 4687, ending one before String131's offset 4688.
            return cache[130] ?? Decode(130, 4683, 5);
        }

        public static string String131()
        {
            return cache[131] ?? Decode(131, 4688, 10);
        }

        public static string String132()
        {
            return cache[132] ?? Decode(132, 4698, 13);
        }

        public static string String133()
        {
            return cache[133] ?? Decode(133, 4711, 57);
        }

        public static string String134()
        {
            return cache[134] ?? Decode(134, 4768, 58);
        }

        public static string String135()
        {
            return cache[135] ?? Decode(135, 4826, 41);
        }

        public static string String136()
        {
            return cache[136] ?? Decode(136, 4867, 46);
        }

        public static string String137()
        {
            return cache[137] ?? Decode(137, 4913, 26);
        }

        public static string String138()
        {
            return cache[138] ?? Decode(138, 4939, 24);
        }

        public static string String139()
        {
            return cache[139] ?? Decode(139, 4963, 28);
        }

        public static string String140()
        {
            return cache[140] ?? Decode(140, 4991, 25);
        }

        public static string String141()
        {
            return cache[141] ?? Decode(141, 5016, 27);
        }

        public static string String142()
        {
            return cache[142] ?? Decode(142, 5043, 22);
        }

        public static string String143()
        {
            return cache[143] ?? Decode(143, 5065, 59);
        }

        public static string String144()
        {
            return cache[144] ?? Decode(144, 5124, 56);
        }

        public static string String145()
        {
            return cache[145] ?? Decode(145, 5180, 52);
        }

        public static string String146()
        {
            return cache[146] ?? Decode(146, 5232, 12);
        }

        public static string String147()
        {
            return cache[147] ?? Decode(147, 5244, 50);
        }

        public static string String148()
        {
            return cache[148] ?? Decode(148, 5294, 49);
        }

        public static string String149()
        {
            return cache[149] ?? Decode(149, 5343, 55);
        }

        public static string String150()
        {
            return cache[150] ?? Decode(150, 5398, 54);
        }

        public static string String151()
        {
            return cache[151] ?? Decode(151, 5452, 53);
        }

        public static string String152()
        {
            return cache[152] ?? Decode(152, 5505, 55);
        }

        public static string String153()
        {
            return cache[153] ?? Decode(153, 5560, 19);
        }

        public static string String154()
        {
            return cache[154] ?? Decode(154, 5579, 53);
        }

        public static string String155()
        {
            // 72 bytes from 5632 end at 5703; the following three ranges are 79, 71 and 77 bytes
            // long, reaching offset 5931 for String159.
            return cache[155] ?? Decode(155, 5632, 72);
        }

        public static string String156()
        {
            return cache[156] ?? Decode(156, 5704, 79);
        }

        public static string String157()
        {
            return cache[157] ?? Decode(157, 5783, 71);
        }

        public static string String158()
        {
            return cache[158] ?? Decode(158, 5854, 77);
        }

        public static string String159()
        {
            return cache[159] ?? Decode(159, 5931, 75);
        }

        public static string String160()
        {
            return cache[160] ?? Decode(160, 6006, 75);
        }

        public static string String161()
        {
            return cache[161] ?? Decode(161, 6081, 70);
        }

        public static string String162()
        {
            // Reads 8 bytes, 6151 through 6158, and String163 reads the next 8, 6159 through 6166.
            return cache[162] ?? Decode(162, 6151, 8);
        }

        public static string String163()
        {
            return cache[163] ?? Decode(163, 6159, 8);
        }

        public static string String164()
        {
            return cache[164] ?? Decode(164, 6167, 29);
        }

        public static string String165()
        {
            return cache[165] ?? Decode(165, 6196, 37);
        }

        public static string String166()
        {
            return cache[166] ?? Decode(166, 6233, 12);
        }

        public static string String167()
        {
            return cache[167] ?? Decode(167, 6245, 5);
        }

        public static string String168()
        {
            return cache[168] ?? Decode(168, 6250, 7);
        }

        public static string String169()
        {
            return cache[169] ?? Decode(169, 6257, 7);
        }

        public static string String170()
        {
            return cache[170] ?? Decode(170, 6264, 15);
        }

        public static string String171()
        {
            return cache[171] ?? Decode(171, 6279, 17);
        }

        public static string String172()
        {
            return cache[172] ?? Decode(172, 6296, 72);
        }

        public static string String173()
        {
            return cache[173] ?? Decode(173, 6368, 68);
        }

        public static string String174()
        {
            return cache[174] ?? Decode(174, 6436, 82);
        }

        public static string String175()
        {
            return cache[175] ?? Decode(175, 6518, 5);
        }

        public static string String176()
        {
            return cache[176] ?? Decode(176, 6523, 10);
        }

        public static string String177()
        {
            return cache[177] ?? Decode(177, 6533, 8);
        }

        public static string String178()
        {
            return cache[178] ?? Decode(178, 6541, 6);
        }

        public static string String179()
        {
            return cache[179] ?? Decode(179, 6547, 10);
        }

        public static string String180()
        {
            return cache[180] ?? Decode(180, 6557, 18);
        }

        public static string String181()
        {
            return cache[181] ?? Decode(181, 6575, 4);
        }

        public static string String182()
        {
            return cache[182] ?? Decode(182, 6579, 15);
        }

        public static string String183()
        {
            return cache[183] ?? Decode(183, 6594, 15);
        }

        public static string String184()
        {
            return cache[184] ?? Decode(184, 6609, 20);
        }

        public static string String185()
        {
            return cache[185] ?? Decode(185, 6629, 15);
        }

        public static string String186()
        {
            return cache[186] ?? Decode(186, 6644, 23);
        }

        public static string String187()
        {
            return cache[187] ?? Decode(187, 6667, 13);
        }

        public static string String188()
        {
            return cache[188] ?? Decode(188, 6680, 27);
        }

        public static string String189()
        {
            return cache[189] ?? Decode(189, 6707, 27);
        }

        public static string String190()
        {
            return cache[190] ?? Decode(190, 6734, 28);
        }

        public static string String191()
        {
            return cache[191] ?? Decode(191, 6762, 15);
        }

        public static string String192()
        {
            return cache[192] ?? Decode(192, 6777, 13);
        }

        public static string String193()
        {
            return cache[193] ?? Decode(193, 6790, 29);
        }

        public static string String194()
        {
            return cache[194] ?? Decode(194, 6819, 12);
        }

        public static string String195()
        {
            return cache[195] ?? Decode(195, 6831, 11);
        }

        public static string String196()
        {
            return cache[196] ?? Decode(196, 6842, 12);
        }

        public static string String197()
        {
            return cache[197] ?? Decode(197, 6854, 28);
        }

        public static string String198()
        {
            return cache[198] ?? Decode(198, 6882, 19);
        }

        public static string String199()
        {
            return cache[199] ?? Decode(199, 6901, 12);
        }

        public static string String200()
        {
            return cache[200] ?? Decode(200, 6913, 12);
        }

        public static string String201()
        {
            return cache[201] ?? Decode(201, 6925, 28);
        }

        public static string String202()
        {
            // Two bytes, 6953 and 6954; String203 starts at 6955.
            return cache[202] ?? Decode(202, 6953, 2);
        }

        public static string String203()
        {
            return cache[203] ?? Decode(203, 6955, 11);
        }

        public static string String204()
        {
            return cache[204] ?? Decode(204, 6966, 18);
        }

        public static string String205()
        {
            // 101 bytes from 6984 end at 7084, matching String206's offset 7085.
            return cache[205] ?? Decode(205, 6984, 101);
        }

        public static string String206()
        {
            return cache[206] ?? Decode(206, 7085, 19);
        }

        public static string String207()
        {
            return cache[207] ?? Decode(207, 7104, 61);
        }

        public static string String208()
        {
            return cache[208] ?? Decode(208, 7165, 16);
        }

        public static string String209()
        {
            return cache[209] ?? Decode(209, 7181, 41);
        }

        public static string String210()
        {
            return cache[210] ?? Decode(210, 7222, 3);
        }

        public static string String211()
        {
            return cache[211] ?? Decode(211, 7225, 11);
        }

        public static string String212()
        {
            return cache[212] ?? Decode(212, 7236, 12);
        }

        public static string String213()
        {
            return cache[213] ?? Decode(213, 7248, 13);
        }

        public static string String214()
        {
            return cache[214] ?? Decode(214, 7261, 14);
        }

        public static string String215()
        {
            return cache[215] ?? Decode(215, 7275, 18);
        }

        public static string String216()
        {
            return cache[216] ?? Decode(216, 7293, 18);
        }

        public static string String217()
        {
            return cache[217] ?? Decode(217, 7311, 19);
        }

        public static string String218()
        {
            // Covers 118 bytes, 7330 through 7447; String219 begins at 7448.
            return cache[218] ?? Decode(218, 7330, 118);
        }

        public static string String219()
        {
            return cache[219] ?? Decode(219, 7448, 7);
        }

        public static string String220()
        {
            return cache[220] ?? Decode(220, 7455, 13);
        }

        public static string String221()
        {
            return cache[221] ?? Decode(221, 7468, 15);
        }

        public static string String222()
        {
            return cache[222] ?? Decode(222, 7483, 26);
        }

        public static string String223()
        {
            return cache[223] ?? Decode(223, 7509, 28);
        }

        public static string String224()
        {
            return cache[224] ?? Decode(224, 7537, 27);
        }

        public static string String225()
        {
            return cache[225] ?? Decode(225, 7564, 29);
        }

        public static string String226()
        {
            return cache[226] ?? Decode(226, 7593, 25);
        }

        public static string String227()
        {
            return cache[227] ?? Decode(227, 7618, 27);
        }

        public static string String228()
        {
            return cache[228] ?? Decode(228, 7645, 10);
        }

        public static string String229()
        {
            return cache[229] ?? Decode(229, 7655, 9);
        }

        public static string String230()
        {
            return cache[230] ?? Decode(230, 7664, 12);
        }

        public static string String231()
        {
            return cache[231] ?? Decode(231, 7676, 14);
        }

        public static string String232()
        {
            return cache[232] ?? Decode(232, 7690, 20);
        }

        public static string String233()
        {
            return cache[233] ?? Decode(233, 7710, 22);
        }

        public static string String234()
        {
            return cache[234] ?? Decode(234, 7732, 11);
        }

        public static string String235()
        {
            return cache[235] ?? Decode(235, 7743, 13);
        }

        public static string String236()
        {
            return cache[236] ?? Decode(236, 7756, 19);
        }

        public static string String237()
        {
            return cache[237] ?? Decode(237, 7775, 21);
        }

        public static string String238()
        {
            return cache[238] ?? Decode(238, 7796, 14);
        }

        public static string String239()
        {
            return cache[239] ?? Decode(239, 7810, 19);
        }

        public static string String240()
        {
            return cache[240] ?? Decode(240, 7829, 24);
        }

        public static string String241()
        {
            return cache[241] ?? Decode(241, 7853, 26);
        }

        public static string String242()
        {
            return cache[242] ?? Decode(242, 7879, 14);
        }

        public static string String243()
        {
            return cache[243] ?? Decode(243, 7893, 19);
        }

        public static string String244()
        {
            return cache[244] ?? Decode(244, 7912, 24);
        }

        public static string String245()
        {
            return cache[245] ?? Decode(245, 7936, 26);
        }

        public static string String246()
        {
            return cache[246] ?? Decode(246, 7962, 12);
        }

        public static string String247()
        {
            return cache[247] ?? Decode(247, 7974, 13);
        }

        public static string String248()
        {
            return cache[248] ?? Decode(248, 7987, 15);
        }

        public static string String249()
        {
            return cache[249] ?? Decode(249, 8002, 15);
        }

        public static string String250()
        {
            return cache[250] ?? Decode(250, 8017, 15);
        }

        public static string String251()
        {
            return cache[251] ?? Decode(251, 8032, 12);
        }

        public static string String252()
        {
            return cache[252] ?? Decode(252, 8044, 21);
        }

        public static string String253()
        {
            return cache[253] ?? Decode(253, 8065, 17);
        }

        public static string String254()
        {
            return cache[254] ?? Decode(254, 8082, 37);
        }

        public static string String255()
        {
            return cache[255] ?? Decode(255, 8119, 35);
        }

        public static string String256()
        {
            return cache[256] ?? Decode(256, 8154, 20);
        }

        public static string String257()
        {
            return cache[257] ?? Decode(257, 8174, 43);
        }

        public static string String258()
        {
            return cache[258] ?? Decode(258, 8217, 9);
        }

        public static string String259()
        {
            return cache[259] ?? Decode(259, 8226, 10);
        }

        public static string String260()
        {
            return cache[260] ?? Decode(260, 8236, 16);
        }

        public static string String261()
        {
            return cache[261] ?? Decode(261, 8252, 23);
        }

        public static string String262()
        {
            return cache[262] ?? Decode(262, 8275, 22);
        }

        public static string String263()
        {
            return cache[263] ?? Decode(263, 8297, 20);
        }

        public static string String264()
        {
            return cache[264] ?? Decode(264, 8317, 19);
        }

        public static string String265()
        {
            return cache[265] ?? Decode(265, 8336, 18);
        }

        public static string String266()
        {
            return cache[266] ?? Decode(266, 8354, 15);
        }

        public static string String267()
        {
            return cache[267] ?? Decode(267, 8369, 13);
        }

        public static string String268()
        {
            return cache[268] ?? Decode(268, 8382, 16);
        }

        public static string String269()
        {
            return cache[269] ?? Decode(269, 8398, 13);
        }

        public static string String270()
        {
            return cache[270] ?? Decode(270, 8411, 13);
        }

        public static string String271()
        {
            return cache[271] ?? Decode(271, 8424, 16);
        }

        public static string String272()
        {
            return cache[272] ?? Decode(272, 8440, 22);
        }

        public static string String273()
        {
            return cache[273] ?? Decode(273, 8462, 11);
        }

        public static string String274()
        {
            return cache[274] ?? Decode(274, 8473, 6);
        }

        public static string String275()
        {
            return cache[275] ?? Decode(275, 8479, 21);
        }

        public static string String276()
        {
            return cache[276] ?? Decode(276, 8500, 20);
        }

        public static string String277()
        {
            return cache[277] ?? Decode(277, 8520, 23);
        }

        public static string String278()
        {
            return cache[278] ?? Decode(278, 8543, 20);
        }

        public static string String279()
        {
            return cache[279] ?? Decode(279, 8563, 24);
        }

        public static string String280()
        {
            return cache[280] ?? Decode(280, 8587, 16);
        }

        public static string String281()
        {
            return cache[281] ?? Decode(281, 8603, 13);
        }

        public static string String282()
        {
            return cache[282] ?? Decode(282, 8616, 10);
        }

        public static string String283()
        {
            return cache[283] ?? Decode(283, 8626, 13);
        }

        public static string String284()
        {
            return cache[284] ?? Decode(284, 8639, 11);
        }

        public static string String285()
        {
            return cache[285] ?? Decode(285, 8650, 11);
        }

        public static string String286()
        {
            return cache[286] ?? Decode(286, 8661, 45);
        }

        public static string String287()
        {
            return cache[287] ?? Decode(287, 8706, 17);
        }

        public static string String288()
        {
            return cache[288] ?? Decode(288, 8723, 13);
        }

        public static string String289()
        {
            return cache[289] ?? Decode(289, 8736, 18);
        }

        public static string String290()
        {
            // Two bytes from 8754; String291 then starts at 8756.
            return cache[290] ?? Decode(290, 8754, 2);
        }

        public static string String291()
        {
            return cache[291] ?? Decode(291, 8756, 18);
        }

        public static string String292()
        {
            // Two bytes, 8774 and 8775, following String291's 18 bytes from 8756.
            return cache[292] ?? Decode(292, 8774, 2);
        }

        public static string String293()
        {
            return cache[293] ?? Decode(293, 8776, 19);
        }

        public static string String294()
        {
            return cache[294] ?? Decode(294, 8795, 3);
        }

        public static string String295()
        {
            return cache[295] ?? Decode(295, 8798, 16);
        }

        public static string String296()
        {
            return cache[296] ?? Decode(296, 8814, 21);
        }

        public static string String297()
        {
            return cache[297] ?? Decode(297, 8835, 16);
        }

        public static string String298()
        {
            return cache[298] ?? Decode(298, 8851, 21);
        }

        public static string String299()
        {
            return cache[299] ?? Decode(299, 8872, 11);
        }

        public static string String300()
        {
            return cache[300] ?? Decode(300, 8883, 47);
        }

        public static string String301()
        {
            return cache[301] ?? Decode(301, 8930, 16);
        }

        public static string String302()
        {
            return cache[302] ?? Decode(302, 8946, 6);
        }

        public static string String303()
        {
            return cache[303] ?? Decode(303, 8952, 12);
        }

        public static string String304()
        {
            return cache[304] ?? Decode(304, 8964, 26);
        }

        public static string String305()
        {
            return cache[305] ?? Decode(305, 8990, 20);
        }

        public static string String306()
        {
            return cache[306] ?? Decode(306, 9010, 27);
        }

        public static string String307()
        {
            return cache[307] ?? Decode(307, 9037, 40);
        }

        public static string String308()
        {
            return cache[308] ?? Decode(308, 9077, 33);
        }

        public static string String309()
        {
            return cache[309] ?? Decode(309, 9110, 59);
        }

        public static string String310()
        {
            return cache[310] ?? Decode(310, 9169, 52);
        }

        public static string String311()
        {
            return cache[311] ?? Decode(311, 9221, 7);
        }

        public static string String312()
        {
            return cache[312] ?? Decode(312, 9228, 14);
        }

        public static string String313()
        {
            return cache[313] ?? Decode(313, 9242, 8);
        }

        public static string String314()
        {
            return cache[314] ?? Decode(314, 9250, 12);
        }

        public static string String315()
        {
            return cache[315] ?? Decode(315, 9262, 12);
        }

        public static string String316()
        {
            return cache[316] ?? Decode(316, 9274, 16);
        }

        public static string String317()
        {
            return cache[317] ?? Decode(317, 9290, 16);
        }

        public static string String318()
        {
            return cache[318] ?? Decode(318, 9306, 10);
        }

        public static string String319()
        {
            return cache[319] ?? Decode(319, 9316, 13);
        }

        public static string String320()
        {
            return cache[320] ?? Decode(320, 9329, 9);
        }

        public static string String321()
        {
            return cache[321] ?? Decode(321, 9338, 16);
        }

        public static string String322()
        {
            return cache[322] ?? Decode(322, 9354, 21);
        }

        public static string String323()
        {
            return cache[323] ?? Decode(323, 9375, 23);
        }

        public static string String324()
        {
            return cache[324] ?? Decode(324, 9398, 7);
        }

        public static string String325()
        {
            // Three bytes from 9405, ending at 9407 before String326 begins at 9408.
            return cache[325] ?? Decode(325, 9405, 3);
        }

        public static string String326()
        {
            return cache[326] ?? Decode(326, 9408, 14);
        }

        public static string String327()
        {
            return cache[327] ?? Decode(327, 9422, 10);
        }

        public static string String328()
        {
            return cache[328] ?? Decode(328, 9432, 15);
        }

        public static string String329()
        {
            return cache[329] ?? Decode(329, 9447, 11);
        }

        public static string String330()
        {
            return cache[330] ?? Decode(330, 9458, 14);
        }

        public static string String331()
        {
            return cache[331] ?? Decode(331, 9472, 12);
        }

        public static string String332()
        {
            return cache[332] ?? Decode(332, 9484, 24);
        }

        public static string String333()
        {
            return cache[333] ?? Decode(333, 9508, 11);
        }

        public static string String334()
        {
            return cache[334] ?? Decode(334, 9519, 13);
        }

        public static string String335()
        {
            return cache[335] ?? Decode(335, 9532, 20);
        }

        public static string String336()
        {
            return cache[336] ?? Decode(336, 9552, 7);
        }

        public static string String337()
        {
            return cache[337] ?? Decode(337, 9559, 3);
        }

        public static string String338()
        {
            return cache[338] ?? Decode(338, 9562, 7);
        }

        public static string String339()
        {
            return cache[339] ?? Decode(339, 9569, 11);
        }

        public static string String340()
        {
            return cache[340] ?? Decode(340, 9580, 3);
        }

        public static string String341()
        {
            return cache[341] ?? Decode(341, 9583, 5);
        }

        public static string String342()
        {
            return cache[342] ?? Decode(342, 9588, 6);
        }

        public static string String343()
        {
            return cache[343] ?? Decode(343, 9594, 19);
        }

        public static string String344()
        {
            // The longest single range, 243 bytes from 9613 to 9855 (9613 + 243 = 9856,
            // String345's start).
            return cache[344] ?? Decode(344, 9613, 243);
        }

        public static string String345()
        {
            return cache[345] ?? Decode(345, 9856, 21);
        }

        public static string String346()
        {
            return cache[346] ?? Decode(346, 9877, 14);
        }

        public static string String347()
        {
            return cache[347] ?? Decode(347, 9891, 4);
        }

        public static string String348()
        {
            return cache[348] ?? Decode(348, 9895, 22);
        }

        public static string String349()
        {
            return cache[349] ?? Decode(349, 9917, 22);
        }

        public static string String350()
        {
            // 99 bytes from 9939 end at 10037; String351 then reads only bytes 10038 and 10039.
            return cache[350] ?? Decode(350, 9939, 99);
        }

        public static string String351()
        {
            // Offsets pass 10000 here and keep growing up to 10802; int offsets leave room for
            // this without overflow.
            return cache[351] ?? Decode(351, 10038, 2);
        }

        public static string String352()
        {
            return cache[352] ?? Decode(352, 10040, 21);
        }

        public static string String353()
        {
            // 90 bytes from 10061, up to 10150.
            return cache[353] ?? Decode(353, 10061, 90);
        }

        public static string String354()
        {
            return cache[354] ?? Decode(354, 10151, 14);
        }

        public static string String355()
        {
            return cache[355] ?? Decode(355, 10165, 19);
        }

        public static string String356()
        {
            return cache[356] ?? Decode(356, 10184, 26);
        }

        public static string String357()
        {
            return cache[357] ?? Decode(357, 10210, 12);
        }

        public static string String358()
        {
            return cache[358] ?? Decode(358, 10222, 9);
        }

        public static string String359()
        {
            // 102 bytes starting at 10231, ending at 10332.
            return cache[359] ?? Decode(359, 10231, 102);
        }

        public static string String360()
        {
            return cache[360] ?? Decode(360, 10333, 18);
        }

        public static string String361()
        {
            return cache[361] ?? Decode(361, 10351, 13);
        }

        public static string String362()
        {
            // 145 bytes from 10364 end at 10508, and String363 follows with 152 bytes from 10509
            // to 10660.
            return cache[362] ?? Decode(362, 10364, 145);
        }

        public static string String363()
        {
            // Starts at 10509, which is String362's 10364 plus 145.
            return cache[363] ?? Decode(363, 10509, 152);
        }

        public static string String364()
        {
            return cache[364] ?? Decode(364, 10661, 13);
        }

        public static string String365()
        {
            return cache[365] ?? Decode(365, 10674, 13);
        }

        public static string String366()
        {
            return cache[366] ?? Decode(366, 10687, 10);
        }

        public static string String367()
        {
            return cache[367] ?? Decode(367, 10697, 18);
        }

        public static string String368()
        {
            return cache[368] ?? Decode(368, 10715, 17);
        }

        public static string String369()
        {
            return cache[369] ?? Decode(369, 10732, 16);
        }

        public static string String370()
        {
            return cache[370] ?? Decode(370, 10748, 9);
        }

        public static string String371()
        {
            return cache[371] ?? Decode(371, 10757, 11);
        }

        public static string String372()
        {
            return cache[372] ?? Decode(372, 10768, 10);
        }

        public static string String373()
        {
            return cache[373] ?? Decode(373, 10778, 10);
        }

        public static string String374()
        {
            // The last range: 14 bytes from 10788 end at byte 10801, so data must be at least
            // 10802 bytes long or this call throws ArgumentOutOfRangeException. Slot 374 is the
            // highest index used, so cache needs at least 375 slots.
            return cache[374] ?? Decode(374, 10788, 14);
        }

        /// <summary>
        /// Holds the UTF-8 bytes of all 375 strings, concatenated in accessor order from offset 0
        /// to 10802. Decode reads it but never changes it, so any change to its contents or length
        /// must be matched by the offset and length passed in every accessor after the point of
        /// change.
        /// </summary>
        internal static byte[] data;

        /// <summary>
        /// One slot per accessor, indexed by the accessor's number; a null slot means not decoded
        /// yet, and a non-null slot is returned as is. Nothing here clears a slot, so a decoded
        /// string stays cached until the array or slot is replaced. Two threads making the first
        /// call to the same accessor at once may both decode, and the later store wins, which is
        /// harmless since both read the same bytes.
        /// </summary>
        internal static string[] cache;

        /// <summary>
        /// Decodes one range of data, caches it and returns it; every accessor reaches it only when
        /// its slot is still null. index picks the cache slot, while offset and length are byte
        /// positions in data, not character counts.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            // Encoding.UTF8 replaces invalid byte sequences with U+FFFD instead of throwing, so a
            // range that cuts through a multi-byte character still returns a string, but with
            // replacement characters at the cut. A negative offset or length, or a range past the
            // end of data, throws ArgumentOutOfRangeException, and a null data throws
            // ArgumentNullException.
            string text = Encoding.UTF8.GetString(data, offset, length);
            // The store happens only after decoding succeeds, so if GetString throws, the slot
            // stays null and the next call tries again. An index outside cache throws
            // IndexOutOfRangeException after the decode has already run.
            cache[index] = text;
            // Returns the same instance just stored, so the first caller and later callers of one
            // accessor receive the identical string object.
            return text;
        }
    }
}
