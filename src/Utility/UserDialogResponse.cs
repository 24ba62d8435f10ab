/*
 * Two enums: a user dialog's answer and the buttons it offers.
 */
namespace YouBit.Utility
{
    public enum UserDialogResponse
    {
        NONE,
        OK,
        YES,
        NO
    }

    public enum UserDialogOptions
    {
        OK,
        OKCANCEL,
        YESNO
    }
}
