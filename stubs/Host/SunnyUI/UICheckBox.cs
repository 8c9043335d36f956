/*
 * Stand-in for the SunnyUI check box: the WinForms CheckBox.
 */
namespace Sunny.UI
{
    public class UICheckBox : System.Windows.Forms.CheckBox
    {
    }
}
