/*
 * A content control that tells a single left click from a double left click and runs a separate
 * bound command, with its own parameter, for each. A first click starts a timer set to the system
 * double-click time. If a second click arrives before the timer ticks, the timer is stopped and
 * only the double-click command runs; otherwise the tick runs the single-click command. The mouse
 * handler is attached on Loaded and removed on Unloaded, so clicks are only seen while the control
 * is in a loaded tree.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;

namespace BrowserLibrary.Control
{
    public class ClickContentControl : ContentControl
    {
        public static readonly DependencyProperty SingleClickCommandProperty =
            DependencyProperty.Register("SingleClickCommand", typeof(ICommand), typeof(ClickContentControl), new UIPropertyMetadata(null));
        public static readonly DependencyProperty DoubleClickCommandProperty =
            DependencyProperty.Register("DoubleClickCommand", typeof(ICommand), typeof(ClickContentControl), new UIPropertyMetadata(null));
        public static readonly DependencyProperty SingleClickParameterProperty =
            DependencyProperty.Register("SingleClickParameter", typeof(object), typeof(ClickContentControl), new UIPropertyMetadata(null));
        public static readonly DependencyProperty DoubleClickParameterProperty =
            DependencyProperty.Register("DoubleClickParameter", typeof(object), typeof(ClickContentControl), new UIPropertyMetadata(null));

        public ICommand SingleClickCommand
        {
            get { return (ICommand)GetValue(SingleClickCommandProperty); }
            set { SetValue(SingleClickCommandProperty, value); }
        }
        public ICommand DoubleClickCommand
        {
            get { return (ICommand)GetValue(DoubleClickCommandProperty); }
            set { SetValue(DoubleClickCommandProperty, value); }
        }
        public object SingleClickParameter
        {
            get { return GetValue(SingleClickParameterProperty); }
            set { SetValue(SingleClickParameterProperty, value); }
        }
        public object DoubleClickParameter
        {
            get { return GetValue(DoubleClickParameterProperty); }
            set { SetValue(DoubleClickParameterProperty, value); }
        }

        /// <summary>
        /// Shared by the MouseDown handler and Tick; while it is running, a single click is pending
        /// and not yet committed.
        /// </summary>
        DispatcherTimer _timer = new DispatcherTimer();
        
        public ClickContentControl()
        {
            // DoubleClickTime is in milliseconds, so a value of 500 makes a lone click run its
            // command 500 ms after the press.
            _timer.Interval = new TimeSpan(0, 0, 0, 0, SystemInformation.DoubleClickTime);
            _timer.Tick += Timer_Tick;
            Loaded += ClickContentControl_Loaded;
            Unloaded += ClickContentControl_Unloaded;
        }
        void ClickContentControl_Loaded(object sender, RoutedEventArgs e)
        {
            MouseDown += ClickContentControl_MouseDown;
        }
        void ClickContentControl_Unloaded(object sender, RoutedEventArgs e)
        {
            MouseDown -= ClickContentControl_MouseDown;
        }
        void ClickContentControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                // A ClickCount of 3 or more matches neither branch, so further rapid clicks do
                // nothing.
                if (e.ClickCount == 1)
                {
                    _timer.Start();
                }
                else if (e.ClickCount == 2)
                {
                    // Stopping the timer cancels the pending single click, so a double click never
                    // also runs the single-click command.
                    _timer.Stop();
                    if (DoubleClickCommand != null && DoubleClickCommand.CanExecute(DoubleClickParameter))
                        DoubleClickCommand.Execute(DoubleClickParameter);
                }
            }
        }
        void Timer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once per click rather than repeating every
            // interval.
            _timer.Stop();
            if (SingleClickCommand != null && SingleClickCommand.CanExecute(SingleClickParameter))
                SingleClickCommand.Execute(SingleClickParameter);
        }
    }
}
