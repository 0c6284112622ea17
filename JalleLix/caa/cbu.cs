/*
 * Returns 348 strings, one per static method, each tied to a fixed slot in the static array chc. A
 * method reads its slot and calls chd only when that slot holds null, passing three constants: the
 * slot number, a start position and a length. Slots rise by one per method, from 10533 to 10880 in
 * declaration order. Each start equals the previous start plus the previous length, so the
 * requested spans sit end to end from 167581 up to 172683 without gaps or overlap. Each method
 * touches only chc and chd, and the methods share no other state.
 */
namespace caa {
internal partial class cbu {
/// <summary>
/// First entry of the run. Slot 10533 and start 167581 are the lowest values in this file. Its
/// length of 10 places the next span at 167591, which is exactly the start bXP passes, so the two
/// spans neither overlap nor leave a gap.
/// </summary>
public static string bXo() {
// The ?? operator evaluates chd only when chc[10533] is null. Any non-null entry is returned as it
// stands, even an empty string, and the constants are then never used. The method itself never
// writes the slot, so a later call skips chd only if the slot has become non-null some other way.
return chc[10533] ?? chd(10533, 167581, 10);
}
public static string bXP() {
// Slot, start and length work as one tuple tied to the neighbouring methods. Slot 10534 is one
// above bXo's 10533, and start 167591 is bXo's 167581 plus its length of 10. Changing one number
// alone breaks that chain for the entries on either side.
return chc[10534] ?? chd(10534, 167591, 14);
}
public static string bXp() {
return chc[10535] ?? chd(10535, 167605, 12);
}
public static string bXQ() {
return chc[10536] ?? chd(10536, 167617, 13);
}
public static string bXq() {
// The length of 10 here recurs at slots 10533, 10748, 10768, 10800 and 10850. Start 167630 plus 10
// gives 167640, the start bXR uses on the next line.
return chc[10537] ?? chd(10537, 167630, 10);
}
public static string bXR() {
return chc[10538] ?? chd(10538, 167640, 12);
}
public static string bXr() {
return chc[10539] ?? chd(10539, 167652, 14);
}
public static string bXS() {
return chc[10540] ?? chd(10540, 167666, 14);
}
public static string bXs() {
return chc[10541] ?? chd(10541, 167680, 12);
}
public static string bXT() {
return chc[10542] ?? chd(10542, 167692, 14);
}
public static string bXt() {
// This call asks for 16 units from 167706, which covers positions 167706 through 167721. The next
// method, bXU, starts at 167722, one past the last position covered here.
return chc[10543] ?? chd(10543, 167706, 16);
}
public static string bXU() {
return chc[10544] ?? chd(10544, 167722, 13);
}
public static string bXu() {
return chc[10545] ?? chd(10545, 167735, 14);
}
public static string bXV() {
return chc[10546] ?? chd(10546, 167749, 16);
}
public static string bXv() {
return chc[10547] ?? chd(10547, 167765, 11);
}
public static string bXW() {
return chc[10548] ?? chd(10548, 167776, 16);
}
public static string bXw() {
return chc[10549] ?? chd(10549, 167792, 15);
}
public static string bXX() {
return chc[10550] ?? chd(10550, 167807, 13);
}
public static string bXx() {
return chc[10551] ?? chd(10551, 167820, 14);
}
public static string bXY() {
// bXY requests 18 units, so its span runs from 167834 to 167851. The following entry, bXy, starts
// at 167852, so contiguity holds across unequal lengths.
return chc[10552] ?? chd(10552, 167834, 18);
}
public static string bXy() {
return chc[10553] ?? chd(10553, 167852, 14);
}
public static string bXZ() {
return chc[10554] ?? chd(10554, 167866, 12);
}
public static string bXz() {
return chc[10555] ?? chd(10555, 167878, 16);
}
public static string bxA() {
return chc[10556] ?? chd(10556, 167894, 12);
}
public static string bxa() {
return chc[10557] ?? chd(10557, 167906, 16);
}
public static string bxB() {
return chc[10558] ?? chd(10558, 167922, 15);
}
public static string bxb() {
return chc[10559] ?? chd(10559, 167937, 16);
}
public static string bxC() {
return chc[10560] ?? chd(10560, 167953, 16);
}
public static string bxc() {
return chc[10561] ?? chd(10561, 167969, 14);
}
public static string bxD() {
return chc[10562] ?? chd(10562, 167983, 17);
}
public static string bxd() {
return chc[10563] ?? chd(10563, 168000, 17);
}
public static string bxE() {
return chc[10564] ?? chd(10564, 168017, 15);
}
public static string bxe() {
return chc[10565] ?? chd(10565, 168032, 14);
}
public static string bxF() {
return chc[10566] ?? chd(10566, 168046, 18);
}
public static string bxf() {
return chc[10567] ?? chd(10567, 168064, 14);
}
public static string bxG() {
return chc[10568] ?? chd(10568, 168078, 13);
}
public static string bxg() {
return chc[10569] ?? chd(10569, 168091, 13);
}
public static string bxH() {
return chc[10570] ?? chd(10570, 168104, 13);
}
public static string bxh() {
return chc[10571] ?? chd(10571, 168117, 14);
}
public static string bxI() {
return chc[10572] ?? chd(10572, 168131, 13);
}
public static string bxi() {
// The slot and start rise independently. Slot 10573 is 40 above the first slot, 10533, while start
// 168144 is 563 above the first start, 167581. The gap between starts is the sum of the 40 earlier
// lengths and does not follow from the slot number.
return chc[10573] ?? chd(10573, 168144, 15);
}
public static string bxJ() {
return chc[10574] ?? chd(10574, 168159, 12);
}
public static string bxj() {
return chc[10575] ?? chd(10575, 168171, 16);
}
public static string bxK() {
return chc[10576] ?? chd(10576, 168187, 16);
}
public static string bxk() {
return chc[10577] ?? chd(10577, 168203, 15);
}
public static string bxL() {
return chc[10578] ?? chd(10578, 168218, 15);
}
public static string bxl() {
return chc[10579] ?? chd(10579, 168233, 14);
}
public static string bxM() {
return chc[10580] ?? chd(10580, 168247, 18);
}
public static string bxm() {
return chc[10581] ?? chd(10581, 168265, 13);
}
public static string bxN() {
return chc[10582] ?? chd(10582, 168278, 15);
}
public static string bxn() {
return chc[10583] ?? chd(10583, 168293, 15);
}
public static string bxO() {
return chc[10584] ?? chd(10584, 168308, 18);
}
public static string bxo() {
return chc[10585] ?? chd(10585, 168326, 15);
}
public static string bxP() {
// Length 19 from 168341 ends at 168359. bxp begins at 168360.
return chc[10586] ?? chd(10586, 168341, 19);
}
public static string bxp() {
return chc[10587] ?? chd(10587, 168360, 14);
}
public static string bxQ() {
return chc[10588] ?? chd(10588, 168374, 16);
}
public static string bxq() {
return chc[10589] ?? chd(10589, 168390, 13);
}
public static string bxR() {
return chc[10590] ?? chd(10590, 168403, 13);
}
public static string bxr() {
return chc[10591] ?? chd(10591, 168416, 13);
}
public static string bxS() {
return chc[10592] ?? chd(10592, 168429, 12);
}
public static string bxs() {
return chc[10593] ?? chd(10593, 168441, 16);
}
public static string bxT() {
return chc[10594] ?? chd(10594, 168457, 14);
}
public static string bxt() {
return chc[10595] ?? chd(10595, 168471, 15);
}
public static string bxU() {
return chc[10596] ?? chd(10596, 168486, 12);
}
public static string bxu() {
return chc[10597] ?? chd(10597, 168498, 14);
}
public static string bxV() {
// bxV asks for 20 units, among the longest here: 168512 + 20 = 168532, the start bxv passes.
// Adding a method between them while keeping spans end to end means giving it start 168532 and
// shifting every later start by its length.
return chc[10598] ?? chd(10598, 168512, 20);
}
public static string bxv() {
return chc[10599] ?? chd(10599, 168532, 17);
}
public static string bxW() {
return chc[10600] ?? chd(10600, 168549, 14);
}
public static string bxw() {
return chc[10601] ?? chd(10601, 168563, 13);
}
public static string bxX() {
return chc[10602] ?? chd(10602, 168576, 14);
}
public static string bxx() {
return chc[10603] ?? chd(10603, 168590, 13);
}
public static string bxY() {
return chc[10604] ?? chd(10604, 168603, 16);
}
public static string bxy() {
return chc[10605] ?? chd(10605, 168619, 16);
}
public static string bxZ() {
return chc[10606] ?? chd(10606, 168635, 16);
}
public static string bxz() {
return chc[10607] ?? chd(10607, 168651, 15);
}
public static string bYA() {
// Slot 10608 is read with ordinary array indexing. If chc were null, this line would throw
// NullReferenceException before chd is reached. An index past the end of chc would throw
// IndexOutOfRangeException instead.
return chc[10608] ?? chd(10608, 168666, 18);
}
public static string bYa() {
return chc[10609] ?? chd(10609, 168684, 15);
}
public static string bYB() {
return chc[10610] ?? chd(10610, 168699, 15);
}
public static string bYb() {
return chc[10611] ?? chd(10611, 168714, 18);
}
public static string bYC() {
return chc[10612] ?? chd(10612, 168732, 15);
}
public static string bYc() {
return chc[10613] ?? chd(10613, 168747, 14);
}
public static string bYD() {
return chc[10614] ?? chd(10614, 168761, 14);
}
public static string bYd() {
return chc[10615] ?? chd(10615, 168775, 17);
}
public static string bYE() {
return chc[10616] ?? chd(10616, 168792, 14);
}
public static string bYe() {
return chc[10617] ?? chd(10617, 168806, 12);
}
public static string bYF() {
return chc[10618] ?? chd(10618, 168818, 16);
}
public static string bYf() {
return chc[10619] ?? chd(10619, 168834, 15);
}
public static string bYG() {
return chc[10620] ?? chd(10620, 168849, 13);
}
public static string bYg() {
return chc[10621] ?? chd(10621, 168862, 17);
}
public static string bYH() {
return chc[10622] ?? chd(10622, 168879, 16);
}
public static string bYh() {
// bYh passes length 18 from 168895. 168895 + 18 = 168913, which bYI uses as its start. Equal
// lengths appear throughout (18 occurs many times) and carry no link between the slots that share
// them.
return chc[10623] ?? chd(10623, 168895, 18);
}
public static string bYI() {
return chc[10624] ?? chd(10624, 168913, 14);
}
public static string bYi() {
return chc[10625] ?? chd(10625, 168927, 15);
}
public static string bYJ() {
return chc[10626] ?? chd(10626, 168942, 15);
}
public static string bYj() {
return chc[10627] ?? chd(10627, 168957, 15);
}
public static string bYK() {
return chc[10628] ?? chd(10628, 168972, 17);
}
public static string bYk() {
return chc[10629] ?? chd(10629, 168989, 15);
}
public static string bYL() {
return chc[10630] ?? chd(10630, 169004, 15);
}
public static string bYl() {
return chc[10631] ?? chd(10631, 169019, 12);
}
public static string bYM() {
return chc[10632] ?? chd(10632, 169031, 13);
}
public static string bYm() {
// bYm uses length 20 from 169044, ending at 169063. bYN starts at 169064, the same step as at bxV.
return chc[10633] ?? chd(10633, 169044, 20);
}
public static string bYN() {
return chc[10634] ?? chd(10634, 169064, 16);
}
public static string bYn() {
return chc[10635] ?? chd(10635, 169080, 16);
}
public static string bYO() {
return chc[10636] ?? chd(10636, 169096, 19);
}
public static string bYo() {
return chc[10637] ?? chd(10637, 169115, 15);
}
public static string bYP() {
return chc[10638] ?? chd(10638, 169130, 15);
}
public static string bYp() {
return chc[10639] ?? chd(10639, 169145, 13);
}
public static string bYQ() {
return chc[10640] ?? chd(10640, 169158, 12);
}
public static string bYq() {
return chc[10641] ?? chd(10641, 169170, 15);
}
public static string bYR() {
return chc[10642] ?? chd(10642, 169185, 13);
}
public static string bYr() {
return chc[10643] ?? chd(10643, 169198, 14);
}
public static string bYS() {
return chc[10644] ?? chd(10644, 169212, 17);
}
public static string bYs() {
return chc[10645] ?? chd(10645, 169229, 18);
}
public static string bYT() {
return chc[10646] ?? chd(10646, 169247, 13);
}
public static string bYt() {
return chc[10647] ?? chd(10647, 169260, 12);
}
public static string bYU() {
return chc[10648] ?? chd(10648, 169272, 12);
}
public static string bYu() {
return chc[10649] ?? chd(10649, 169284, 18);
}
public static string bYV() {
return chc[10650] ?? chd(10650, 169302, 16);
}
public static string bYv() {
return chc[10651] ?? chd(10651, 169318, 16);
}
public static string bYW() {
return chc[10652] ?? chd(10652, 169334, 15);
}
public static string bYw() {
return chc[10653] ?? chd(10653, 169349, 12);
}
public static string bYX() {
return chc[10654] ?? chd(10654, 169361, 13);
}
public static string bYx() {
return chc[10655] ?? chd(10655, 169374, 16);
}
public static string bYY() {
// Shortest length in the file: 7 units from 169390, covering 169390 through 169396. byy begins at
// 169397, so even the smallest span is placed exactly against its neighbours.
return chc[10656] ?? chd(10656, 169390, 7);
}
public static string bYy() {
return chc[10657] ?? chd(10657, 169397, 13);
}
public static string bYZ() {
return chc[10658] ?? chd(10658, 169410, 18);
}
public static string bYz() {
return chc[10659] ?? chd(10659, 169428, 15);
}
public static string byA() {
return chc[10660] ?? chd(10660, 169443, 17);
}
public static string bya() {
return chc[10661] ?? chd(10661, 169460, 17);
}
public static string byB() {
return chc[10662] ?? chd(10662, 169477, 12);
}
public static string byb() {
return chc[10663] ?? chd(10663, 169489, 14);
}
public static string byC() {
return chc[10664] ?? chd(10664, 169503, 16);
}
public static string byc() {
return chc[10665] ?? chd(10665, 169519, 15);
}
public static string byD() {
return chc[10666] ?? chd(10666, 169534, 12);
}
public static string byd() {
return chc[10667] ?? chd(10667, 169546, 12);
}
public static string byE() {
return chc[10668] ?? chd(10668, 169558, 13);
}
public static string bye() {
return chc[10669] ?? chd(10669, 169571, 13);
}
public static string byF() {
return chc[10670] ?? chd(10670, 169584, 16);
}
public static string byf() {
return chc[10671] ?? chd(10671, 169600, 13);
}
public static string byG() {
return chc[10672] ?? chd(10672, 169613, 16);
}
public static string byg() {
return chc[10673] ?? chd(10673, 169629, 18);
}
public static string byH() {
return chc[10674] ?? chd(10674, 169647, 18);
}
public static string byh() {
return chc[10675] ?? chd(10675, 169665, 13);
}
public static string byI() {
// byI passes length 21 from 169678, so the span ends at 169698. byi starts at 169699.
return chc[10676] ?? chd(10676, 169678, 21);
}
public static string byi() {
return chc[10677] ?? chd(10677, 169699, 13);
}
public static string byJ() {
return chc[10678] ?? chd(10678, 169712, 14);
}
public static string byj() {
return chc[10679] ?? chd(10679, 169726, 17);
}
public static string byK() {
return chc[10680] ?? chd(10680, 169743, 14);
}
public static string byk() {
return chc[10681] ?? chd(10681, 169757, 13);
}
public static string byL() {
return chc[10682] ?? chd(10682, 169770, 12);
}
public static string byl() {
return chc[10683] ?? chd(10683, 169782, 13);
}
public static string byM() {
return chc[10684] ?? chd(10684, 169795, 18);
}
public static string bym() {
return chc[10685] ?? chd(10685, 169813, 15);
}
public static string byN() {
return chc[10686] ?? chd(10686, 169828, 15);
}
public static string byn() {
return chc[10687] ?? chd(10687, 169843, 17);
}
public static string byO() {
return chc[10688] ?? chd(10688, 169860, 13);
}
public static string byo() {
return chc[10689] ?? chd(10689, 169873, 16);
}
public static string byP() {
return chc[10690] ?? chd(10690, 169889, 17);
}
public static string byp() {
return chc[10691] ?? chd(10691, 169906, 13);
}
public static string byQ() {
return chc[10692] ?? chd(10692, 169919, 17);
}
public static string byq() {
return chc[10693] ?? chd(10693, 169936, 13);
}
public static string byR() {
return chc[10694] ?? chd(10694, 169949, 16);
}
public static string byr() {
return chc[10695] ?? chd(10695, 169965, 12);
}
public static string byS() {
return chc[10696] ?? chd(10696, 169977, 16);
}
public static string bys() {
// Slot 10697 pairs with start 169993. Adding its length of 18 reaches 170011, the start used by
// byT in the next method, which also asks for 18.
return chc[10697] ?? chd(10697, 169993, 18);
}
public static string byT() {
return chc[10698] ?? chd(10698, 170011, 18);
}
public static string byt() {
return chc[10699] ?? chd(10699, 170029, 15);
}
public static string byU() {
return chc[10700] ?? chd(10700, 170044, 12);
}
public static string byu() {
return chc[10701] ?? chd(10701, 170056, 17);
}
public static string byV() {
// byV asks for 9 units from 170073. That is the second-shortest length here, matched by bzQ at
// slot 10796. byv continues at 170082.
return chc[10702] ?? chd(10702, 170073, 9);
}
public static string byv() {
return chc[10703] ?? chd(10703, 170082, 18);
}
public static string byW() {
return chc[10704] ?? chd(10704, 170100, 14);
}
public static string byw() {
return chc[10705] ?? chd(10705, 170114, 15);
}
public static string byX() {
return chc[10706] ?? chd(10706, 170129, 12);
}
public static string byx() {
return chc[10707] ?? chd(10707, 170141, 12);
}
public static string byY() {
return chc[10708] ?? chd(10708, 170153, 14);
}
public static string byy() {
return chc[10709] ?? chd(10709, 170167, 17);
}
public static string byZ() {
return chc[10710] ?? chd(10710, 170184, 12);
}
public static string byz() {
return chc[10711] ?? chd(10711, 170196, 13);
}
public static string bZA() {
return chc[10712] ?? chd(10712, 170209, 16);
}
public static string bZa() {
return chc[10713] ?? chd(10713, 170225, 13);
}
public static string bZB() {
// Length 11 from 170238 gives the next start, 170249. Slot 10714 is returned directly if already
// filled, with no check on the value's length.
return chc[10714] ?? chd(10714, 170238, 11);
}
public static string bZb() {
return chc[10715] ?? chd(10715, 170249, 17);
}
public static string bZC() {
return chc[10716] ?? chd(10716, 170266, 19);
}
public static string bZc() {
return chc[10717] ?? chd(10717, 170285, 18);
}
public static string bZD() {
return chc[10718] ?? chd(10718, 170303, 17);
}
public static string bZd() {
return chc[10719] ?? chd(10719, 170320, 17);
}
public static string bZE() {
return chc[10720] ?? chd(10720, 170337, 16);
}
public static string bZe() {
return chc[10721] ?? chd(10721, 170353, 11);
}
public static string bZF() {
return chc[10722] ?? chd(10722, 170364, 17);
}
public static string bZf() {
return chc[10723] ?? chd(10723, 170381, 13);
}
public static string bZG() {
return chc[10724] ?? chd(10724, 170394, 17);
}
public static string bZg() {
return chc[10725] ?? chd(10725, 170411, 12);
}
public static string bZH() {
return chc[10726] ?? chd(10726, 170423, 16);
}
public static string bZh() {
return chc[10727] ?? chd(10727, 170439, 13);
}
public static string bZI() {
return chc[10728] ?? chd(10728, 170452, 12);
}
public static string bZi() {
return chc[10729] ?? chd(10729, 170464, 15);
}
public static string bZJ() {
return chc[10730] ?? chd(10730, 170479, 14);
}
public static string bZj() {
return chc[10731] ?? chd(10731, 170493, 17);
}
public static string bZK() {
return chc[10732] ?? chd(10732, 170510, 14);
}
public static string bZk() {
return chc[10733] ?? chd(10733, 170524, 12);
}
public static string bZL() {
return chc[10734] ?? chd(10734, 170536, 12);
}
public static string bZl() {
return chc[10735] ?? chd(10735, 170548, 13);
}
public static string bZM() {
return chc[10736] ?? chd(10736, 170561, 12);
}
public static string bZm() {
// Longest length in the file: 22 units from 170573, covering 170573 through 170594. bZN's start of
// 170595 confirms the step.
return chc[10737] ?? chd(10737, 170573, 22);
}
public static string bZN() {
return chc[10738] ?? chd(10738, 170595, 16);
}
public static string bZn() {
return chc[10739] ?? chd(10739, 170611, 12);
}
public static string bZO() {
return chc[10740] ?? chd(10740, 170623, 12);
}
public static string bZo() {
return chc[10741] ?? chd(10741, 170635, 14);
}
public static string bZP() {
return chc[10742] ?? chd(10742, 170649, 14);
}
public static string bZp() {
return chc[10743] ?? chd(10743, 170663, 15);
}
public static string bZQ() {
return chc[10744] ?? chd(10744, 170678, 18);
}
public static string bZq() {
return chc[10745] ?? chd(10745, 170696, 15);
}
public static string bZR() {
return chc[10746] ?? chd(10746, 170711, 16);
}
public static string bZr() {
return chc[10747] ?? chd(10747, 170727, 12);
}
public static string bZS() {
// Another length of 10: start 170739 + 10 = 170749, which bZs passes. Lengths in this file range
// only from 7 to 22.
return chc[10748] ?? chd(10748, 170739, 10);
}
public static string bZs() {
return chc[10749] ?? chd(10749, 170749, 13);
}
public static string bZT() {
return chc[10750] ?? chd(10750, 170762, 13);
}
public static string bZt() {
return chc[10751] ?? chd(10751, 170775, 12);
}
public static string bZU() {
return chc[10752] ?? chd(10752, 170787, 12);
}
public static string bZu() {
return chc[10753] ?? chd(10753, 170799, 13);
}
public static string bZV() {
return chc[10754] ?? chd(10754, 170812, 14);
}
public static string bZv() {
return chc[10755] ?? chd(10755, 170826, 12);
}
public static string bZW() {
return chc[10756] ?? chd(10756, 170838, 15);
}
public static string bZw() {
return chc[10757] ?? chd(10757, 170853, 17);
}
public static string bZX() {
return chc[10758] ?? chd(10758, 170870, 17);
}
public static string bZx() {
return chc[10759] ?? chd(10759, 170887, 13);
}
public static string bZY() {
return chc[10760] ?? chd(10760, 170900, 13);
}
public static string bZy() {
return chc[10761] ?? chd(10761, 170913, 18);
}
public static string bZZ() {
return chc[10762] ?? chd(10762, 170931, 18);
}
public static string bZz() {
return chc[10763] ?? chd(10763, 170949, 15);
}
public static string bzA() {
return chc[10764] ?? chd(10764, 170964, 13);
}
public static string bza() {
return chc[10765] ?? chd(10765, 170977, 14);
}
public static string bzB() {
return chc[10766] ?? chd(10766, 170991, 16);
}
public static string bzb() {
return chc[10767] ?? chd(10767, 171007, 18);
}
public static string bzC() {
// bzC requests 10 units from 171025, so bzc begins at 171035. Slot 10768 sits 235 past slot 10533.
return chc[10768] ?? chd(10768, 171025, 10);
}
public static string bzc() {
return chc[10769] ?? chd(10769, 171035, 16);
}
public static string bzD() {
return chc[10770] ?? chd(10770, 171051, 14);
}
public static string bzd() {
return chc[10771] ?? chd(10771, 171065, 16);
}
public static string bzE() {
return chc[10772] ?? chd(10772, 171081, 12);
}
public static string bze() {
return chc[10773] ?? chd(10773, 171093, 14);
}
public static string bzF() {
return chc[10774] ?? chd(10774, 171107, 13);
}
public static string bzf() {
return chc[10775] ?? chd(10775, 171120, 16);
}
public static string bzG() {
return chc[10776] ?? chd(10776, 171136, 12);
}
public static string bzg() {
return chc[10777] ?? chd(10777, 171148, 16);
}
public static string bzH() {
return chc[10778] ?? chd(10778, 171164, 14);
}
public static string bzh() {
return chc[10779] ?? chd(10779, 171178, 11);
}
public static string bzI() {
return chc[10780] ?? chd(10780, 171189, 18);
}
public static string bzi() {
return chc[10781] ?? chd(10781, 171207, 16);
}
public static string bzJ() {
return chc[10782] ?? chd(10782, 171223, 15);
}
public static string bzj() {
return chc[10783] ?? chd(10783, 171238, 13);
}
public static string bzK() {
return chc[10784] ?? chd(10784, 171251, 15);
}
public static string bzk() {
return chc[10785] ?? chd(10785, 171266, 13);
}
public static string bzL() {
return chc[10786] ?? chd(10786, 171279, 15);
}
public static string bzl() {
return chc[10787] ?? chd(10787, 171294, 16);
}
public static string bzM() {
return chc[10788] ?? chd(10788, 171310, 16);
}
public static string bzm() {
return chc[10789] ?? chd(10789, 171326, 16);
}
public static string bzN() {
return chc[10790] ?? chd(10790, 171342, 13);
}
public static string bzn() {
return chc[10791] ?? chd(10791, 171355, 17);
}
public static string bzO() {
return chc[10792] ?? chd(10792, 171372, 14);
}
public static string bzo() {
return chc[10793] ?? chd(10793, 171386, 14);
}
public static string bzP() {
return chc[10794] ?? chd(10794, 171400, 16);
}
public static string bzp() {
return chc[10795] ?? chd(10795, 171416, 16);
}
public static string bzQ() {
// bzQ requests 9 units from 171432, so its span ends at 171440. bzq starts at 171441.
return chc[10796] ?? chd(10796, 171432, 9);
}
public static string bzq() {
return chc[10797] ?? chd(10797, 171441, 14);
}
public static string bzR() {
return chc[10798] ?? chd(10798, 171455, 18);
}
public static string bzr() {
return chc[10799] ?? chd(10799, 171473, 12);
}
public static string bzS() {
return chc[10800] ?? chd(10800, 171485, 10);
}
public static string bzs() {
return chc[10801] ?? chd(10801, 171495, 12);
}
public static string bzT() {
return chc[10802] ?? chd(10802, 171507, 15);
}
public static string bzt() {
return chc[10803] ?? chd(10803, 171522, 12);
}
public static string bzU() {
return chc[10804] ?? chd(10804, 171534, 12);
}
public static string bzu() {
return chc[10805] ?? chd(10805, 171546, 16);
}
public static string bzV() {
return chc[10806] ?? chd(10806, 171562, 16);
}
public static string bzv() {
return chc[10807] ?? chd(10807, 171578, 16);
}
public static string bzW() {
return chc[10808] ?? chd(10808, 171594, 12);
}
public static string bzw() {
return chc[10809] ?? chd(10809, 171606, 13);
}
public static string bzX() {
return chc[10810] ?? chd(10810, 171619, 12);
}
public static string bzx() {
return chc[10811] ?? chd(10811, 171631, 14);
}
public static string bzY() {
return chc[10812] ?? chd(10812, 171645, 13);
}
public static string bzy() {
return chc[10813] ?? chd(10813, 171658, 12);
}
public static string bzZ() {
return chc[10814] ?? chd(10814, 171670, 14);
}
public static string bzz() {
return chc[10815] ?? chd(10815, 171684, 17);
}
/// <summary>
/// Slot 10816 and start 171701 follow from bzz, at 10815 with start 171684 and length 17: 171684 +
/// 17 = 171701. The chain of slots and starts continues unbroken across the change in method names.
/// </summary>
public static string CAA() {
return chc[10816] ?? chd(10816, 171701, 16);
}
public static string CAa() {
return chc[10817] ?? chd(10817, 171717, 17);
}
public static string CAB() {
return chc[10818] ?? chd(10818, 171734, 17);
}
public static string CAb() {
// CAb passes length 20 from 171751, reaching 171771, the start for CAc. Whatever chd returns is
// passed straight back to the caller.
return chc[10819] ?? chd(10819, 171751, 20);
}
public static string CAC() {
return chc[10820] ?? chd(10820, 171771, 14);
}
public static string CAc() {
return chc[10821] ?? chd(10821, 171785, 12);
}
public static string CAD() {
return chc[10822] ?? chd(10822, 171797, 16);
}
public static string CAd() {
return chc[10823] ?? chd(10823, 171813, 14);
}
public static string CAE() {
return chc[10824] ?? chd(10824, 171827, 18);
}
public static string CAe() {
return chc[10825] ?? chd(10825, 171845, 14);
}
public static string CAF() {
return chc[10826] ?? chd(10826, 171859, 16);
}
public static string CAf() {
return chc[10827] ?? chd(10827, 171875, 18);
}
public static string CAG() {
return chc[10828] ?? chd(10828, 171893, 18);
}
public static string CAg() {
return chc[10829] ?? chd(10829, 171911, 15);
}
public static string CAH() {
return chc[10830] ?? chd(10830, 171926, 18);
}
public static string CAh() {
return chc[10831] ?? chd(10831, 171944, 17);
}
public static string CAI() {
return chc[10832] ?? chd(10832, 171961, 16);
}
public static string CAi() {
return chc[10833] ?? chd(10833, 171977, 18);
}
public static string CAJ() {
return chc[10834] ?? chd(10834, 171995, 15);
}
public static string CAj() {
return chc[10835] ?? chd(10835, 172010, 16);
}
public static string CAK() {
return chc[10836] ?? chd(10836, 172026, 13);
}
public static string CAk() {
return chc[10837] ?? chd(10837, 172039, 12);
}
public static string CAL() {
return chc[10838] ?? chd(10838, 172051, 12);
}
public static string CAl() {
return chc[10839] ?? chd(10839, 172063, 12);
}
public static string CAM() {
return chc[10840] ?? chd(10840, 172075, 15);
}
public static string CAm() {
return chc[10841] ?? chd(10841, 172090, 14);
}
public static string CAN() {
return chc[10842] ?? chd(10842, 172104, 16);
}
public static string CAn() {
return chc[10843] ?? chd(10843, 172120, 13);
}
public static string CAO() {
return chc[10844] ?? chd(10844, 172133, 16);
}
public static string CAo() {
return chc[10845] ?? chd(10845, 172149, 15);
}
public static string CAP() {
return chc[10846] ?? chd(10846, 172164, 12);
}
public static string CAp() {
return chc[10847] ?? chd(10847, 172176, 15);
}
public static string CAQ() {
return chc[10848] ?? chd(10848, 172191, 18);
}
public static string CAq() {
return chc[10849] ?? chd(10849, 172209, 14);
}
public static string CAR() {
// CAR asks for 10 units from 172223. CAr starts at 172233.
return chc[10850] ?? chd(10850, 172223, 10);
}
public static string CAr() {
return chc[10851] ?? chd(10851, 172233, 13);
}
public static string CAS() {
return chc[10852] ?? chd(10852, 172246, 16);
}
public static string CAs() {
return chc[10853] ?? chd(10853, 172262, 18);
}
public static string CAT() {
return chc[10854] ?? chd(10854, 172280, 12);
}
public static string CAt() {
return chc[10855] ?? chd(10855, 172292, 14);
}
public static string CAU() {
return chc[10856] ?? chd(10856, 172306, 13);
}
public static string CAu() {
return chc[10857] ?? chd(10857, 172319, 15);
}
public static string CAV() {
return chc[10858] ?? chd(10858, 172334, 13);
}
public static string CAv() {
return chc[10859] ?? chd(10859, 172347, 14);
}
public static string CAW() {
return chc[10860] ?? chd(10860, 172361, 18);
}
public static string CAw() {
return chc[10861] ?? chd(10861, 172379, 15);
}
public static string CAX() {
return chc[10862] ?? chd(10862, 172394, 14);
}
public static string CAx() {
return chc[10863] ?? chd(10863, 172408, 14);
}
public static string CAY() {
return chc[10864] ?? chd(10864, 172422, 15);
}
public static string CAy() {
return chc[10865] ?? chd(10865, 172437, 13);
}
public static string CAZ() {
return chc[10866] ?? chd(10866, 172450, 18);
}
public static string CAz() {
return chc[10867] ?? chd(10867, 172468, 14);
}
public static string CaA() {
return chc[10868] ?? chd(10868, 172482, 18);
}
public static string Caa() {
return chc[10869] ?? chd(10869, 172500, 12);
}
public static string CaB() {
return chc[10870] ?? chd(10870, 172512, 16);
}
public static string Cab() {
return chc[10871] ?? chd(10871, 172528, 14);
}
public static string CaC() {
return chc[10872] ?? chd(10872, 172542, 17);
}
public static string Cac() {
return chc[10873] ?? chd(10873, 172559, 13);
}
public static string CaD() {
return chc[10874] ?? chd(10874, 172572, 16);
}
public static string Cad() {
// Cad uses length 21 from 172588, giving 172609 for CaE on the next method. Only the lengths 21
// and 22 exceed 20 here.
return chc[10875] ?? chd(10875, 172588, 21);
}
public static string CaE() {
return chc[10876] ?? chd(10876, 172609, 15);
}
public static string Cae() {
return chc[10877] ?? chd(10877, 172624, 16);
}
public static string CaF() {
return chc[10878] ?? chd(10878, 172640, 16);
}
public static string Caf() {
return chc[10879] ?? chd(10879, 172656, 13);
}
public static string CaG() {
// Last entry: slot 10880, start 172669, length 14, so the final span ends at 172683. The 348 slots
// together cover 172683 − 167581 = 5102 units, about 14.7 per slot. chc needs at least 10881
// entries for this read to stay in range.
return chc[10880] ?? chd(10880, 172669, 14);
}
}
}
