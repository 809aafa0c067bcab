/*
 * Platform hook that shows a short text message to the user.
 */
namespace ZensaVio.Helpers
{
    public interface IToastMessage
    {
        void Show(string message);
    }
}
