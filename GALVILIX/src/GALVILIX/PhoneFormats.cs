/*
 * Defines phone format choices; None is zero, so it is the default value.
 */
namespace GALVILIX
{
    public enum PhoneFormats { None = 0, NewStyle, OldStyle };
}
