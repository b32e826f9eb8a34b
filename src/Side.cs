/*
 * Names the bid or ask side; Bid defaults to zero and Ask to one.
 */
namespace L2.CommonControls
{
    public enum Side
    {
        Bid,
        Ask
    }
}
