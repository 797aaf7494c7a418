// Stand-in for the Windows 7 taskbar integration library. This machine has no Windows 7 taskbar (it is part
// of the host's shell), so the progress calls are accepted and change nothing.
using System.Windows.Forms;

namespace Windows7.DesktopIntegration
{
    public static class Windows7Taskbar
    {
        public enum ThumbnailProgressState
        {
            NoProgress,
            Indeterminate,
            Normal,
            Error,
            Paused
        }
    }
}

namespace Windows7.DesktopIntegration.WindowsForms
{
    public static class WindowsFormsExtensions
    {
        public static void SetTaskbarProgress(this ProgressBar progressBar)
        {
        }

        public static void SetTaskbarProgressState(this Form form, Windows7.DesktopIntegration.Windows7Taskbar.ThumbnailProgressState state)
        {
        }
    }
}
