using System.Collections;

namespace Utilizr.Extensions
{
    public static class IListEx
    {
        /// <summary>
        /// Wraps an index past either end of the list round to the other end, e.g. -1 gives the last
        /// item's index.
        /// </summary>
        public static int WrappedIndex(IList list, int index)
        {
            if (list == null || list.Count == 0)
                return 0;

            var wrapped = index % list.Count;
            return wrapped < 0 ? wrapped + list.Count : wrapped;
        }
    }
}
