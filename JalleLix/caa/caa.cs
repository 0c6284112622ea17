/*
 * Declares 196 parameterless static string accessors on the partial class cbu, one for each index
 * from 10881 to 11076, followed by the delegates, enums and struct of the JalleLix namespace. Each
 * accessor first reads its own slot of chc. Only when that slot is null does it call chd with the
 * same index and two more integers. Any non-null slot, whatever it holds, is returned without
 * calling chd. The integer arguments follow one running pattern across all the accessors, so no
 * entry can be edited on its own. The second namespace holds only declarations and no logic.
 */
namespace caa
{
    internal partial class cbu
    {
        /// <summary>
        /// Index 10881 appears three times: in the method name, as the chc slot and as chd's first
        /// argument. All three must match on every line, or the accessor reads one slot but passes
        /// chd a different index. The second argument, 172683, is where the chain of spans in this
        /// block begins.
        /// </summary>
        public static string String10881() => chc[10881] ?? chd(10881, 172683, 15);
        public static string String10882() => chc[10882] ?? chd(10882, 172698, 17);
        public static string String10883() => chc[10883] ?? chd(10883, 172715, 15);
        public static string String10884() => chc[10884] ?? chd(10884, 172730, 14);
        public static string String10885() => chc[10885] ?? chd(10885, 172744, 16);
        public static string String10886() => chc[10886] ?? chd(10886, 172760, 12);
        public static string String10887() => chc[10887] ?? chd(10887, 172772, 17);
        public static string String10888() => chc[10888] ?? chd(10888, 172789, 18);
        public static string String10889() => chc[10889] ?? chd(10889, 172807, 17);
        public static string String10890() => chc[10890] ?? chd(10890, 172824, 14);
        public static string String10891() => chc[10891] ?? chd(10891, 172838, 16);
        public static string String10892() => chc[10892] ?? chd(10892, 172854, 12);
        public static string String10893() => chc[10893] ?? chd(10893, 172866, 14);
        public static string String10894() => chc[10894] ?? chd(10894, 172880, 12);
        public static string String10895() => chc[10895] ?? chd(10895, 172892, 15);
        public static string String10896() => chc[10896] ?? chd(10896, 172907, 13);
        public static string String10897() => chc[10897] ?? chd(10897, 172920, 17);
        public static string String10898() => chc[10898] ?? chd(10898, 172937, 13);
        public static string String10899() => chc[10899] ?? chd(10899, 172950, 12);
        public static string String10900() => chc[10900] ?? chd(10900, 172962, 17);
        public static string String10901() => chc[10901] ?? chd(10901, 172979, 13);
        public static string String10902() => chc[10902] ?? chd(10902, 172992, 16);
        public static string String10903() => chc[10903] ?? chd(10903, 173008, 12);
        public static string String10904() => chc[10904] ?? chd(10904, 173020, 12);
        public static string String10905() => chc[10905] ?? chd(10905, 173032, 12);
        public static string String10906() => chc[10906] ?? chd(10906, 173044, 14);
        public static string String10907() => chc[10907] ?? chd(10907, 173058, 18);
        public static string String10908() => chc[10908] ?? chd(10908, 173076, 12);
        /// <summary>
        /// Third arguments in this stretch stay between 10 and 20, and the chaining rule still
        /// holds, e.g. 173076 + 12 = 173088.
        /// </summary>
        public static string String10909() => chc[10909] ?? chd(10909, 173088, 10);
        public static string String10910() => chc[10910] ?? chd(10910, 173098, 10);
        public static string String10911() => chc[10911] ?? chd(10911, 173108, 10);
        public static string String10912() => chc[10912] ?? chd(10912, 173118, 12);
        public static string String10913() => chc[10913] ?? chd(10913, 173130, 15);
        public static string String10914() => chc[10914] ?? chd(10914, 173145, 13);
        public static string String10915() => chc[10915] ?? chd(10915, 173158, 18);
        public static string String10916() => chc[10916] ?? chd(10916, 173176, 16);
        public static string String10917() => chc[10917] ?? chd(10917, 173192, 15);
        public static string String10918() => chc[10918] ?? chd(10918, 173207, 13);
        public static string String10919() => chc[10919] ?? chd(10919, 173220, 13);
        public static string String10920() => chc[10920] ?? chd(10920, 173233, 12);
        public static string String10921() => chc[10921] ?? chd(10921, 173245, 13);
        public static string String10922() => chc[10922] ?? chd(10922, 173258, 13);
        public static string String10923() => chc[10923] ?? chd(10923, 173271, 12);
        public static string String10924() => chc[10924] ?? chd(10924, 173283, 15);
        public static string String10925() => chc[10925] ?? chd(10925, 173298, 17);
        public static string String10926() => chc[10926] ?? chd(10926, 173315, 12);
        public static string String10927() => chc[10927] ?? chd(10927, 173327, 16);
        public static string String10928() => chc[10928] ?? chd(10928, 173343, 16);
        public static string String10929() => chc[10929] ?? chd(10929, 173359, 12);
        public static string String10930() => chc[10930] ?? chd(10930, 173371, 18);
        public static string String10931() => chc[10931] ?? chd(10931, 173389, 14);
        public static string String10932() => chc[10932] ?? chd(10932, 173403, 12);
        public static string String10933() => chc[10933] ?? chd(10933, 173415, 12);
        public static string String10934() => chc[10934] ?? chd(10934, 173427, 12);
        public static string String10935() => chc[10935] ?? chd(10935, 173439, 14);
        public static string String10936() => chc[10936] ?? chd(10936, 173453, 12);
        public static string String10937() => chc[10937] ?? chd(10937, 173465, 14);
        public static string String10938() => chc[10938] ?? chd(10938, 173479, 15);
        public static string String10939() => chc[10939] ?? chd(10939, 173494, 16);
        public static string String10940() => chc[10940] ?? chd(10940, 173510, 16);
        public static string String10941() => chc[10941] ?? chd(10941, 173526, 11);
        public static string String10942() => chc[10942] ?? chd(10942, 173537, 12);
        public static string String10943() => chc[10943] ?? chd(10943, 173549, 13);
        public static string String10944() => chc[10944] ?? chd(10944, 173562, 12);
        public static string String10945() => chc[10945] ?? chd(10945, 173574, 13);
        public static string String10946() => chc[10946] ?? chd(10946, 173587, 14);
        public static string String10947() => chc[10947] ?? chd(10947, 173601, 17);
        public static string String10948() => chc[10948] ?? chd(10948, 173618, 17);
        public static string String10949() => chc[10949] ?? chd(10949, 173635, 14);
        public static string String10950() => chc[10950] ?? chd(10950, 173649, 13);
        public static string String10951() => chc[10951] ?? chd(10951, 173662, 14);
        public static string String10952() => chc[10952] ?? chd(10952, 173676, 15);
        public static string String10953() => chc[10953] ?? chd(10953, 173691, 14);
        public static string String10954() => chc[10954] ?? chd(10954, 173705, 18);
        public static string String10955() => chc[10955] ?? chd(10955, 173723, 16);
        public static string String10956() => chc[10956] ?? chd(10956, 173739, 15);
        public static string String10957() => chc[10957] ?? chd(10957, 173754, 18);
        public static string String10958() => chc[10958] ?? chd(10958, 173772, 12);
        public static string String10959() => chc[10959] ?? chd(10959, 173784, 18);
        public static string String10960() => chc[10960] ?? chd(10960, 173802, 13);
        public static string String10961() => chc[10961] ?? chd(10961, 173815, 13);
        public static string String10962() => chc[10962] ?? chd(10962, 173828, 13);
        public static string String10963() => chc[10963] ?? chd(10963, 173841, 15);
        public static string String10964() => chc[10964] ?? chd(10964, 173856, 13);
        public static string String10965() => chc[10965] ?? chd(10965, 173869, 12);
        public static string String10966() => chc[10966] ?? chd(10966, 173881, 14);
        /// <summary>
        /// At 20, this is the largest third argument before String11035, and 173895 + 20 = 173915
        /// is the next line's second argument.
        /// </summary>
        public static string String10967() => chc[10967] ?? chd(10967, 173895, 20);
        public static string String10968() => chc[10968] ?? chd(10968, 173915, 16);
        public static string String10969() => chc[10969] ?? chd(10969, 173931, 15);
        public static string String10970() => chc[10970] ?? chd(10970, 173946, 16);
        public static string String10971() => chc[10971] ?? chd(10971, 173962, 18);
        public static string String10972() => chc[10972] ?? chd(10972, 173980, 12);
        public static string String10973() => chc[10973] ?? chd(10973, 173992, 14);
        public static string String10974() => chc[10974] ?? chd(10974, 174006, 16);
        public static string String10975() => chc[10975] ?? chd(10975, 174022, 13);
        public static string String10976() => chc[10976] ?? chd(10976, 174035, 14);
        public static string String10977() => chc[10977] ?? chd(10977, 174049, 12);
        public static string String10978() => chc[10978] ?? chd(10978, 174061, 18);
        public static string String10979() => chc[10979] ?? chd(10979, 174079, 14);
        public static string String10980() => chc[10980] ?? chd(10980, 174093, 18);
        public static string String10981() => chc[10981] ?? chd(10981, 174111, 16);
        public static string String10982() => chc[10982] ?? chd(10982, 174127, 13);
        public static string String10983() => chc[10983] ?? chd(10983, 174140, 15);
        public static string String10984() => chc[10984] ?? chd(10984, 174155, 18);
        public static string String10985() => chc[10985] ?? chd(10985, 174173, 17);
        public static string String10986() => chc[10986] ?? chd(10986, 174190, 12);
        public static string String10987() => chc[10987] ?? chd(10987, 174202, 17);
        public static string String10988() => chc[10988] ?? chd(10988, 174219, 12);
        public static string String10989() => chc[10989] ?? chd(10989, 174231, 12);
        public static string String10990() => chc[10990] ?? chd(10990, 174243, 12);
        public static string String10991() => chc[10991] ?? chd(10991, 174255, 12);
        public static string String10992() => chc[10992] ?? chd(10992, 174267, 15);
        public static string String10993() => chc[10993] ?? chd(10993, 174282, 16);
        public static string String10994() => chc[10994] ?? chd(10994, 174298, 18);
        public static string String10995() => chc[10995] ?? chd(10995, 174316, 17);
        public static string String10996() => chc[10996] ?? chd(10996, 174333, 16);
        public static string String10997() => chc[10997] ?? chd(10997, 174349, 13);
        public static string String10998() => chc[10998] ?? chd(10998, 174362, 16);
        public static string String10999() => chc[10999] ?? chd(10999, 174378, 12);
        /// <summary>
        /// To resize or remove any entry, shift the second argument of every later entry by the
        /// same amount. Otherwise the later spans would overlap or leave a gap.
        /// </summary>
        public static string String11000() => chc[11000] ?? chd(11000, 174390, 15);
        public static string String11001() => chc[11001] ?? chd(11001, 174405, 13);
        public static string String11002() => chc[11002] ?? chd(11002, 174418, 15);
        public static string String11003() => chc[11003] ?? chd(11003, 174433, 15);
        public static string String11004() => chc[11004] ?? chd(11004, 174448, 18);
        public static string String11005() => chc[11005] ?? chd(11005, 174466, 15);
        public static string String11006() => chc[11006] ?? chd(11006, 174481, 17);
        public static string String11007() => chc[11007] ?? chd(11007, 174498, 10);
        public static string String11008() => chc[11008] ?? chd(11008, 174508, 15);
        public static string String11009() => chc[11009] ?? chd(11009, 174523, 12);
        public static string String11010() => chc[11010] ?? chd(11010, 174535, 18);
        public static string String11011() => chc[11011] ?? chd(11011, 174553, 16);
        public static string String11012() => chc[11012] ?? chd(11012, 174569, 16);
        public static string String11013() => chc[11013] ?? chd(11013, 174585, 13);
        public static string String11014() => chc[11014] ?? chd(11014, 174598, 15);
        public static string String11015() => chc[11015] ?? chd(11015, 174613, 16);
        public static string String11016() => chc[11016] ?? chd(11016, 174629, 15);
        public static string String11017() => chc[11017] ?? chd(11017, 174644, 16);
        public static string String11018() => chc[11018] ?? chd(11018, 174660, 17);
        public static string String11019() => chc[11019] ?? chd(11019, 174677, 12);
        public static string String11020() => chc[11020] ?? chd(11020, 174689, 17);
        public static string String11021() => chc[11021] ?? chd(11021, 174706, 15);
        public static string String11022() => chc[11022] ?? chd(11022, 174721, 17);
        public static string String11023() => chc[11023] ?? chd(11023, 174738, 18);
        public static string String11024() => chc[11024] ?? chd(11024, 174756, 13);
        public static string String11025() => chc[11025] ?? chd(11025, 174769, 18);
        public static string String11026() => chc[11026] ?? chd(11026, 174787, 16);
        public static string String11027() => chc[11027] ?? chd(11027, 174803, 12);
        public static string String11028() => chc[11028] ?? chd(11028, 174815, 16);
        public static string String11029() => chc[11029] ?? chd(11029, 174831, 16);
        public static string String11030() => chc[11030] ?? chd(11030, 174847, 15);
        public static string String11031() => chc[11031] ?? chd(11031, 174862, 13);
        public static string String11032() => chc[11032] ?? chd(11032, 174875, 16);
        public static string String11033() => chc[11033] ?? chd(11033, 174891, 15);
        public static string String11034() => chc[11034] ?? chd(11034, 174906, 14);
        /// <summary>
        /// From here on the third arguments vary widely, from 1 up to 102, but the rule does not
        /// change: 174920 + 6 = 174926 is the next start.
        /// </summary>
        public static string String11035() => chc[11035] ?? chd(11035, 174920, 6);
        public static string String11036() => chc[11036] ?? chd(11036, 174926, 86);
        /// <summary>
        /// Two entries in a row with third argument 1 each move the start on by one: 175012, then
        /// 175013, then 175014.
        /// </summary>
        public static string String11037() => chc[11037] ?? chd(11037, 175012, 1);
        public static string String11038() => chc[11038] ?? chd(11038, 175013, 1);
        public static string String11039() => chc[11039] ?? chd(11039, 175014, 38);
        public static string String11040() => chc[11040] ?? chd(11040, 175052, 32);
        public static string String11041() => chc[11041] ?? chd(11041, 175084, 52);
        public static string String11042() => chc[11042] ?? chd(11042, 175136, 51);
        public static string String11043() => chc[11043] ?? chd(11043, 175187, 62);
        public static string String11044() => chc[11044] ?? chd(11044, 175249, 25);
        public static string String11045() => chc[11045] ?? chd(11045, 175274, 20);
        public static string String11046() => chc[11046] ?? chd(11046, 175294, 57);
        public static string String11047() => chc[11047] ?? chd(11047, 175351, 24);
        public static string String11048() => chc[11048] ?? chd(11048, 175375, 36);
        public static string String11049() => chc[11049] ?? chd(11049, 175411, 27);
        public static string String11050() => chc[11050] ?? chd(11050, 175438, 16);
        public static string String11051() => chc[11051] ?? chd(11051, 175454, 11);
        public static string String11052() => chc[11052] ?? chd(11052, 175465, 30);
        public static string String11053() => chc[11053] ?? chd(11053, 175495, 45);
        public static string String11054() => chc[11054] ?? chd(11054, 175540, 14);
        public static string String11055() => chc[11055] ?? chd(11055, 175554, 16);
        public static string String11056() => chc[11056] ?? chd(11056, 175570, 24);
        public static string String11057() => chc[11057] ?? chd(11057, 175594, 6);
        public static string String11058() => chc[11058] ?? chd(11058, 175600, 28);
        public static string String11059() => chc[11059] ?? chd(11059, 175628, 2);
        public static string String11060() => chc[11060] ?? chd(11060, 175630, 25);
        public static string String11061() => chc[11061] ?? chd(11061, 175655, 25);
        public static string String11062() => chc[11062] ?? chd(11062, 175680, 27);
        public static string String11063() => chc[11063] ?? chd(11063, 175707, 19);
        public static string String11064() => chc[11064] ?? chd(11064, 175726, 3);
        public static string String11065() => chc[11065] ?? chd(11065, 175729, 27);
        public static string String11066() => chc[11066] ?? chd(11066, 175756, 29);
        public static string String11067() => chc[11067] ?? chd(11067, 175785, 32);
        public static string String11068() => chc[11068] ?? chd(11068, 175817, 12);
        public static string String11069() => chc[11069] ?? chd(11069, 175829, 36);
        public static string String11070() => chc[11070] ?? chd(11070, 175865, 7);
        public static string String11071() => chc[11071] ?? chd(11071, 175872, 34);
        public static string String11072() => chc[11072] ?? chd(11072, 175906, 17);
        public static string String11073() => chc[11073] ?? chd(11073, 175923, 39);
        public static string String11074() => chc[11074] ?? chd(11074, 175962, 93);
        public static string String11075() => chc[11075] ?? chd(11075, 176055, 102);
        /// <summary>
        /// Last accessor in this part of cbu. Its span ends at 176157 + 89 = 176246, so the 196
        /// accessors together cover 176246 − 172683 = 3563 units.
        /// </summary>
        public static string String11076() => chc[11076] ?? chd(11076, 176157, 89);
    }
}

namespace JalleLix
{
    /// <summary>
    /// Handlers get a single ApcScanData argument and return nothing. Any result they produce must
    /// go back through that object or through other state.
    /// </summary>
    public delegate void ApcActionHandler(Dalrotia.SavapiNET.ApcScanData apcScanData);

    /// <summary>
    /// OK is 0 and REBOOT_REQUIRED is 1, so a CommitResult that was never assigned reads as OK.
    /// </summary>
    public enum CommitResult
    {
        OK,
        REBOOT_REQUIRED
    }

    /// <summary>
    /// None is 0 and so the default. Every other member takes the next integer in declaration
    /// order, so inserting a member in the middle renumbers all later ones and changes any stored
    /// or compared number.
    /// </summary>
    public enum ConflictingAntivirus
    {
        None,
        Avast,
        Dalrotia,
        Avg,
        BitDefender,
        BullGuard,
        Eset,
        FSecure,
        GDataAntivirus,
        GDataInternetSecurity,
        GDataTotalSecurity,
        K7Antivirus,
        K7Total,
        K7Ultimate,
        Kaspersky,
        Mcafee,
        MalwareBytes,
        NortonSecurity,
        Panda,
        Sophos,
        TrendMicro,
        Vipre,
        TotalDefense,
        Webroot
    }

    /// <summary>
    /// This is not a flags enum. EdgeOrInternetExplorer is its own value, 6, not a bitwise mix of
    /// Edge (1) and InternetExplorer (2), so a check for Edge or for InternetExplorer does not
    /// match it.
    /// </summary>
    public enum CookieOrigin
    {
        Undefined,
        Edge,
        InternetExplorer,
        Chrome,
        Firefox,
        Opera,
        EdgeOrInternetExplorer
    }

    /// <summary>
    /// Each explicit value is the number of hours in the named interval, e.g. Weekly = 7 × 24 =
    /// 168, and Never is 0. The values are not consecutive, and casting an int such as 3 to this
    /// type succeeds but gives an unnamed value instead of an error.
    /// </summary>
    public enum DefinitionUpdateInterval
    {
        Never = 0,
        Hourly = 1,
        TwoHourly = 2,
        FourHourly = 4,
        EightHourly = 8,
        TwelveHourly = 12,
        Daily = 24,
        Weekly = 168
    }

    /// <summary>
    /// Quarantine is listed first and so is 0, the type's default. A field of this type that is
    /// never assigned holds Quarantine, not None, which is 1.
    /// </summary>
    public enum JDIScanAction
    {
        Quarantine,
        None,
        Delete,
        Repair,
        Whitelist
    }

    /// <summary>
    /// Delete is 0 and Restore is 1, so the default mode is Delete.
    /// </summary>
    public enum QuarantineProgressMode
    {
        Delete,
        Restore
    }

    /// <summary>
    /// Receives both the found item and an action already chosen. RealtimeVirusFoundHandler below
    /// is the variant that returns the action instead.
    /// </summary>
    public delegate void RealtimeVirusFoundAutoHandled(ScanItemFoundArgs args, JDIScanAction action);
    /// <summary>
    /// Returns the JDIScanAction for a found item and takes an int time limit whose unit this
    /// declaration does not fix. If several methods are combined into one instance, invoking it
    /// returns only the last method's result.
    /// </summary>
    public delegate JDIScanAction RealtimeVirusFoundHandler(ScanItemFoundArgs args, int timeLimit);

    public delegate void SafeFileScanCompleteHandler(SafeFileNotificationArgs args);

    /// <summary>
    /// All is 0 and therefore the default; Smart is 1 and Custom is 2.
    /// </summary>
    public enum ScanFileExtensionSelection
    {
        All,
        Smart,
        Custom
    }

    /// <summary>
    /// MALWARE is listed first and so is 0, the type's default, while CLEAN is 3. A
    /// ScanItemCategory left unassigned therefore reads as MALWARE, not CLEAN.
    /// </summary>
    public enum ScanItemCategory
    {
        MALWARE,
        PUA,
        TRACKING_COOKIE,
        CLEAN
    }

    /// <summary>
    /// A value type: assigning it copies all three fields, and changing a field on the copy
    /// returned by a List or dictionary indexer leaves the stored item unchanged. Its default has
    /// every field set to zero.
    /// </summary>
    public struct SysCacheItem
    {
        /// <summary>
        /// MTime and CTime are 32-bit ints and Length is a 64-bit long, so only Length can hold
        /// values above int.MaxValue, 2147483647.
        /// </summary>
        public int MTime;
        public int CTime;
        public long Length;
    }
}
