/*
 * A window that reports whether it is in full-screen mode and can enter it.
 */
namespace Bramelor.UI
{
    public interface IFullScreenWindow
    {
        bool IsFullScreenMode { get; }
        void OnFullScreenMode();
    }
}
