using System;
using System.Windows;
using System.Windows.Threading;

namespace Utilzr.WPF.Util
{
    /// <summary>
    /// A view built on first use. Where a LazyUI is the content of a ContentControl, a
    /// DataTemplate for LazyUI presents its Value.
    /// </summary>
    public class LazyUI : LazyLoadDispatch<FrameworkElement>
    {
        public LazyUI(Func<FrameworkElement> factory, Dispatcher dispatcher = null)
            : base(factory, dispatcher)
        {
        }
    }
}
