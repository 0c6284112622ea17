using System.Runtime.CompilerServices;

namespace caa
{
    /// <summary>
    /// The cache array and the lookup method the accessors of cbu read. No entry data ships, so
    /// the lookup decodes nothing: it hands back the calling accessor's name as the entry's key.
    /// </summary>
    internal partial class cbu
    {
        internal static string[] chc = new string[10881];

        private static string chd(int index, int offset, int length, [CallerMemberName] string key = null)
        {
            return chc[index] = key;
        }
    }
}
