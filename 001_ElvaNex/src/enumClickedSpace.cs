/*
 * Declares four values; Empty is zero, so an unassigned field of this type reads Empty.
 */
namespace ElvaNex
{
    public enum enumClickedSpace
    {
        Empty,
        Issue,
        Folder,
        Source
    }
}
