/*
 * Lets a type expose a DragDropAmendControl that outside code can both read and replace.
 */
namespace L2.CommonControls
{
    public interface IDragDropAmend
    {
        DragDropAmendControl AmendControl { get; set; }
    }
}
