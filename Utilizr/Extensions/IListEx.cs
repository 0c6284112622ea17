using System.Collections;
using System.Collections.Generic;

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

        /// <summary>
        /// An item picked at random, or the default when the list is empty.
        /// </summary>
        public static T Random<T>(this IList<T> list)
        {
            if (list == null || list.Count == 0)
                return default(T);

            return list[System.Random.Shared.Next(list.Count)];
        }
    }
}
