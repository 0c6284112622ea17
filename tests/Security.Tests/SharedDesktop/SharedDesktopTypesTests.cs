using System.Collections.Generic;
using System.IO;
using SharedDesktop.Model;
using SharedDesktop.Notifications.EventArgs;
using Xunit;

namespace Security.Tests.SharedDesktop
{
    public class SharedDesktopTypesTests
    {
        class Toast : AbstractToastNotificationEventArgs
        {
            public Toast() : base("key") { }
            /// <summary>
            /// This exposes the protected OnPropertyChanged to the test.
            /// </summary>
            public void Raise(params string[] names) => OnPropertyChanged(names);
        }

        [Fact]
        public void Cached_result_exists_only_for_a_present_file_and_toast_args_raise_each_name_in_order()
        {
            var file = Path.GetTempFileName();
            Assert.True(new AVCachedResultItem { FilePath = file }.Exists());
            File.Delete(file);
            Assert.False(new AVCachedResultItem { FilePath = file }.Exists());
            // An item with no path reports false rather than throwing.
            Assert.False(new AVCachedResultItem().Exists());

            var toast = new Toast();
            var raised = new List<string>();
            toast.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            // Calling with no names raises nothing. Given names are raised one by one, in the
            // order given.
            toast.Raise();
            toast.Raise("B", "A");
            Assert.Equal(new[] { "B", "A" }, raised);
        }
    }
}
