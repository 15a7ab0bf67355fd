// Stand-in for the storage library's Windows task dialog wrapper (the TaskDialog namespace below):
// the dialog is built as a plain WPF window (texts, details, command links, buttons, verification
// check box, footer links) that reports to the callback and returns the button pressed.
using System;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Brushes = System.Windows.Media.Brushes;
using Color = System.Windows.Media.Color;
using Image = System.Windows.Controls.Image;

namespace Ch.Cyberduck.Core.TaskDialog
{
    public enum TaskDialogIcon : uint
    {
        None = 0,
        Error = 0xFFFE,
        Warning = 0xFFFF
    }

    [Flags]
    public enum TaskDialogCommonButtons : int
    {
        None = 0,
        Cancel = 0x0008,
        Close = 0x0020
    }

    /// <summary>
    /// How the dialog ended. For a common button the value is that button's id.
    /// </summary>
    public enum TaskDialogSimpleResult : int
    {
        None = 0,
        Cancel = 2,
        Close = 8,
        Command = 20,
        Custom = 21
    }

    public enum TaskDialogNotification : int
    {
        Created = 0,
        ButtonClicked = 2,
        HyperlinkClicked = 3
    }

    /// <summary>
    /// ButtonIndex is the index among the custom buttons or command links, and -1 for a common button.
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
    /// For a command link or custom button its index is in CommandButtonResult or CustomButtonResult;
    /// VerificationChecked is null where the dialog had no check box.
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
    /// For ButtonClicked, returning true keeps the dialog open.
    /// </summary>
    public delegate bool TaskDialogCallback(IActiveTaskDialog taskDialog, TaskDialogNotificationArgs args, object callbackData);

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
        public static event EventHandler<TaskDialogShowingEventArgs> Showing;

        public static event EventHandler<TaskDialogClosedEventArgs> Closed;

        /// <summary>
        /// Shows the dialog and returns when it closes. From a thread without a message loop the
        /// dialog runs on the application's thread, or on a thread of its own when there is no
        /// application. Options the program never passes (radio buttons, progress bar, timer, footer
        /// icon, default button, details expanded or in the footer) are ignored.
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
                CommonButtons = commonButtons,
                CustomButtons = customButtons ?? new string[0],
                CommandLinks = commandLinks ?? new string[0],
                FooterText = footerText,
                VerificationText = verificationText,
                VerificationByDefault = verificationByDefault,
                Callback = callback,
                CallbackData = callbackData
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
        public TaskDialogCommonButtons CommonButtons;
        public string[] CustomButtons;
        public string[] CommandLinks;
        public string FooterText;
        public string VerificationText;
        public bool VerificationByDefault;
        public TaskDialogCallback Callback;
        public object CallbackData;
    }

    internal sealed class ActiveTaskDialog : IActiveTaskDialog
    {
        private static readonly Regex Link = new Regex(
            "<a(?:\\s+[^>]*?href\\s*=\\s*(?:\"(?<href>[^\"]*)\"|'(?<href>[^']*)'))?[^>]*>(?<text>.*?)</a>",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private static readonly (TaskDialogCommonButtons Flag, TaskDialogSimpleResult Id, string Text)[] Common =
        {
            (TaskDialogCommonButtons.Cancel, TaskDialogSimpleResult.Cancel, "Cancel"),
            (TaskDialogCommonButtons.Close, TaskDialogSimpleResult.Close, "_Close")
        };

        private readonly TaskDialogOptions options;
        private Window window;
        private CheckBox verification;
        private FrameworkElement expandedPanel;
        private TextBlock expanderLabel;
        private Button defaultButton;
        private bool expanded;
        private bool finished;
        private TaskDialogResult result;

        public ActiveTaskDialog(TaskDialogOptions options)
        {
            this.options = options;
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
                TaskDialog.OnClosed(window);
            }
            return result;
        }

        /// <summary>
        /// Empty in this stub, so no button is pressed and the callback hears nothing. In the
        /// Windows task dialog, the click-button message presses that button as if the user had
        /// chosen it.
        /// </summary>
        public void ClickCommandButton(int index)
        {
        }

        /// <summary>
        /// This is also empty here, so the custom button is never pressed, unlike the Windows task
        /// dialog, which presses it and closes or notifies as for a real click.
        /// </summary>
        public void ClickCustomButton(int index)
        {
        }

        /// <summary>
        /// This stub shows no progress bar, so the position is dropped. The Windows task dialog
        /// moves its bar to the position given.
        /// </summary>
        public void SetProgressBarPosition(int position)
        {
        }

        /// <summary>
        /// The range is dropped too, whereas the Windows task dialog sets its progress bar's
        /// minimum and maximum from these values.
        /// </summary>
        public void SetProgressBarRange(short minimum, short maximum)
        {
        }

        private void Press(int index, TaskDialogSimpleResult kind)
        {
            if (finished)
            {
                return;
            }
            if (Notify(TaskDialogNotification.ButtonClicked, index))
            {
                return;
            }
            Finish(kind, index);
            window.Dispatcher.BeginInvoke(new Action(window.Close));
        }

        private void Finish(TaskDialogSimpleResult kind, int index)
        {
            finished = true;
            result = new TaskDialogResult
            {
                Result = kind,
                CommandButtonResult = kind == TaskDialogSimpleResult.Command ? index : null,
                CustomButtonResult = kind == TaskDialogSimpleResult.Custom ? index : null,
                VerificationChecked = verification == null ? null : verification.IsChecked == true
            };
        }

        private bool Notify(TaskDialogNotification notification, int buttonIndex = -1, string hyperlink = null)
        {
            var callback = options.Callback;
            if (callback == null)
            {
                return false;
            }
            // ButtonId is never filled in and stays 0. Expanded, TimerTickCount and
            // VerificationFlagChecked also stay false or 0. The Windows task dialog passes the
            // clicked button's id with a button notification. Expanding the details, ticking the
            // check box and timer ticks raise no notification here, unlike the native dialog.
            var args = new TaskDialogNotificationArgs
            {
                Notification = notification,
                ButtonIndex = buttonIndex,
                Hyperlink = hyperlink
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
                Title = options.Title,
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
            bottom.Children.Add(BuildButtonBar());
            if (!string.IsNullOrEmpty(options.FooterText))
            {
                bottom.Children.Add(Bar(Text(options.FooterText)));
            }
            w.Content = root;

            w.Loaded += OnLoaded;
            w.Closing += OnClosing;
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
            Notify(TaskDialogNotification.Created);
            defaultButton?.Focus();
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
            if (!Cancellable || Notify(TaskDialogNotification.ButtonClicked))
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

            var icon = options.MainIcon == TaskDialogIcon.Error ? SystemIcons.Error
                : options.MainIcon == TaskDialogIcon.Warning ? SystemIcons.Warning
                : null;
            if (icon != null)
            {
                grid.Children.Add(new Image
                {
                    Source = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions()),
                    Width = 32,
                    Height = 32,
                    Margin = new Thickness(0, 0, 10, 0),
                    VerticalAlignment = VerticalAlignment.Top
                });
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
            if (!string.IsNullOrEmpty(options.ExpandedInfo))
            {
                var text = Text(options.ExpandedInfo);
                text.Margin = new Thickness(0, 0, 0, 8);
                panel.Children.Add(expandedPanel = new ScrollViewer
                {
                    Content = text,
                    MaxHeight = 240,
                    VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                    HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled
                });
            }
            for (var i = 0; i < options.CommandLinks.Length; i++)
            {
                var index = i;
                var button = CommandLink(options.CommandLinks[i]);
                button.Click += (s, e) => Press(index, TaskDialogSimpleResult.Command);
                defaultButton = defaultButton ?? button;
                panel.Children.Add(button);
            }
            return grid;
        }

        private UIElement BuildButtonBar()
        {
            var bar = new DockPanel
            {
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
                    Padding = new Thickness(6, 2, 6, 2),
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Margin = new Thickness(0, 0, 0, 4)
                };
                toggle.Click += (s, e) =>
                {
                    expanded = toggle.IsChecked == true;
                    ShowExpanded();
                };
                left.Children.Add(toggle);
            }
            if (!string.IsNullOrEmpty(options.VerificationText))
            {
                verification = new CheckBox
                {
                    Content = new TextBlock
                    {
                        Text = options.VerificationText,
                        TextWrapping = TextWrapping.Wrap
                    },
                    IsChecked = options.VerificationByDefault
                };
                left.Children.Add(verification);
            }

            for (var i = 0; i < options.CustomButtons.Length; i++)
            {
                var index = i;
                var button = PushButton(options.CustomButtons[i]);
                button.Click += (s, e) => Press(index, TaskDialogSimpleResult.Custom);
                defaultButton = defaultButton ?? button;
                right.Children.Add(button);
            }
            foreach (var (flag, id, text) in Common)
            {
                if ((options.CommonButtons & flag) == 0)
                {
                    continue;
                }
                var button = PushButton(text);
                button.Click += (s, e) => Press(-1, id);
                defaultButton = defaultButton ?? button;
                right.Children.Add(button);
            }

            if (defaultButton != null)
            {
                defaultButton.IsDefault = true;
            }
            ShowExpanded();
            return Bar(bar);
        }

        private static Border Bar(UIElement child) => new Border
        {
            Background = new SolidColorBrush(Color.FromRgb(0xF0, 0xF0, 0xF0)),
            BorderBrush = new SolidColorBrush(Color.FromRgb(0xDF, 0xDF, 0xDF)),
            BorderThickness = new Thickness(0, 1, 0, 0),
            Padding = new Thickness(12, 8, 12, 8),
            Child = child
        };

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
            // Anchors become links in every text this stub builds, including the main instruction.
            // The Windows task dialog renders anchor markup as links only when its hyperlink flag
            // is set, and only in the content, expanded information and footer.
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
    }
}
