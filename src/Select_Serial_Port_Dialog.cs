/*
 * Declares a form subclass with no members of its own.
 */
namespace JaldeVo
{
    public class Select_Serial_Port_Dialog : System.Windows.Forms.Form
    {
    }
}
