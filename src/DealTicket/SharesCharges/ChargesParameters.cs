/*
 * An immutable bundle of the nine deal-ticket inputs that a charges estimate depends on.
 * SharesChargesForm.Initialise builds one and hands it to the grid's UpdateCharges. Equals
 * compares every field, so two bundles match only when all inputs are identical.
 */
using System;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.DealTicket.SharesCharges
{
    public class ChargesParameters : IEquatable<ChargesParameters>
    {
        private readonly string _account;

        private readonly string _size;

        private readonly TradeDirection _direction;

        private readonly string _price;

        private readonly string _currency;

        private readonly string _channel;

        private readonly string _executionType;

        private readonly string _consideration;

        private readonly bool _isBetInput;

        /// <summary>
        /// Values are stored exactly as passed, without validation or trimming, so nulls and empty
        /// strings are kept as they are.
        /// </summary>
        public ChargesParameters(string account, string size, TradeDirection direction, string price, string currency, string channel, string executionType, string consideration, bool isBetInput)
        {
            _account = account;
            _size = size;
            _direction = direction;
            _price = price;
            _currency = currency;
            _channel = channel;
            _executionType = executionType;
            _consideration = consideration;
            _isBetInput = isBetInput;
        }

        public string Account
        {
            get { return _account; }
        }

        public string Size
        {
            get { return _size; }
        }

        public TradeDirection Direction
        {
            get { return _direction; }
        }

        public string Price
        {
            get { return _price; }
        }

        public string Currency
        {
            get { return _currency; }
        }

        public string Channel
        {
            get { return _channel; }
        }

        public string ExecutionType
        {
            get { return _executionType; }
        }

        public string Consideration
        {
            get { return _consideration; }
        }

        public bool IsBetInput
        {
            get { return _isBetInput; }
        }

        /// <summary>
        /// Fields are checked one by one and the first difference returns false; a null argument is
        /// never equal.
        /// </summary>
        public bool Equals(ChargesParameters other)
        {
            if (other == null)
                return false;

            // String fields use the string != operator, which is ordinal and case-sensitive: "GBP"
            // differs from "gbp", and two null accounts count as equal.
            if (other.Account != Account)
                return false;

            if (other.Size != Size)
                return false;

            if (other.Direction != Direction)
                return false;

            // Price and Size are compared as text rather than as numbers, so "10.0" and "10" count
            // as different inputs.
            if (other.Price != Price)
                return false;

            if (other.Currency != Currency)
                return false;

            if (other.Channel != Channel)
                return false;

            if(other.ExecutionType != ExecutionType)
                return false;

            if(other.Consideration != Consideration)
                return false;

            if (other.IsBetInput != IsBetInput)
                return false;

            return true;
        }

    }
}
