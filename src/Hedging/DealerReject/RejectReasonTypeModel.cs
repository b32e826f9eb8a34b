/*
 * Display item for the reason combo box: Name is shown through DisplayMember, and Value is the
 * enum passed to the controller when the item becomes current.
 */
namespace L2.CommonControls.Hedging.DealerReject
{
    public class RejectReasonTypeModel
    {
        private string _name;
        private RejectReasonType _value;

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public RejectReasonType Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
    }
}
