/*
 * Declares four values; MainProgram is zero and therefore the default, while None comes last.
 */
namespace ElvaNex
{
    public enum enumParent
    {
        MainProgram,
        AddToOp,
        FolderSelection,
        None
    }
}
