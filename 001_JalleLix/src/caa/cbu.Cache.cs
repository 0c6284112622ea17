namespace caa
{
    /// <summary>
    /// The declarations the accessors of cbu read: the cache array, the packed bytes and the lookup
    /// method, in the form of the other string tables. No entry data ships with this part, so the
    /// byte array stays unassigned here.
    /// </summary>
    internal partial class cbu
    {
        internal static byte[] chb;
        internal static string[] chc;

        private static string chd(int index, int offset, int length)
        {
            var value = System.Text.Encoding.UTF8.GetString(chb, offset, length); chc[index] = value; return value;
        }
    }
}
