using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Branding.Desktop;
using CyleRia;
using Engine.Win;
using GetText;
using GUI.Win.Notifications.Args;
using SharedDesktop.Notifications.EventArgs;
using SharedDesktop.Website;
using Utilizr;

namespace GUI.Win.Notifications
{
    /// <summary>
    /// The tray popup: a small window at the bottom right of the screen with the notice's title,
    /// text and buttons. A click on a plain notice runs its click action; a notice with a timeout
    /// closes by itself.
    /// </summary>
    public class TrayPopup : Window
    {
        private readonly StackPanel _panel = new StackPanel { Margin = new Thickness(12) };
        private bool _closed;

        public TrayPopup(AbstractToastNotificationEventArgs args)
        {
            Title = Loadable<Config>.Instance.BrandDisplayName;
            Width = 360;
            SizeToContent = SizeToContent.Height;
            WindowStyle = WindowStyle.ToolWindow;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            // The popup appears without taking focus from the window the user is working in.
            ShowActivated = false;
            Topmost = true;
            Content = _panel;
            Closed += (s, e) => _closed = true;
            // ActualWidth and ActualHeight are only known once layout is done. The popup keeps a
            // 12 px gap from the work area's bottom right; with a right edge of 1920 and a width
            // of 360, Left is 1548.
            Loaded += (s, e) =>
            {
                Left = SystemParameters.WorkArea.Right - ActualWidth - 12;
                Top = SystemParameters.WorkArea.Bottom - ActualHeight - 12;
            };

            // The first case that matches wins, so a more specific type must come before its base
            // type.
            switch (args)
            {
                case DefaultActionableNotificationEventArgs actionable:
                    AddText(actionable.Title, actionable.Subtitle, actionable.Text);
                    AddButton(actionable.ButtonText, actionable.ButtonAction);
                    // A null close text adds no button.
                    AddButton(actionable.CloseButtonText, actionable.CloseButtonCallback);
                    break;
                case DefaultNotificationEventArgs plain:
                    if (plain.HasRedBanner)
                        _panel.Children.Add(new Border { Background = Brushes.Red, Height = 4 });
                    AddText(plain.Title, plain.Text);
                    // The whole window only reacts to a click when there is an action to run.
                    if (plain.ClickAction != null)
                        MouseLeftButtonUp += (s, e) => Run(plain.ClickAction);
                    break;
                case EvaluationTrayNotificationArgs evaluation:
                    // Read once, so the day count stays fixed while the popup is open.
                    var days = Loadable<CyleRia.User.Account>.Instance.DaysUntilExpiry;
                    AddText(L._ip("Your evaluation ends in {0} day", "Your evaluation ends in {0} days", () => days, () => L.args(days)),
                        L._i("Try it before it ends: {0}", () => L.args(evaluation.CountdownMode)));
                    AddButton(L._i("Upgrade now"), () => SSApp.AppState.WebsiteLinks.LoginToWebsite(SS_URL.UPGRADE,
                        SS_URL_ORIGIN.WIN_GUIV2_TRAY_NOTIFICATION_EVALUATION_ENDING));
                    break;
                case ExpiredNotificationArgs expired:
                    bool paid = expired.ExpiredMode == ExpiredNotificationArgs.Mode.ExpiredPaid;
                    AddText(paid ? L._i("Your subscription has expired") : L._i("Your evaluation has expired"),
                        L._i("Your computer is no longer protected."));
                    AddButton(paid ? L._i("Renew now") : L._i("Upgrade now"), () => SSApp.AppState.WebsiteLinks.LoginToWebsite(
                        paid ? SS_URL.RENEWAL : SS_URL.UPGRADE,
                        paid ? SS_URL_ORIGIN.WIN_GUIV2_TRAY_NOTIFICATION_RENEWAL : SS_URL_ORIGIN.WIN_GUIV2_TRAY_NOTIFICATION_EVALUATION_EXPIRED));
                    break;
                case FirstThreatNotificationEventArgs threat:
                    AddText(threat.IsMalware ? L._i("Threat detected") : L._i("Unwanted item detected"),
                        L._i("{0} in {1}", () => L.args(threat.ThreatType, threat.FilePath)));
                    break;
                default:
                    AddText(L._i(args.KeyName));
                    break;
            }

            // Always added last. Its null action only closes the popup.
            AddButton(L._i("Close"), null);

            // Without a timeout the popup stays until the user closes it.
            if (args.TimeoutMs.HasValue)
            {
                var timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(args.TimeoutMs.Value) };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    // The user may already have closed the popup before the timer fires.
                    if (!_closed)
                        Close();
                };
                timer.Start();
            }
        }

        private void AddText(params ITranslatable[] lines)
        {
            // The first line that is not null is bold, and null lines are skipped. For a notice
            // with no title, its subtitle or text becomes the bold line.
            bool first = true;
            foreach (var line in lines)
            {
                if (line == null)
                    continue;
                _panel.Children.Add(new TextBlock
                {
                    Text = line.Translation,
                    TextWrapping = TextWrapping.Wrap,
                    FontWeight = first ? FontWeights.Bold : FontWeights.Normal,
                    Margin = new Thickness(0, 0, 0, 6)
                });
                first = false;
            }
        }

        /// <summary>
        /// A button that runs the action and closes the popup; none without text.
        /// </summary>
        private void AddButton(ITranslatable text, Action action)
        {
            if (text == null)
                return;

            var button = new Button { Content = text.Translation, Margin = new Thickness(0, 4, 0, 0), Padding = new Thickness(8, 2, 8, 2) };
            button.Click += (s, e) =>
            {
                // Stops the Click event from bubbling further up.
                e.Handled = true;
                Run(action);
            };
            _panel.Children.Add(button);
        }

        private void Run(Action action)
        {
            // Only the first of button, window click or timeout acts. Later ones are ignored.
            if (_closed)
                return;
            // The popup closes before the action runs, so it is gone even if the action throws.
            // Failures are logged and go no further.
            Close();
            try
            {
                action?.Invoke();
            }
            catch (Exception ex)
            {
                Utilizr.Logging.Log.Exception("notifications", ex, "Tray popup action");
            }
        }
    }
}
