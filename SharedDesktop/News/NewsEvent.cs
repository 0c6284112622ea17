/*
 * Event data wrapping one blog feed item with shown and force-show flags.
 */
using CyleRia.Blog;
using CyleRia.Providers;
using System;

namespace SharedDesktop.News
{
    public class NewsEvent : EventArgs
    {
        // PROPERTIES
        public BlogFeedItem NewsItem { get; set; }
        public bool ShownToUser { get; set; }
        public bool ForceShow { get; set; } = false;

        /// <summary>
        /// Internal, so only this assembly can create one.
        /// </summary>
        internal NewsEvent(BlogFeedItem item)
        {
            NewsItem = item;
        }
    }
}
