/*
 * Stand-in for the SunnyUI button with a symbol: the WinForms Button.
 */
namespace Sunny.UI
{
    public class UISymbolButton : System.Windows.Forms.Button
    {
    }
}
