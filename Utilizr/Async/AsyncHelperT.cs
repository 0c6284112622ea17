using System;
using System.Threading.Tasks;

namespace Utilizr.Async
{
    /// <summary>
    /// Runs work that returns a value on the thread pool in the Begin/End pattern: EndExecute
    /// waits for the work and gives its value, or rethrows what it threw.
    /// </summary>
    public static class AsyncHelper<T>
    {
        public static IAsyncResult BeginExecute(Func<T> func, AsyncCallback callback = null)
        {
            var task = Task.Run(func);
            if (callback != null)
                task.ContinueWith(t => callback(t));
            return task;
        }

        public static T EndExecute(IAsyncResult asyncResult)
        {
            return ((Task<T>)asyncResult).GetAwaiter().GetResult();
        }
    }
}
