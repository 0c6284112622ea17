using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using PasswordExtension.IPC;
using PasswordExtension.Model;
using PasswordExtension.Native.Messages;
using PasswordExtension.Service.IPC;
using PWM;
using UiPath.CoreIpc;
using Utilizr;
using Utilizr.IPC;
using Utilizr.Info;
using Xunit;

namespace Security.Tests.Vault
{
    /// <summary>
    /// The app's own subclass is in the WPF assembly; this one gives the four abstract members.
    /// </summary>
    class TestPwdExtService : AbstractPwdExtService
    {
        /// <summary>
        /// LoggedIn sets the login state the service reports. AppShown counts requests to show the
        /// vault in the app.
        /// </summary>
        public bool LoggedIn = true;
        public int AppShown;
        readonly ServiceCallbackManager<IPwdExtServiceCallbacks> _callbacks = new ServiceCallbackManager<IPwdExtServiceCallbacks>();

        protected override bool IsLoggedIn => LoggedIn;
        protected override void InvokeAll(Action<IPwdExtServiceCallbacks> action) => _callbacks.InvokeAll(action);
        protected override void ShowPasswordVaultOnApp(params string[] extraArgs) => AppShown++;

        /// <summary>
        /// The caller's message is recorded so later callbacks reach that subscriber.
        /// </summary>
        public override Task RegisterForCallbacks(Message message)
        {
            _callbacks.AddSubscriber(message);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The extension's side: records each callback by name with its arguments.
    /// </summary>
    public class CallbackSink : IPwdExtServiceCallbacks
    {
        /// <summary>
        /// The callbacks arrive from the pipe on another thread. The blocking collection lets Next
        /// wait up to 5000 ms for one.
        /// </summary>
        readonly BlockingCollection<(string Name, object[] Args)> _calls = new BlockingCollection<(string, object[])>();

        /// <summary>
        /// Callbacks are taken strictly in arrival order, and a different name fails the test. So
        /// each test must consume every callback it triggers, in order.
        /// </summary>
        public object[] Next(string name)
        {
            Assert.True(_calls.TryTake(out var call, 5000), "no callback " + name);
            Assert.Equal(name, call.Name);
            return call.Args;
        }

        public void OnCriticalError(BaseMessage srcMsg, string error) => _calls.Add((nameof(OnCriticalError), new object[] { error }));
        public void OnCrcNeeded(BaseMessage srcMsg) => _calls.Add((nameof(OnCrcNeeded), new object[0]));
        public void OnLoginNeeded(BaseMessage srcMsg) => _calls.Add((nameof(OnLoginNeeded), new object[0]));
        public void OnMatchedDomains(DomainListMessage srcMsg, List<DomainListItem> items) => _calls.Add((nameof(OnMatchedDomains), new object[] { items }));
        public void OnPassword(PasswordMessage srcMsg, string password, string username) => _calls.Add((nameof(OnPassword), new object[] { password, username }));
        public void OnUnlockRequired(BaseMessage srcMsg) => _calls.Add((nameof(OnUnlockRequired), new object[0]));
        public void OnUnlockAttempted(UnlockAttemptMessage srcMsg, bool pwdVaultLocked, string password = null, string username = null)
            => _calls.Add((nameof(OnUnlockAttempted), new object[] { pwdVaultLocked, password, username }));
        public void OnLockStateCheck(LockStateCheckMessage srcMsg, bool isLocked) => _calls.Add((nameof(OnLockStateCheck), new object[] { isLocked }));
        public void OnCreatedEntry(CreateEntryMessage srcMsg, string password) => _calls.Add((nameof(OnCreatedEntry), new object[] { password }));
        public void OnHasEntry(HasEntryMessage srcMsg, bool existsInVault, string[] existsInVaultWithDifferentPasswordIDs = null)
            => _calls.Add((nameof(OnHasEntry), new object[] { existsInVault, existsInVaultWithDifferentPasswordIDs }));
        public void OnSaveDiscoveredEntry(SaveDiscoveredEntryMessage srcMsg, bool savedSuccessfully, string errorMessage = null)
            => _calls.Add((nameof(OnSaveDiscoveredEntry), new object[] { savedSuccessfully, errorMessage }));
        public void OnUpdateDiscoveredEntry(UpdateDiscoveredEntryMessage srcMsg, bool updatedSuccessfully, string errorMessage = null)
            => _calls.Add((nameof(OnUpdateDiscoveredEntry), new object[] { updatedSuccessfully, errorMessage }));
    }

    /// <summary>
    /// The vault is static and lives in the data folder, which the Account collection sets up and
    /// runs one test at a time in; each test starts without a vault file.
    /// </summary>
    [Collection("Account")]
    public class VaultTests : IDisposable
    {
        const string Master = "Correct-Horse-42";
        readonly string _dir = Path.Combine(Path.GetTempPath(), "chrome-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Each instance uses its own pipe, so hosts from different tests never collide.
        /// </summary>
        readonly string _pipe = "pwdext-" + Guid.NewGuid().ToString("N").Substring(0, 12);
        readonly TestPwdExtService _service = new TestPwdExtService();
        readonly ServiceHost _host;
        readonly CallbackSink _sink = new CallbackSink();
        readonly NamedPipeClient<IPwdExtService> _client;
        IPwdExtService Ext => _client.Proxy;
        static string VaultFile => Path.Combine(AppInfo.DataDirectory, "vault.dat");

        public VaultTests()
        {
            // File.Delete does not throw when the file is missing, so this is fine on a first run.
            File.Delete(VaultFile);
            _host = new ServiceHost(_pipe).AddEndpoint<IPwdExtService>(_service);
            _host.Start();
            _client = new NamedPipeClient<IPwdExtService>(_pipe, _sink);
            // Registration finishes before any test call, so callbacks have a subscriber from the
            // first request on.
            _client.Proxy.RegisterForCallbacks().Wait();
        }

        public void Dispose()
        {
            // The client is closed before the host. The vault file is removed last, so the next
            // test in the collection starts without one.
            _client.Dispose();
            _host.Dispose();
            File.Delete(VaultFile);
            if (Directory.Exists(_dir))
                Directory.Delete(_dir, true);
        }

        /// <summary>
        /// The lock here comes from the auto-lock timer started by Unlock, not from a direct call.
        /// The handler is removed afterwards because Locked is static.
        /// </summary>
        static void LockByAutoLock()
        {
            using (var locked = new ManualResetEventSlim())
            {
                EventHandler onLocked = (s, e) => locked.Set();
                PwdManager.Locked += onLocked;
                PwdManager.Unlock(Master.ToSecureString(), 30);
                Assert.True(locked.Wait(5000));
                PwdManager.Locked -= onLocked;
            }
            Assert.True(PwdManager.IsLocked);
        }

        [Fact]
        public async Task Requests_wait_for_login_master_password_and_unlock()
        {
            Assert.True(await Ext.IsAlive());
            // The checks go in this order: login first, then the master password, then the lock
            // state. Each step below clears one check to reach the next callback.
            _service.LoggedIn = false;
            await Ext.GetPassword(new PasswordMessage { Id = "x" });
            _sink.Next(nameof(IPwdExtServiceCallbacks.OnLoginNeeded));

            _service.LoggedIn = true;
            await Ext.GetPassword(new PasswordMessage { Id = "x" });
            _sink.Next(nameof(IPwdExtServiceCallbacks.OnCrcNeeded));
            // Asking for the master password also shows the vault in the app, once.
            Assert.Equal(1, _service.AppShown);

            // A vault that has a master password but is locked answers with OnUnlockRequired.
            PwdManager.SetMasterPassword(Master.ToSecureString());
            LockByAutoLock();
            await Ext.GetPassword(new PasswordMessage { Id = "x" });
            _sink.Next(nameof(IPwdExtServiceCallbacks.OnUnlockRequired));
            await Ext.PasswordVaultLockCheck();
            // Callback arguments arrive as object[], and index 0 is isLocked.
            Assert.Equal(true, _sink.Next(nameof(IPwdExtServiceCallbacks.OnLockStateCheck))[0]);
        }

        [Fact]
        public async Task Created_entry_is_matched_and_answered_and_unlock_needs_the_right_password()
        {
            PwdManager.SetMasterPassword(Master.ToSecureString());
            await Ext.CreateEntry(new CreateEntryMessage { Domain = "example.com", Username = "ann" });
            var generated = (string)_sink.Next(nameof(IPwdExtServiceCallbacks.OnCreatedEntry))[0];
            // A created entry gets a generated 16-character password, returned through
            // OnCreatedEntry.
            Assert.Equal(16, generated.Length);

            await Ext.GetMatchedDomains(new DomainListMessage { Domains = new List<string> { "www.Example.com", "other.org" } });
            var item = Assert.Single((List<DomainListItem>)_sink.Next(nameof(IPwdExtServiceCallbacks.OnMatchedDomains))[0]);
            Assert.Equal("ann", item.Username);

            await Ext.GetPassword(new PasswordMessage { Id = item.Id });
            Assert.Equal(new object[] { generated, "ann" }, _sink.Next(nameof(IPwdExtServiceCallbacks.OnPassword)));
            // An unknown id is answered with OnCriticalError rather than OnPassword.
            await Ext.GetPassword(new PasswordMessage { Id = "missing" });
            _sink.Next(nameof(IPwdExtServiceCallbacks.OnCriticalError));

            LockByAutoLock();
            await Ext.AttemptPasswordVaultUnlock(new UnlockAttemptMessage { MasterPassword = "wrong", Id = item.Id });
            // A wrong master password leaves the vault locked and returns no credentials. The
            // right one unlocks it and returns the entry for item.Id.
            Assert.Equal(new object[] { true, null, null }, _sink.Next(nameof(IPwdExtServiceCallbacks.OnUnlockAttempted)));
            await Ext.AttemptPasswordVaultUnlock(new UnlockAttemptMessage { MasterPassword = Master, Id = item.Id });
            Assert.Equal(new object[] { false, generated, "ann" }, _sink.Next(nameof(IPwdExtServiceCallbacks.OnUnlockAttempted)));
            Assert.False(PwdManager.IsLocked);
        }

        [Fact]
        public async Task Discovered_entries_are_saved_and_updated()
        {
            PwdManager.SetMasterPassword(Master.ToSecureString());
            await Ext.SaveDiscoveredEntry(new SaveDiscoveredEntryMessage { Domain = "shop.net", Username = "bo", Password = "old-pass" });
            Assert.Equal(true, _sink.Next(nameof(IPwdExtServiceCallbacks.OnSaveDiscoveredEntry))[0]);

            await Ext.HasEntry(new HasEntryMessage { Domain = "shop.net", Username = "bo", Password = "new-pass" });
            // Same domain and user but a different password is not a match. The id of the entry
            // holding the old password comes back instead.
            var has = _sink.Next(nameof(IPwdExtServiceCallbacks.OnHasEntry));
            Assert.Equal(false, has[0]);
            var ids = (string[])has[1];
            Assert.Single(ids);

            await Ext.UpdateDiscoveredEntries(new UpdateDiscoveredEntryMessage { Ids = ids, Password = "new-pass" });
            Assert.Equal(true, _sink.Next(nameof(IPwdExtServiceCallbacks.OnUpdateDiscoveredEntry))[0]);
            await Ext.HasEntry(new HasEntryMessage { Domain = "shop.net", Username = "bo", Password = "new-pass" });
            // After the update the entry matches exactly, and the list of differing ids is null.
            Assert.Equal(new object[] { true, null }, _sink.Next(nameof(IPwdExtServiceCallbacks.OnHasEntry)));

            // An unknown id makes the update report failure.
            await Ext.UpdateDiscoveredEntries(new UpdateDiscoveredEntryMessage { Ids = new[] { "gone" }, Password = "x" });
            Assert.Equal(false, _sink.Next(nameof(IPwdExtServiceCallbacks.OnUpdateDiscoveredEntry))[0]);
        }

        [Fact]
        public void Vault_file_is_encrypted_and_rejects_a_wrong_password()
        {
            PwdManager.SetMasterPassword(Master.ToSecureString());
            PwdManager.AddEntry("bank.com", "cy", "s3cret-Plain");
            // This reads the raw file: neither the password nor the domain may appear in it as
            // plain text.
            string file = File.ReadAllText(VaultFile);
            Assert.DoesNotContain("s3cret-Plain", file);
            Assert.DoesNotContain("bank.com", file);

            LockByAutoLock();
            // A wrong password throws and leaves the vault locked. While it is locked, GetEntries
            // throws InvalidOperationException.
            Assert.Throws<InvalidCredentialException>(() => PwdManager.Unlock("wrong".ToSecureString(), 0));
            Assert.True(PwdManager.IsLocked);
            Assert.Throws<InvalidOperationException>(() => PwdManager.GetEntries());
            PwdManager.Unlock(Master.ToSecureString(), 0);
            Assert.Equal("s3cret-Plain", Assert.Single(PwdManager.GetEntries()).Password);
        }

        [Fact]
        public void Chrome_logins_are_counted_but_no_key_is_found_off_windows()
        {
            string userData = Path.Combine(_dir, "xdg", "Google", "Chrome", "User Data");
            Directory.CreateDirectory(Path.Combine(userData, "Default"));
            File.WriteAllText(Path.Combine(userData, "Local State"), "{\"os_crypt\":{\"encrypted_key\":\"" + Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("DPAPIkey")) + "\"}}");
            // With Pooling=False the SQLite file is released on dispose. Otherwise a pooled
            // connection could keep it open when Dispose deletes the folder.
            using (var db = new SqliteConnection("Data Source=" + Path.Combine(userData, "Default", "Login Data") + ";Pooling=False"))
            {
                db.Open();
                var cmd = db.CreateCommand();
                // The third row has blacklisted_by_user set and no username. The count below is
                // therefore 2.
                cmd.CommandText = "CREATE TABLE logins (origin_url TEXT, username_value TEXT, password_value BLOB, blacklisted_by_user INTEGER);" +
                    "INSERT INTO logins VALUES ('https://a.com/', 'u1', x'7631300000', 0), ('https://b.com/', 'u2', x'7631300000', 0), ('https://c.com/', '', x'', 1);";
                cmd.ExecuteNonQuery();
            }
            string xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            // This points the Chrome lookup at the temp profile. The old value is restored in
            // finally, and a null value clears the variable.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(_dir, "xdg"));
            try
            {
                Assert.Equal(2, ChromeImporter.GetChromePasswordCount());
                // The key on disk is found only on Windows.
                Assert.Equal(OperatingSystem.IsWindows(), ChromeImporter.HasEncyptionKeyOnDisk());
                PwdManager.SetMasterPassword(Master.ToSecureString());
                Assert.Throws<InvalidOperationException>(() => PwdManager.ImportFromChrome((done, total) => { }));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
            }
        }
    }
}
