/*
 * Declares two values; Cut is zero, so an unassigned field of this type reads Cut.
 */
namespace ElvaNex
{
    public enum enumCutOrCopy
    {
        Cut,
        Copy
    }
}
