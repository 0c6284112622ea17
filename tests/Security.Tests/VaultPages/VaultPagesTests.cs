using System;
using System.IO;
using System.Threading;
using PWM;
using Utilizr;
using Utilizr.Info;
using Utilizr.Validation;
using Xunit;

namespace Security.Tests.VaultPages
{
    /// <summary>
    /// The master password's checks on the vault setup page: at least 8 characters, and a
    /// confirmation equal to it; the page merges both results.
    /// </summary>
    public class ValidationTests
    {
        [Fact]
        public void Password_validater_wants_the_minimum_length()
        {
            var validater = Validater.CreatePasswordValidater(minLength: 8);

            var tooShort = validater.Validate("Abc-123");
            Assert.False(tooShort.IsValid);
            Assert.Single(tooShort.Messages);
            Assert.Same(tooShort, validater.Result);

            Assert.False(validater.Validate(null).IsValid);
            var ok = validater.Validate("Abc-1234");
            Assert.True(ok.IsValid);
            Assert.Empty(ok.Messages);
        }

        [Fact]
        public void Merged_result_is_valid_only_when_both_are_and_keeps_the_messages_in_order()
        {
            string pwd = "Abc-1234";
            var confirm = new Validater(input =>
            {
                var result = new ValidationResult { IsValid = input == pwd };
                if (!result.IsValid)
                    result.Messages.Add("mismatch");
                return result;
            });
            var password = Validater.CreatePasswordValidater(8);

            var mismatch = password.Validate(pwd).MergeResult(confirm.Validate("Abc-1235"));
            Assert.False(mismatch.IsValid);
            Assert.Equal(new[] { "mismatch" }, mismatch.Messages);

            pwd = "Abc-123";
            var both = password.Validate(pwd).MergeResult(confirm.Validate("Abc-12"));
            Assert.Equal(2, both.Messages.Count);
            Assert.Equal("mismatch", both.Messages[1]);

            Assert.True(password.Validate("Abc-1234").MergeResult(new ValidationResult { IsValid = true }).IsValid);
        }
    }

    /// <summary>
    /// A new auto-lock time from the vault settings applies to the open vault. The vault lives in
    /// the data folder the Account collection sets up; each test starts without a vault file.
    /// </summary>
    [Collection("Account")]
    public class AutoLockSettingTests : IDisposable
    {
        static string VaultFile => Path.Combine(AppInfo.DataDirectory, "vault.dat");

        public AutoLockSettingTests() => File.Delete(VaultFile);

        public void Dispose() => File.Delete(VaultFile);

        [Fact]
        public void New_auto_lock_time_locks_the_open_vault()
        {
            using (var locked = new ManualResetEventSlim())
            {
                EventHandler onLocked = (s, e) => locked.Set();
                PwdManager.Locked += onLocked;
                try
                {
                    PwdManager.SetMasterPassword("Correct-Horse-42".ToSecureString());
                    PwdManager.Unlock("Correct-Horse-42".ToSecureString(), 0);
                    Assert.False(locked.Wait(100));

                    PwdManager.SetAutoLock(30);
                    Assert.True(locked.Wait(5000));
                    Assert.True(PwdManager.IsLocked);
                    PwdManager.SetAutoLock(30);   // a locked vault stays as it is
                }
                finally
                {
                    PwdManager.Locked -= onLocked;
                }
            }
        }
    }
}
