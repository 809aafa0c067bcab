/*
 * Platform hook that sets the status bar colour and its tint.
 */
using System.Drawing;
namespace ZensaVio.Helpers;
public interface IEnvironment
{
	void SetStatusBarColor(Color color, bool darkStatusBarTint);
}
