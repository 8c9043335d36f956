/*
 * Stand-in for the SunnyUI text box: the WinForms TextBox.
 */
namespace Sunny.UI
{
    public class UITextBox : System.Windows.Forms.TextBox
    {
    }
}
