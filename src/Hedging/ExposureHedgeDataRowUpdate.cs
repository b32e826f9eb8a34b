/*
 * Carries a partial change to one hedge row, keyed by exposure id, where a null field means the
 * value was not supplied. ExposureHedgeModel merges it into a typed data row: the DeleteNullValues
 * flag decides whether null fields clear columns or leave them alone, and UpdatePriority decides
 * whether the update is applied at all. The model also turns stored rows back into instances of
 * this class when reading. GetCustomHashCode reduces the attribute-marked properties to one
 * integer through SHA-1, and ToString produces a compact log line of the non-null fields.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace L2.CommonControls.Hedging
{
    public sealed class ExposureHedgeDataRowUpdate
    {
        /// <summary>
        /// Every field starts null, so a fresh instance changes nothing when merged unless
        /// DeleteNullValues is set, in which case it clears every merged column.
        /// </summary>
        private string _account = null;
        private double? _avgPrice = null;
        private string _channel = null;
        private string _client = null;
        private string _currency = null;
        private string _executionReportId = null;
        private string _executionType = null;
        private string _exposureId = null;
        private int? _indexNum = null;
        private bool? _lastTrade = null;
        private DateTime? _lastUpdate = null;
        private bool? _locked = null;
        /// <summary>
        /// Backs the LockedBy property; no property exposes this field under its own name.
        /// </summary>
        private string _lockedOrRejectedBy = null;
        private string _ordType = null;
        private string _orderRef = null;
        private string _origClientOrderId = null;
        private string _price = null;
        private string _reason = null;
        private string _exposureBar = null;
        private string _rejectReason = null;
        private string _senderCompId = null;
        private DateTime? _sendingTime = null;
        private int? _side = null;
        /// <summary>
        /// Size is decimal while SizeFilled, SizeLeft, AvgPrice and StopPrice are double, and the
        /// model's merge and read code assign them with those types.
        /// </summary>
        private decimal? _size = null;
        private double? _sizeFilled = null;
        private double? _sizeLeft = null;
        private string _status = null;
        private double? _stopPrice = null;
        private string _symbol = null;
        private string _targetCompId = null;
        private string _timeInForce = null;
        private string _assetClass = null;
        /// <summary>
        /// Unknown is the default, and the model's priority check always lets an Unknown update
        /// through, whatever priority the stored row holds.
        /// </summary>
        private ExposureHedgeUpdatePriority _updatePriority = ExposureHedgeUpdatePriority.Unknown;
        private string _tradebookOrderId = null;
        /// <summary>
        /// Only the DeleteNullValues bit is tested or changed in this class.
        /// </summary>
        private UpdateFlags _updateFlags = UpdateFlags.None;
        private int? _updateType = null;

        /// <summary>
        /// Leaves ExposureId null; the model's AddOrUpdateRowCore logs an error and drops an update
        /// without an exposure id.
        /// </summary>
        public ExposureHedgeDataRowUpdate()
        {
        }

        public ExposureHedgeDataRowUpdate(string exposureId) : this(exposureId, UpdateFlags.None)
        {
        }

        /// <summary>
        /// The flags replace the default None rather than combining with it, so passing
        /// UpdateFlags.DeleteNullValues makes the merge clear every column this update leaves null.
        /// </summary>
        public ExposureHedgeDataRowUpdate(string exposureId, UpdateFlags flags)
        {
            this.ExposureId = exposureId;
            _updateFlags = flags;
        }

        public bool DeleteNullValues
        {
            // True only when the DeleteNullValues bit is set, regardless of any other bits in the
            // flags.
            get { return (_updateFlags & UpdateFlags.DeleteNullValues) == UpdateFlags.DeleteNullValues; }
            // Sets or clears only the DeleteNullValues bit, so any other flag bits survive the
            // assignment.
            set { if (value) _updateFlags = _updateFlags | UpdateFlags.DeleteNullValues; else _updateFlags = _updateFlags & ~UpdateFlags.DeleteNullValues; }
        }

        public ExposureHedgeUpdatePriority UpdatePriority
        {
            get { return _updatePriority; }
            set { _updatePriority = value; }
        }

        #region Data Properties

        /// <summary>
        /// Properties marked with this attribute are the ones GetCustomHashCode reads through
        /// reflection.
        /// </summary>
        [CustomHashCodeContributor]
        public string TradebookOrderId
        {
            get { return _tradebookOrderId; }
            set { _tradebookOrderId = value; }
        }

        [CustomHashCodeContributor]
        public string ExposureId
        {
            get { return _exposureId; }
            set { _exposureId = value; }
        }

        [CustomHashCodeContributor]
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// LockedBy reads and writes _lockedOrRejectedBy.
        /// </summary>
        [CustomHashCodeContributor]
        public string LockedBy
        {
            get { return _lockedOrRejectedBy; }
            set { _lockedOrRejectedBy = value; }
        }

        [CustomHashCodeContributor]
        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        [CustomHashCodeContributor]
        public int? Side
        {
            get { return _side; }
            set { _side = value; }
        }

        [CustomHashCodeContributor]
        public decimal? Size
        {
            get { return _size; }
            set { _size = value; }
        }

        /// <summary>
        /// Price is held as text, unlike the double-typed AvgPrice and StopPrice, so it is stored
        /// and logged exactly as supplied.
        /// </summary>
        [CustomHashCodeContributor]
        public string Price
        {
            get { return _price; }
            set { _price = value; }
        }

        [CustomHashCodeContributor]
        public int? IndexNum
        {
            get { return _indexNum; }
            set { _indexNum = value; }
        }

        [CustomHashCodeContributor]
        public string Account
        {
            get { return _account; }
            set { _account = value; }
        }

        [CustomHashCodeContributor]
        public double? SizeFilled
        {
            get { return _sizeFilled; }
            set { _sizeFilled = value; }
        }

        [CustomHashCodeContributor]
        public double? SizeLeft
        {
            get { return _sizeLeft; }
            set { _sizeLeft = value; }
        }

        [CustomHashCodeContributor]
        public double? AvgPrice
        {
            get { return _avgPrice; }
            set { _avgPrice = value; }
        }
        [CustomHashCodeContributor]
        public string OrdType
        {
            get { return _ordType; }
            set { _ordType = value; }
        }

        [CustomHashCodeContributor]
        public string Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        [CustomHashCodeContributor]
        public double? StopPrice
        {
            get { return _stopPrice; }
            set { _stopPrice = value; }
        }

        [CustomHashCodeContributor]
        public string OrderRef
        {
            get { return _orderRef; }
            set { _orderRef = value; }
        }

        [CustomHashCodeContributor]
        public string Currency
        {
            get { return _currency; }
            set { _currency = value; }
        }

        [CustomHashCodeContributor]
        public string TargetCompId
        {
            get { return _targetCompId; }
            set { _targetCompId = value; }
        }

        [CustomHashCodeContributor]
        public bool? Locked
        {
            get { return _locked; }
            set { _locked = value; }
        }

        [CustomHashCodeContributor]
        public string SenderCompId
        {
            get { return _senderCompId; }
            set { _senderCompId = value; }
        }

        /// <summary>
        /// SendingTime, LastUpdate, RejectReason and AssetClass carry no hash attribute, so two
        /// updates that differ only in these fields produce the same custom hash code.
        /// </summary>
        public DateTime? SendingTime
        {
            get { return _sendingTime; }
            set { _sendingTime = value; }
        }

        [CustomHashCodeContributor]
        public string TimeInForce
        {
            get { return _timeInForce; }
            set { _timeInForce = value; }
        }

        [CustomHashCodeContributor]
        public bool? LastTrade
        {
            get { return _lastTrade; }
            set { _lastTrade = value; }
        }

        [CustomHashCodeContributor]
        public string Client
        {
            get { return _client; }
            set { _client = value; }
        }

        public DateTime? LastUpdate
        {
            get { return _lastUpdate; }
            set { _lastUpdate = value; }
        }

        [CustomHashCodeContributor]
        public int? UpdateType
        {
            get { return _updateType; }
            set { _updateType = value; }
        }

        [CustomHashCodeContributor]
        public string ExecutionReportId
        {
            get { return _executionReportId; }
            set { _executionReportId = value; }
        }

        [CustomHashCodeContributor]
        public string ExecutionType
        {
            get { return _executionType; }
            set { _executionType = value; }
        }

        [CustomHashCodeContributor]
        public string OrigClientOrderId
        {
            get { return _origClientOrderId; }
            set { _origClientOrderId = value; }
        }

        [CustomHashCodeContributor]
        public string Reason
        {
            get { return _reason; }
            set { _reason = value; }
        }

        [CustomHashCodeContributor]
        public string ExposureBar
        {
            get { return _exposureBar; }
            set { _exposureBar = value; }
        }

        public string RejectReason
        {
            get { return _rejectReason; }
            set { _rejectReason = value; }
        }
        /// <summary>
        /// The model's merge never copies AssetClass; it is written only when the model creates a
        /// new row.
        /// </summary>
        public string AssetClass
        {
            get { return _assetClass; }
            set { _assetClass = value; }
        }

        #endregion

        #region Hash codes

        /// <summary>
        /// Gets every public instance property, keeps the attribute-marked ones, and writes each
        /// value's ToString text as UTF-8 bytes into one stream with no separators. It then hashes
        /// the whole stream with SHA-1 and returns the first four of the 20 hash bytes read as an
        /// int in machine byte order. Equal marked values give equal codes for the same property
        /// order.
        /// </summary>
        public int GetCustomHashCode()
        {
            using (var memoryStream = new MemoryStream())
            {
                var properties =
                    GetType().GetProperties(
                        System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);

                foreach (var prop in properties)
                {
                    var attributes = prop.GetCustomAttributes(typeof(CustomHashCodeContributorAttribute), false);
                    if (attributes.Length > 0)
                    {
                        var valueObj = prop.GetValue(this, null);
                        // A null value contributes the four characters "null". A nullable int
                        // holding 5 contributes "5".
                        var valueAsString = (valueObj == null) ? "null" : valueObj.ToString();
                        var valueAsByteArr = Encoding.UTF8.GetBytes(valueAsString);
                        memoryStream.Write(valueAsByteArr, 0, valueAsByteArr.Length);
                    }
                }

                // ComputeHash reads from the current position; after the writes that position is
                // at the end, so without this rewind the hash would cover no bytes.
                memoryStream.Position = 0;

                using (var sha1 = SHA1.Create())
                {
                    var hash = sha1.ComputeHash(memoryStream);
                    return BitConverter.ToInt32(hash, 0);
                }
            }
        }

        #endregion

        /// <summary>
        /// Emits "Name:value;" for each non-null field in alphabetical order, for example
        /// "Account:A1;Side:1;" when only those two are set. IndexNum, Reason, ExposureBar,
        /// RejectReason, AssetClass and UpdatePriority never appear, and OrigClientOrderId is
        /// labelled OrigCliOrdId.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            if (Account != null) sb.Append("Account:" + Account + ";");
            if (AvgPrice != null) sb.Append("AvgPrice:" + AvgPrice + ";");
            if (Channel != null) sb.Append("Channel:" + Channel + ";");
            if (Client != null) sb.Append("Client:" + Client + ";");
            if (Currency != null) sb.Append("Currency:" + Currency + ";");
            if (ExecutionReportId != null) sb.Append("ExecutionReportId:" + ExecutionReportId + ";");
            if (ExecutionType != null) sb.Append("ExecutionType:" + ExecutionType + ";");
            if (ExposureId != null) sb.Append("ExposureId:" + ExposureId + ";");
            if (LastTrade != null) sb.Append("LastTrade:" + LastTrade + ";");
            if (LastUpdate != null) sb.Append("LastUpdate:" + LastUpdate + ";");
            if (Locked != null) sb.Append("Locked:" + Locked + ";");
            if (LockedBy != null) sb.Append("LockedBy:" + LockedBy + ";");
            if (OrderRef != null) sb.Append("OrderRef:" + OrderRef + ";");
            if (OrdType != null) sb.Append("OrdType:" + OrdType + ";");
            if (OrigClientOrderId != null) sb.Append("OrigCliOrdId:" + OrigClientOrderId + ";");
            if (Price != null) sb.Append("Price:" + Price + ";");
            if (SenderCompId != null) sb.Append("SenderCompId:" + SenderCompId + ";");
            if (SendingTime != null) sb.Append("SendingTime:" + SendingTime + ";");
            if (Side != null) sb.Append("Side:" + Side + ";");
            if (Size != null) sb.Append("Size:" + Size + ";");
            if (SizeFilled != null) sb.Append("SizeFilled:" + SizeFilled + ";");
            if (SizeLeft != null) sb.Append("SizeLeft:" + SizeLeft + ";");
            if (Status != null) sb.Append("Status:" + Status + ";");
            if (StopPrice != null) sb.Append("StopPrice:" + StopPrice + ";");
            if (Symbol != null) sb.Append("Symbol:" + Symbol + ";");
            if (TargetCompId != null) sb.Append("TargetCompId:" + TargetCompId + ";");
            if (TimeInForce != null) sb.Append("TimeInForce:" + TimeInForce + ";");
            if (TradebookOrderId != null) sb.Append("TradebookOrderId:" + TradebookOrderId + ";");
            // UpdateType is last and gets no trailing semicolon, so a string ending in one means
            // UpdateType was null.
            if (UpdateType != null) sb.Append("UpdateType:" + UpdateType);
            return sb.ToString();
        }
    }
}
