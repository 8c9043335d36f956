/*
 * Stand-in for the SunnyUI tab control: the WinForms TabControl.
 */
namespace Sunny.UI
{
    public class UITabControl : System.Windows.Forms.TabControl
    {
    }
}
