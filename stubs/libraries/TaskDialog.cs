// Stand-in for the storage library's Windows task dialog wrapper (the TaskDialog namespace below):
// the dialog is built as a plain WPF window (texts, details, command links, buttons, radio buttons,
// verification check box, footer links, progress bar) that reports to the callback and returns the
// button pressed.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace Ch.Cyberduck.Core.TaskDialog
{
    public enum TaskDialogIcon : uint
    {
        None = 0,
        Shield = 0xFFFC,
        Question = 0x0068,
        Information = 0xFFFD,
        Error = 0xFFFE,
        Warning = 0xFFFF
    }

    [Flags]
    public enum TaskDialogCommonButtons : int
    {
        None = 0,
        OK = 0x0001,
        Yes = 0x0002,
        No = 0x0004,
        YesNo = 0x0006,
        Cancel = 0x0008,
        OKCancel = 0x0009,
        YesNoCancel = 0x000E,
        Retry = 0x0010,
        RetryCancel = 0x0018,
        Close = 0x0020
    }

    /// <summary>
    /// How the dialog ended. For a common button the value is that button's id.
    /// </summary>
    public enum TaskDialogSimpleResult : int
    {
        None = 0,
        Ok = 1,
        Cancel = 2,
        Retry = 4,
        Yes = 6,
        No = 7,
        Close = 8,
        Command = 20,
        Custom = 21
    }

    public enum TaskDialogNotification : int
    {
        Created = 0,
        ButtonClicked = 2,
        HyperlinkClicked = 3,
        Timer = 4,
        Destroyed = 5,
        RadioButtonClicked = 6,
        DialogConstructed = 7,
        VerificationClicked = 8,
        Help = 9,
        ExpandoButtonClicked = 10
    }

    /// <summary>
    /// What the callback is told. ButtonId is the id of the button (common buttons: the value of
    /// their <see cref="TaskDialogSimpleResult"/>; custom buttons 1000 + index; command links
    /// 2000 + index; radio buttons 3000 + index); ButtonIndex is the index among the custom buttons,
    /// command links or radio buttons, and -1 for a common button.
    /// </summary>
    public class TaskDialogNotificationArgs
    {
        public int ButtonId { get; set; }

        public int ButtonIndex { get; set; }

        public bool Expanded { get; set; }

        public string Hyperlink { get; set; }

        public TaskDialogNotification Notification { get; set; }

        public uint TimerTickCount { get; set; }

        public bool VerificationFlagChecked { get; set; }
    }

    /// <summary>
    /// The button pressed: Result says which kind; for a command link or custom button its index is
    /// in CommandButtonResult or CustomButtonResult. RadioButtonResult is the chosen radio button and
    /// VerificationChecked the check box (null where the dialog had none).
    /// </summary>
    public struct TaskDialogResult
    {
        public int? CommandButtonResult { get; set; }

        public int? CustomButtonResult { get; set; }

        public int? RadioButtonResult { get; set; }

        public TaskDialogSimpleResult Result { get; set; }

        public bool? VerificationChecked { get; set; }
    }

    /// <summary>
    /// Told of the dialog's events. For ButtonClicked, returning true keeps the dialog open; for
    /// Timer, returning true starts the tick count again.
    /// </summary>
    public delegate bool TaskDialogCallback(IActiveTaskDialog taskDialog, TaskDialogNotificationArgs args, object callbackData);

    /// <summary>
    /// The dialog while it is shown. Callable from any thread.
    /// </summary>
    public interface IActiveTaskDialog
    {
        void ClickCommandButton(int index);

        void ClickCustomButton(int index);

        void SetProgressBarPosition(int position);

        void SetProgressBarRange(short minimum, short maximum);
    }

    public class TaskDialogShowingEventArgs : EventArgs
    {
    }

    public class TaskDialogClosedEventArgs : EventArgs
    {
    }

    public static class TaskDialog
    {
        /// <summary>
        /// Raised on the dialog's thread just before a dialog is shown.
        /// </summary>
        public static event EventHandler<TaskDialogShowingEventArgs> Showing;

        /// <summary>
        /// Raised on the dialog's thread once a dialog has closed.
        /// </summary>
        public static event EventHandler<TaskDialogClosedEventArgs> Closed;

        /// <summary>
        /// Shows the dialog and returns when it closes. From a thread without a message loop the
        /// dialog runs on the application's thread, or on a thread of its own when there is no
        /// application.
        /// </summary>
        public static TaskDialogResult Show(IntPtr owner = default(IntPtr),
            bool allowDialogCancellation = false,
            string title = null,
            TaskDialogIcon mainIcon = TaskDialogIcon.None,
            string mainInstruction = null,
            string content = null,
            string expandedInfo = null,
            bool expandedByDefault = false,
            TaskDialogCommonButtons commonButtons = TaskDialogCommonButtons.None,
            string[] customButtons = null,
            int? defaultButtonIndex = null,
            string[] radioButtons = null,
            string[] commandLinks = null,
            bool showProgressBar = false,
            bool showMarqueeProgressBar = false,
            TaskDialogIcon footerIcon = TaskDialogIcon.None,
            string footerText = null,
            bool expandToFooter = false,
            string verificationText = null,
            bool verificationByDefault = false,
            TaskDialogCallback callback = null,
            object callbackData = null,
            bool enableCallbackTimer = false)
        {
            var options = new TaskDialogOptions
            {
                Owner = owner,
                AllowDialogCancellation = allowDialogCancellation,
                Title = title,
                MainIcon = mainIcon,
                MainInstruction = mainInstruction,
                Content = content,
                ExpandedInfo = expandedInfo,
                ExpandedByDefault = expandedByDefault,
                CommonButtons = commonButtons,
                CustomButtons = customButtons ?? new string[0],
                DefaultButtonIndex = defaultButtonIndex,
                RadioButtons = radioButtons ?? new string[0],
                CommandLinks = commandLinks ?? new string[0],
                ShowProgressBar = showProgressBar,
                ShowMarqueeProgressBar = showMarqueeProgressBar,
                FooterIcon = footerIcon,
                FooterText = footerText,
                ExpandToFooter = expandToFooter,
                VerificationText = verificationText,
                VerificationByDefault = verificationByDefault,
                Callback = callback,
                CallbackData = callbackData,
                EnableCallbackTimer = enableCallbackTimer
            };
            Func<TaskDialogResult> show = () => new ActiveTaskDialog(options).Run();
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                return show();
            }
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher != null && !dispatcher.HasShutdownStarted && dispatcher.Thread.IsAlive)
            {
                return dispatcher.Invoke(show);
            }
            var result = default(TaskDialogResult);
            ExceptionDispatchInfo failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    result = show();
                }
                catch (Exception e)
                {
                    failure = ExceptionDispatchInfo.Capture(e);
                }
                finally
                {
                    Dispatcher.CurrentDispatcher.InvokeShutdown();
                }
            })
            {
                IsBackground = true,
                Name = "Task dialog"
            };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            failure?.Throw();
            return result;
        }

        internal static void OnShowing(object dialog) => Showing?.Invoke(dialog, new TaskDialogShowingEventArgs());

        internal static void OnClosed(object dialog) => Closed?.Invoke(dialog, new TaskDialogClosedEventArgs());
    }

    internal sealed class TaskDialogOptions
    {
        public IntPtr Owner;
        public bool AllowDialogCancellation;
        public string Title;
        public TaskDialogIcon MainIcon;
        public string MainInstruction;
        public string Content;
        public string ExpandedInfo;
        public bool ExpandedByDefault;
        public TaskDialogCommonButtons CommonButtons;
        public string[] CustomButtons;
        public int? DefaultButtonIndex;
        public string[] RadioButtons;
        public string[] CommandLinks;
        public bool ShowProgressBar;
        public bool ShowMarqueeProgressBar;
        public TaskDialogIcon FooterIcon;
        public string FooterText;
        public bool ExpandToFooter;
        public string VerificationText;
        public bool VerificationByDefault;
        public TaskDialogCallback Callback;
        public object CallbackData;
        public bool EnableCallbackTimer;
    }

    /// <summary>
    /// One dialog: builds the window, runs it modally, reports to the callback and keeps the result.
    /// </summary>
    internal sealed class ActiveTaskDialog : IActiveTaskDialog
    {
        private const int CustomButtonBase = 1000;
        private const int CommandLinkBase = 2000;
        private const int RadioButtonBase = 3000;

        private static readonly Regex Link = new Regex(
            "<a(?:\\s+[^>]*?href\\s*=\\s*(?:\"(?<href>[^\"]*)\"|'(?<href>[^']*)'))?[^>]*>(?<text>.*?)</a>",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// The common buttons in the order the dialog shows them, with their ids.
        /// </summary>
        private static readonly (TaskDialogCommonButtons Flag, TaskDialogSimpleResult Id, string Text)[] Common =
        {
            (TaskDialogCommonButtons.OK, TaskDialogSimpleResult.Ok, "OK"),
            (TaskDialogCommonButtons.Yes, TaskDialogSimpleResult.Yes, "_Yes"),
            (TaskDialogCommonButtons.No, TaskDialogSimpleResult.No, "_No"),
            (TaskDialogCommonButtons.Retry, TaskDialogSimpleResult.Retry, "_Retry"),
            (TaskDialogCommonButtons.Cancel, TaskDialogSimpleResult.Cancel, "Cancel"),
            (TaskDialogCommonButtons.Close, TaskDialogSimpleResult.Close, "_Close")
        };

        private readonly TaskDialogOptions options;
        private readonly List<RadioButton> radios = new List<RadioButton>();
        private readonly List<Button> commandButtons = new List<Button>();
        private readonly List<Button> customButtons = new List<Button>();
        private readonly Stopwatch ticks = new Stopwatch();
        private Window window;
        private ProgressBar progress;
        private CheckBox verification;
        private FrameworkElement expandedPanel;
        private TextBlock expanderLabel;
        private Button defaultButton;
        private DispatcherTimer timer;
        private bool expanded;
        private bool finished;
        private TaskDialogResult result;

        public ActiveTaskDialog(TaskDialogOptions options)
        {
            this.options = options;
            expanded = options.ExpandedByDefault;
        }

        private bool Cancellable =>
            options.AllowDialogCancellation || (options.CommonButtons & TaskDialogCommonButtons.Cancel) != 0;

        public TaskDialogResult Run()
        {
            window = Build();
            TaskDialog.OnShowing(window);
            try
            {
                window.ShowDialog();
            }
            finally
            {
                timer?.Stop();
                TaskDialog.OnClosed(window);
            }
            return result;
        }

        public void ClickCommandButton(int index)
        {
            OnDialogThread(() =>
            {
                if (index >= 0 && index < commandButtons.Count)
                {
                    Press(CommandLinkBase + index, index, TaskDialogSimpleResult.Command);
                }
            });
        }

        public void ClickCustomButton(int index)
        {
            OnDialogThread(() =>
            {
                if (index >= 0 && index < customButtons.Count)
                {
                    Press(CustomButtonBase + index, index, TaskDialogSimpleResult.Custom);
                }
            });
        }

        public void SetProgressBarPosition(int position)
        {
            OnDialogThread(() =>
            {
                if (progress != null)
                {
                    progress.Value = Math.Max(progress.Minimum, Math.Min(progress.Maximum, position));
                }
            });
        }

        public void SetProgressBarRange(short minimum, short maximum)
        {
            OnDialogThread(() =>
            {
                if (progress != null && minimum <= maximum)
                {
                    progress.Minimum = minimum;
                    progress.Maximum = maximum;
                }
            });
        }

        private void OnDialogThread(Action action)
        {
            var w = window;
            if (w == null)
            {
                return;
            }
            if (w.Dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                w.Dispatcher.BeginInvoke(action);
            }
        }

        /// <summary>
        /// A button was pressed (by the user or through <see cref="IActiveTaskDialog"/>): the callback
        /// may keep the dialog open, else the result is kept and the window closes.
        /// </summary>
        private void Press(int id, int index, TaskDialogSimpleResult kind)
        {
            if (finished)
            {
                return;
            }
            if (Notify(TaskDialogNotification.ButtonClicked, id, index))
            {
                return;
            }
            Finish(kind, index);
            window.Dispatcher.BeginInvoke(new Action(window.Close));
        }

        private void Finish(TaskDialogSimpleResult kind, int index)
        {
            finished = true;
            var radio = radios.FindIndex(r => r.IsChecked == true);
            result = new TaskDialogResult
            {
                Result = kind,
                CommandButtonResult = kind == TaskDialogSimpleResult.Command ? index : (int?)null,
                CustomButtonResult = kind == TaskDialogSimpleResult.Custom ? index : (int?)null,
                RadioButtonResult = radio >= 0 ? radio : (int?)null,
                VerificationChecked = verification == null ? (bool?)null : verification.IsChecked == true
            };
        }

        private bool Notify(TaskDialogNotification notification, int buttonId = 0, int buttonIndex = -1, string hyperlink = null)
        {
            var callback = options.Callback;
            if (callback == null)
            {
                return false;
            }
            var args = new TaskDialogNotificationArgs
            {
                Notification = notification,
                ButtonId = buttonId,
                ButtonIndex = buttonIndex,
                Hyperlink = hyperlink,
                Expanded = expanded,
                VerificationFlagChecked = verification?.IsChecked == true,
                TimerTickCount = (uint)ticks.ElapsedMilliseconds
            };
            try
            {
                return callback(this, args, options.CallbackData);
            }
            catch (Exception e)
            {
                Trace.TraceError($"Task dialog callback failed on {notification}: {e}");
                return false;
            }
        }

        private Window Build()
        {
            var w = new Window
            {
                Title = options.Title ?? DefaultTitle(),
                Width = 480,
                SizeToContent = SizeToContent.Height,
                ResizeMode = ResizeMode.NoResize,
                ShowInTaskbar = options.Owner == IntPtr.Zero,
                WindowStartupLocation = options.Owner == IntPtr.Zero
                    ? WindowStartupLocation.CenterScreen
                    : WindowStartupLocation.CenterOwner,
                Background = Brushes.White,
                UseLayoutRounding = true
            };
            if (options.Owner != IntPtr.Zero)
            {
                new WindowInteropHelper(w).Owner = options.Owner;
            }

            var root = new DockPanel
            {
                LastChildFill = true
            };
            var bottom = new StackPanel();
            DockPanel.SetDock(bottom, Dock.Bottom);
            root.Children.Add(bottom);
            root.Children.Add(BuildMain());

            var bar = BuildButtonBar();
            if (bar != null)
            {
                bottom.Children.Add(bar);
            }
            var footer = BuildFooter();
            if (footer != null)
            {
                bottom.Children.Add(footer);
            }
            w.Content = root;

            w.Loaded += OnLoaded;
            w.Closing += OnClosing;
            w.Closed += (s, e) => Notify(TaskDialogNotification.Destroyed);
            w.PreviewKeyDown += (s, e) =>
            {
                if (e.Key == Key.Escape && Cancellable)
                {
                    e.Handled = true;
                    w.Close();
                }
            };
            return w;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            ticks.Start();
            Notify(TaskDialogNotification.DialogConstructed);
            Notify(TaskDialogNotification.Created);
            if (options.EnableCallbackTimer && !finished)
            {
                timer = new DispatcherTimer(TimeSpan.FromMilliseconds(200), DispatcherPriority.Normal, OnTimer, window.Dispatcher);
                timer.Start();
            }
            defaultButton?.Focus();
        }

        private void OnTimer(object sender, EventArgs e)
        {
            if (finished)
            {
                timer.Stop();
                return;
            }
            if (Notify(TaskDialogNotification.Timer))
            {
                ticks.Restart();
            }
        }

        /// <summary>
        /// Closing the window by its close box, Alt+F4 or Escape counts as Cancel, and is refused when
        /// the dialog may not be cancelled.
        /// </summary>
        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (finished)
            {
                return;
            }
            if (!Cancellable || Notify(TaskDialogNotification.ButtonClicked, (int)TaskDialogSimpleResult.Cancel, -1))
            {
                e.Cancel = true;
                return;
            }
            Finish(TaskDialogSimpleResult.Cancel, -1);
        }

        private UIElement BuildMain()
        {
            var grid = new Grid
            {
                Margin = new Thickness(12, 12, 12, 8)
            };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            var icon = Glyph(options.MainIcon, 32);
            if (icon != null)
            {
                icon.Margin = new Thickness(0, 0, 10, 0);
                icon.VerticalAlignment = VerticalAlignment.Top;
                grid.Children.Add(icon);
            }

            var panel = new StackPanel();
            Grid.SetColumn(panel, 1);
            grid.Children.Add(panel);

            if (!string.IsNullOrEmpty(options.MainInstruction))
            {
                var instruction = Text(options.MainInstruction);
                instruction.FontSize = 15;
                instruction.Foreground = new SolidColorBrush(Color.FromRgb(0x00, 0x33, 0x99));
                instruction.Margin = new Thickness(0, 2, 0, 8);
                panel.Children.Add(instruction);
            }
            if (!string.IsNullOrEmpty(options.Content))
            {
                var content = Text(options.Content);
                content.Margin = new Thickness(0, 0, 0, 8);
                panel.Children.Add(content);
            }
            if (!string.IsNullOrEmpty(options.ExpandedInfo) && !options.ExpandToFooter)
            {
                panel.Children.Add(expandedPanel = ExpandedText());
            }
            if (options.ShowProgressBar || options.ShowMarqueeProgressBar)
            {
                progress = new ProgressBar
                {
                    Minimum = 0,
                    Maximum = 100,
                    Height = 15,
                    IsIndeterminate = options.ShowMarqueeProgressBar,
                    Margin = new Thickness(0, 4, 0, 8)
                };
                panel.Children.Add(progress);
            }
            for (var i = 0; i < options.RadioButtons.Length; i++)
            {
                var index = i;
                var radio = new RadioButton
                {
                    Content = Wrapped(options.RadioButtons[i]),
                    GroupName = "TaskDialogRadio",
                    IsChecked = i == 0,
                    Margin = new Thickness(0, 2, 0, 2)
                };
                radio.Click += (s, e) => Notify(TaskDialogNotification.RadioButtonClicked, RadioButtonBase + index, index);
                radios.Add(radio);
                panel.Children.Add(radio);
            }
            for (var i = 0; i < options.CommandLinks.Length; i++)
            {
                var index = i;
                var button = CommandLink(options.CommandLinks[i]);
                button.Click += (s, e) => Press(CommandLinkBase + index, index, TaskDialogSimpleResult.Command);
                commandButtons.Add(button);
                panel.Children.Add(button);
            }
            return grid;
        }

        private UIElement BuildButtonBar()
        {
            var bar = new DockPanel
            {
                Margin = new Thickness(12, 8, 12, 8),
                LastChildFill = false
            };
            var left = new StackPanel
            {
                VerticalAlignment = VerticalAlignment.Center
            };
            DockPanel.SetDock(left, Dock.Left);
            var right = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                VerticalAlignment = VerticalAlignment.Center
            };
            DockPanel.SetDock(right, Dock.Right);
            bar.Children.Add(right);
            bar.Children.Add(left);

            if (!string.IsNullOrEmpty(options.ExpandedInfo))
            {
                expanderLabel = new TextBlock();
                var toggle = new ToggleButton
                {
                    Content = expanderLabel,
                    IsChecked = expanded,
                    Padding = new Thickness(6, 2, 6, 2),
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Margin = new Thickness(0, 0, 0, 4)
                };
                toggle.Click += (s, e) =>
                {
                    expanded = toggle.IsChecked == true;
                    ShowExpanded();
                    Notify(TaskDialogNotification.ExpandoButtonClicked);
                };
                left.Children.Add(toggle);
            }
            if (!string.IsNullOrEmpty(options.VerificationText))
            {
                verification = new CheckBox
                {
                    Content = Wrapped(options.VerificationText),
                    IsChecked = options.VerificationByDefault
                };
                verification.Click += (s, e) => Notify(TaskDialogNotification.VerificationClicked);
                left.Children.Add(verification);
            }

            for (var i = 0; i < options.CustomButtons.Length; i++)
            {
                var index = i;
                var button = PushButton(options.CustomButtons[i]);
                button.Click += (s, e) => Press(CustomButtonBase + index, index, TaskDialogSimpleResult.Custom);
                customButtons.Add(button);
                right.Children.Add(button);
            }
            var common = options.CommonButtons;
            if (common == TaskDialogCommonButtons.None && options.CustomButtons.Length == 0 && options.CommandLinks.Length == 0)
            {
                common = TaskDialogCommonButtons.OK;
            }
            var commons = new List<Button>();
            foreach (var (flag, id, text) in Common)
            {
                if ((common & flag) == 0)
                {
                    continue;
                }
                var button = PushButton(text);
                button.Click += (s, e) => Press((int)id, -1, id);
                commons.Add(button);
                right.Children.Add(button);
            }

            defaultButton = DefaultButton(commons);
            if (defaultButton != null)
            {
                defaultButton.IsDefault = true;
            }
            ShowExpanded();

            if (left.Children.Count == 0 && right.Children.Count == 0)
            {
                return null;
            }
            return new Border
            {
                Background = new SolidColorBrush(Color.FromRgb(0xF0, 0xF0, 0xF0)),
                BorderBrush = new SolidColorBrush(Color.FromRgb(0xDF, 0xDF, 0xDF)),
                BorderThickness = new Thickness(0, 1, 0, 0),
                Child = bar
            };
        }

        private Button DefaultButton(List<Button> commons)
        {
            var index = options.DefaultButtonIndex;
            if (index.HasValue)
            {
                if (index.Value >= 0 && index.Value < customButtons.Count)
                {
                    return customButtons[index.Value];
                }
                if (customButtons.Count == 0 && index.Value >= 0 && index.Value < commandButtons.Count)
                {
                    return commandButtons[index.Value];
                }
            }
            return commandButtons.FirstOrDefault() ?? customButtons.FirstOrDefault() ?? commons.FirstOrDefault();
        }

        private UIElement BuildFooter()
        {
            var hasFooter = !string.IsNullOrEmpty(options.FooterText);
            var expandedHere = !string.IsNullOrEmpty(options.ExpandedInfo) && options.ExpandToFooter;
            if (!hasFooter && !expandedHere)
            {
                return null;
            }
            var panel = new StackPanel
            {
                Margin = new Thickness(12, 8, 12, 8)
            };
            if (hasFooter)
            {
                var line = new DockPanel();
                var icon = Glyph(options.FooterIcon, 16);
                if (icon != null)
                {
                    icon.Margin = new Thickness(0, 0, 6, 0);
                    icon.VerticalAlignment = VerticalAlignment.Top;
                    DockPanel.SetDock(icon, Dock.Left);
                    line.Children.Add(icon);
                }
                line.Children.Add(Text(options.FooterText));
                panel.Children.Add(line);
            }
            if (expandedHere)
            {
                expandedPanel = ExpandedText();
                expandedPanel.Margin = new Thickness(0, hasFooter ? 8 : 0, 0, 0);
                panel.Children.Add(expandedPanel);
                ShowExpanded();
            }
            return new Border
            {
                Background = new SolidColorBrush(Color.FromRgb(0xF0, 0xF0, 0xF0)),
                BorderBrush = new SolidColorBrush(Color.FromRgb(0xDF, 0xDF, 0xDF)),
                BorderThickness = new Thickness(0, 1, 0, 0),
                Child = panel
            };
        }

        private FrameworkElement ExpandedText()
        {
            var text = Text(options.ExpandedInfo);
            text.Margin = new Thickness(0, 0, 0, 8);
            return new ScrollViewer
            {
                Content = text,
                MaxHeight = 240,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled
            };
        }

        private void ShowExpanded()
        {
            if (expandedPanel != null)
            {
                expandedPanel.Visibility = expanded ? Visibility.Visible : Visibility.Collapsed;
            }
            if (expanderLabel != null)
            {
                expanderLabel.Text = expanded ? "Hide details" : "See details";
            }
        }

        /// <summary>
        /// A wrapping text block; &lt;a href="..."&gt;text&lt;/a&gt; becomes a link that reports
        /// HyperlinkClicked with its href.
        /// </summary>
        private TextBlock Text(string text)
        {
            var block = new TextBlock
            {
                TextWrapping = TextWrapping.Wrap
            };
            var position = 0;
            foreach (Match match in Link.Matches(text))
            {
                if (match.Index > position)
                {
                    block.Inlines.Add(new Run(text.Substring(position, match.Index - position)));
                }
                var label = match.Groups["text"].Value;
                var target = match.Groups["href"].Success ? match.Groups["href"].Value : label;
                var link = new Hyperlink(new Run(label));
                link.Click += (s, e) => Notify(TaskDialogNotification.HyperlinkClicked, hyperlink: target);
                block.Inlines.Add(link);
                position = match.Index + match.Length;
            }
            if (position < text.Length)
            {
                block.Inlines.Add(new Run(text.Substring(position)));
            }
            return block;
        }

        private static TextBlock Wrapped(string text) => new TextBlock
        {
            Text = text,
            TextWrapping = TextWrapping.Wrap
        };

        private static Button PushButton(string text) => new Button
        {
            Content = new AccessText { Text = text },
            MinWidth = 75,
            MinHeight = 23,
            Padding = new Thickness(8, 1, 8, 1),
            Margin = new Thickness(6, 0, 0, 0)
        };

        /// <summary>
        /// A command link: an arrow, the first line as its title and further lines as a note.
        /// </summary>
        private static Button CommandLink(string text)
        {
            var lines = (text ?? string.Empty).Split(new[] { '\n' }, 2);
            var texts = new StackPanel();
            texts.Children.Add(new TextBlock
            {
                Text = lines[0].TrimEnd('\r'),
                FontSize = 14,
                Foreground = new SolidColorBrush(Color.FromRgb(0x15, 0x1C, 0x55)),
                TextWrapping = TextWrapping.Wrap
            });
            if (lines.Length > 1)
            {
                texts.Children.Add(new TextBlock
                {
                    Text = lines[1],
                    TextWrapping = TextWrapping.Wrap
                });
            }
            var content = new DockPanel();
            var arrow = new TextBlock
            {
                Text = "\u2794",
                FontSize = 14,
                Foreground = new SolidColorBrush(Color.FromRgb(0x1E, 0x6F, 0xD9)),
                Margin = new Thickness(0, 0, 8, 0)
            };
            DockPanel.SetDock(arrow, Dock.Left);
            content.Children.Add(arrow);
            content.Children.Add(texts);
            return new Button
            {
                Content = content,
                HorizontalContentAlignment = HorizontalAlignment.Left,
                Padding = new Thickness(8, 6, 8, 6),
                Margin = new Thickness(0, 2, 0, 2),
                Background = Brushes.Transparent,
                BorderBrush = Brushes.Transparent
            };
        }

        /// <summary>
        /// The dialog's icons drawn as simple shapes.
        /// </summary>
        private static FrameworkElement Glyph(TaskDialogIcon icon, double size)
        {
            Shape shape;
            string mark;
            Brush markBrush = Brushes.White;
            switch (icon)
            {
                case TaskDialogIcon.Information:
                    shape = new Ellipse { Fill = new SolidColorBrush(Color.FromRgb(0x1E, 0x6F, 0xD9)) };
                    mark = "i";
                    break;
                case TaskDialogIcon.Question:
                    shape = new Ellipse { Fill = new SolidColorBrush(Color.FromRgb(0x1E, 0x6F, 0xD9)) };
                    mark = "?";
                    break;
                case TaskDialogIcon.Error:
                    shape = new Ellipse { Fill = new SolidColorBrush(Color.FromRgb(0xE8, 0x11, 0x23)) };
                    mark = "\u00D7";
                    break;
                case TaskDialogIcon.Warning:
                    shape = new Path
                    {
                        Data = Geometry.Parse("M 0.5,0 L 1,1 L 0,1 Z"),
                        Stretch = Stretch.Fill,
                        Fill = new SolidColorBrush(Color.FromRgb(0xFF, 0xB9, 0x00))
                    };
                    mark = "!";
                    markBrush = Brushes.Black;
                    break;
                case TaskDialogIcon.Shield:
                    shape = new Path
                    {
                        Data = Geometry.Parse("M 0.5,0 L 1,0.15 L 1,0.5 C 1,0.8 0.75,0.95 0.5,1 C 0.25,0.95 0,0.8 0,0.5 L 0,0.15 Z"),
                        Stretch = Stretch.Fill,
                        Fill = new SolidColorBrush(Color.FromRgb(0x1E, 0x6F, 0xD9))
                    };
                    mark = string.Empty;
                    break;
                default:
                    return null;
            }
            var grid = new Grid
            {
                Width = size,
                Height = size
            };
            grid.Children.Add(shape);
            grid.Children.Add(new TextBlock
            {
                Text = mark,
                FontWeight = FontWeights.Bold,
                FontSize = size * 0.6,
                Foreground = markBrush,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            });
            return grid;
        }

        private static string DefaultTitle()
        {
            var name = AppDomain.CurrentDomain.FriendlyName ?? string.Empty;
            return name.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) ? name.Substring(0, name.Length - 4) : name;
        }
    }
}
