using System;
using System.Windows;
using System.Windows.Threading;

namespace Utilzr.WPF.Util
{
    /// <summary>
    /// Creates its value on first read, on the dispatcher's thread, since WPF objects belong to
    /// the thread that made them. A null dispatcher means the application's dispatcher.
    /// </summary>
    public class LazyLoadDispatch<T> where T : class
    {
        private readonly Func<T> _factory;
        private readonly Dispatcher _dispatcher;
        private readonly object _lock = new object();
        private T _value;

        public LazyLoadDispatch(Func<T> factory, Dispatcher dispatcher = null)
        {
            _factory = factory ?? throw new ArgumentNullException(nameof(factory));
            _dispatcher = dispatcher;
        }

        public T Value
        {
            get
            {
                lock (_lock)
                {
                    if (_value == null)
                    {
                        var dispatcher = _dispatcher ?? Application.Current?.Dispatcher;
                        _value = dispatcher == null || dispatcher.CheckAccess()
                            ? _factory()
                            : dispatcher.Invoke(_factory);
                    }
                    return _value;
                }
            }
        }
    }
}
