/*
 * Stand-in for the SunnyUI combo box: the WinForms ComboBox.
 */
namespace Sunny.UI
{
    public class UIComboBox : System.Windows.Forms.ComboBox
    {
    }
}
