using System;
using System.Threading;
using System.Threading.Tasks;

namespace Utilizr.Async
{
    public delegate void Action();

    /// <summary>
    /// Runs work on the thread pool in the Begin/End pattern: EndExecute waits for the work and
    /// rethrows what it threw.
    /// </summary>
    public static class AsyncHelper
    {
        public static IAsyncResult BeginExecute(System.Action action, AsyncCallback callback = null)
        {
            var task = Task.Run(action);
            if (callback != null)
                task.ContinueWith(t => callback(t));
            return task;
        }

        /// <summary>
        /// As above; longRunning gives the work its own thread, for work that blocks for long, and
        /// state comes back as the result's AsyncState.
        /// </summary>
        public static IAsyncResult BeginExecute(System.Action action, AsyncCallback callback, bool longRunning, object state)
        {
            var task = Task.Factory.StartNew(_ => action(), state, CancellationToken.None,
                longRunning ? TaskCreationOptions.LongRunning : TaskCreationOptions.None, TaskScheduler.Default);
            if (callback != null)
                task.ContinueWith(t => callback(t));
            return task;
        }

        public static void EndExecute(IAsyncResult asyncResult)
        {
            ((Task)asyncResult).GetAwaiter().GetResult();
        }
    }
}
