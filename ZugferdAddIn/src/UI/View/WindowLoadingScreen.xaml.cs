using System;
using System.Windows;

namespace ZugferdAddIn
{
    /// <summary>
    /// Progress window of the GAEB import. UpdateProgress and SafeClose may be called from any thread,
    /// also after the window has been closed (they then do nothing).
    /// </summary>
    public partial class WindowLoadingScreen : Window
    {
        private volatile bool _closed;

        public WindowLoadingScreen()
        {
            InitializeComponent();
            Closed += (s, e) => _closed = true;
        }

        /// <summary>Shows <paramref name="percent"/> (0-100) and <paramref name="text"/>.</summary>
        public void UpdateProgress(int percent, string text)
        {
            RunOnWindowThread(() =>
            {
                Progress.Value = Math.Clamp(percent, 0, 100);
                StatusText.Text = text ?? string.Empty;
            });
        }

        /// <summary>Closes the window once; later calls do nothing.</summary>
        public void SafeClose()
        {
            RunOnWindowThread(() =>
            {
                _closed = true;
                Close();
            });
        }

        private void RunOnWindowThread(Action action)
        {
            if (_closed || Dispatcher.HasShutdownStarted)
            {
                return;
            }

            void Guarded()
            {
                if (_closed)
                {
                    return;
                }

                try
                {
                    action();
                }
                catch (InvalidOperationException)
                {
                    // The window is already closing.
                }
            }

            if (Dispatcher.CheckAccess())
            {
                Guarded();
            }
            else
            {
                Dispatcher.BeginInvoke(new Action(Guarded));
            }
        }
    }
}
