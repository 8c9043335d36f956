/*
 * Stand-in for the SunnyUI label: the WinForms Label.
 */
namespace Sunny.UI
{
    public class UILabel : System.Windows.Forms.Label
    {
    }
}
