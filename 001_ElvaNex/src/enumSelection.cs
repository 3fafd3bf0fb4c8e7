/*
 * Declares five values; Nothing is zero, so an unassigned field of this type reads Nothing.
 */
namespace ElvaNex
{
    public enum enumSelection
    {
        Nothing,
        Folder,
        Issue,
        Issues,
        Source
    }
}
