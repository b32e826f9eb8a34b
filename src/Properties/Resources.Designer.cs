namespace L2.CommonControls.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("L2.CommonControls.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static System.Drawing.Bitmap _2008_10_24___Delete_Unlit {
            get {
                object obj = ResourceManager.GetObject("_2008_10_24___Delete_Unlit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap _2009_04_15___Quick_Profile___Disabled {
            get {
                object obj = ResourceManager.GetObject("2009-04-15 - Quick Profile - Disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap _2009_04_15___Quick_Profile___Lit {
            get {
                object obj = ResourceManager.GetObject("2009-04-15 - Quick Profile - Lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap _2009_04_15___Quick_Profile___Lit_Down {
            get {
                object obj = ResourceManager.GetObject("2009-04-15 - Quick Profile - Lit Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap _2009_04_15___Quick_Profile___Unlit {
            get {
                object obj = ResourceManager.GetObject("2009-04-15 - Quick Profile - Unlit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap _2009_05_13___Help_Button {
            get {
                object obj = ResourceManager.GetObject("2009-05-13 - Help Button", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap _2009_05_13___Help_Button___Lit {
            get {
                object obj = ResourceManager.GetObject("2009-05-13 - Help Button - Lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap _2010_05_20___Execution_Fragmentation_Info_Image {
            get {
                object obj = ResourceManager.GetObject("2010-05-20 - Execution Fragmentation Info Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Account {
            get {
                return ResourceManager.GetString("Account", resourceCulture);
            }
        }
        
        public static string AccountTypeCFDValid {
            get {
                return ResourceManager.GetString("AccountTypeCFDValid", resourceCulture);
            }
        }
        
        public static string AccountTypePhysicalValid {
            get {
                return ResourceManager.GetString("AccountTypePhysicalValid", resourceCulture);
            }
        }
        
        public static string ActionPanelBetInput_Do_you_want_to_proceed {
            get {
                return ResourceManager.GetString("ActionPanelBetInput_Do_you_want_to_proceed", resourceCulture);
            }
        }
        
        public static string ActionPanelBetInput_Expired_Prompt_Message {
            get {
                return ResourceManager.GetString("ActionPanelBetInput_Expired_Prompt_Message", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Add_Button___Lit {
            get {
                object obj = ResourceManager.GetObject("Add_Button___Lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Add_Button___Lit___Down {
            get {
                object obj = ResourceManager.GetObject("Add_Button___Lit___Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Add_Button___Unlit {
            get {
                object obj = ResourceManager.GetObject("Add_Button___Unlit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Alert {
            get {
                object obj = ResourceManager.GetObject("Alert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Alerts_Icon_Small {
            get {
                object obj = ResourceManager.GetObject("Alerts_Icon_Small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string AlgorithmicBuyCapital {
            get {
                return ResourceManager.GetString("AlgorithmicBuyCapital", resourceCulture);
            }
        }
        
        public static string AlgorithmicSellCapital {
            get {
                return ResourceManager.GetString("AlgorithmicSellCapital", resourceCulture);
            }
        }
        
        public static string ALGOTooltipCompletionPrice {
            get {
                return ResourceManager.GetString("ALGOTooltipCompletionPrice", resourceCulture);
            }
        }
        
        public static string ALGOTooltipCompletionPriceDisabled {
            get {
                return ResourceManager.GetString("ALGOTooltipCompletionPriceDisabled", resourceCulture);
            }
        }
        
        public static string ALGOTooltipStartEndTimes {
            get {
                return ResourceManager.GetString("ALGOTooltipStartEndTimes", resourceCulture);
            }
        }
        
        public static string ALGOTooltipVolumeCap {
            get {
                return ResourceManager.GetString("ALGOTooltipVolumeCap", resourceCulture);
            }
        }
        
        public static string ALGOTooltipVolumeTarget {
            get {
                return ResourceManager.GetString("ALGOTooltipVolumeTarget", resourceCulture);
            }
        }
        
        public static string Alias {
            get {
                return ResourceManager.GetString("Alias", resourceCulture);
            }
        }
        
        public static string AvailableToDeal {
            get {
                return ResourceManager.GetString("AvailableToDeal", resourceCulture);
            }
        }
        
        public static string AvailableToDealTooltip {
            get {
                return ResourceManager.GetString("AvailableToDealTooltip", resourceCulture);
            }
        }
        
        public static string AvailableToWithdraw {
            get {
                return ResourceManager.GetString("AvailableToWithdraw", resourceCulture);
            }
        }
        
        public static string AvailableToWithdrawTooltip {
            get {
                return ResourceManager.GetString("AvailableToWithdrawTooltip", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Balances_Box {
            get {
                object obj = ResourceManager.GetObject("Balances Box", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap BetInput_Button {
            get {
                object obj = ResourceManager.GetObject("BetInput_Button", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap BetInput_Button_Disabled {
            get {
                object obj = ResourceManager.GetObject("BetInput_Button_Disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap btn_delete_down {
            get {
                object obj = ResourceManager.GetObject("btn_delete_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap btn_delete_hover {
            get {
                object obj = ResourceManager.GetObject("btn_delete_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap btn_delete_normal {
            get {
                object obj = ResourceManager.GetObject("btn_delete_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ButtonYellowDown {
            get {
                object obj = ResourceManager.GetObject("ButtonYellowDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ButtonYellowUpLit {
            get {
                object obj = ResourceManager.GetObject("ButtonYellowUpLit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ButtonYellowUpUnlit {
            get {
                object obj = ResourceManager.GetObject("ButtonYellowUpUnlit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Buy_active {
            get {
                object obj = ResourceManager.GetObject("Buy_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Buy_Arrow_Error {
            get {
                object obj = ResourceManager.GetObject("Buy_Arrow_Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Buy_default {
            get {
                object obj = ResourceManager.GetObject("Buy_default", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Buy_inactive {
            get {
                object obj = ResourceManager.GetObject("Buy_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Buy_Ladder_Large {
            get {
                object obj = ResourceManager.GetObject("Buy_Ladder_Large", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap BuyArrow_Active {
            get {
                object obj = ResourceManager.GetObject("BuyArrow_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap BuyArrow_Active1 {
            get {
                object obj = ResourceManager.GetObject("BuyArrow_Active1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap BuyArrow_Inactive {
            get {
                object obj = ResourceManager.GetObject("BuyArrow_Inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap CancelButton_Down {
            get {
                object obj = ResourceManager.GetObject("CancelButton_Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap CancelButtonUp_Lit {
            get {
                object obj = ResourceManager.GetObject("CancelButtonUp_Lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap CancelButtonUp_Unlit {
            get {
                object obj = ResourceManager.GetObject("CancelButtonUp_Unlit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string CashBalance {
            get {
                return ResourceManager.GetString("CashBalance", resourceCulture);
            }
        }
        
        public static string CashBalanceTooltip {
            get {
                return ResourceManager.GetString("CashBalanceTooltip", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Check_Box {
            get {
                object obj = ResourceManager.GetObject("Check_Box", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Check_Box_Selected {
            get {
                object obj = ResourceManager.GetObject("Check_Box_Selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Close___Lit {
            get {
                object obj = ResourceManager.GetObject("Close___Lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Close___Normal {
            get {
                object obj = ResourceManager.GetObject("Close___Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Close___Pressed {
            get {
                object obj = ResourceManager.GetObject("Close___Pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Collateral {
            get {
                return ResourceManager.GetString("Collateral", resourceCulture);
            }
        }
        
        public static string CollateralTooltip {
            get {
                return ResourceManager.GetString("CollateralTooltip", resourceCulture);
            }
        }
        
        public static string ConfirmResetStackedTrades {
            get {
                return ResourceManager.GetString("ConfirmResetStackedTrades", resourceCulture);
            }
        }
        
        public static string ConsiderationDisabledWarning {
            get {
                return ResourceManager.GetString("ConsiderationDisabledWarning", resourceCulture);
            }
        }
        
        public static string Copy_Msg {
            get {
                return ResourceManager.GetString("Copy_Msg", resourceCulture);
            }
        }
        
        public static string DEACTIVATED_ACTION_PANEL {
            get {
                return ResourceManager.GetString("DEACTIVATED_ACTION_PANEL", resourceCulture);
            }
        }
        
        public static string DEFAULT_TRIGGER_PAGE_TITLE {
            get {
                return ResourceManager.GetString("DEFAULT_TRIGGER_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap DeleteIcon_Large {
            get {
                object obj = ResourceManager.GetObject("DeleteIcon_Large", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Deposit {
            get {
                return ResourceManager.GetString("Deposit", resourceCulture);
            }
        }
        
        public static string DepositAffectedByTieredMargining {
            get {
                return ResourceManager.GetString("DepositAffectedByTieredMargining", resourceCulture);
            }
        }
        
        public static string DepositNotAvailableForProfiles {
            get {
                return ResourceManager.GetString("DepositNotAvailableForProfiles", resourceCulture);
            }
        }
        
        public static string DepositTooltip {
            get {
                return ResourceManager.GetString("DepositTooltip", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Dictionary {
            get {
                object obj = ResourceManager.GetObject("Dictionary", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap direction_triangle_down {
            get {
                object obj = ResourceManager.GetObject("direction_triangle_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap direction_triangle_up {
            get {
                object obj = ResourceManager.GetObject("direction_triangle_up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Drag_Drop {
            get {
                object obj = ResourceManager.GetObject("Drag_Drop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap DragDropDelete_Unlit {
            get {
                object obj = ResourceManager.GetObject("DragDropDelete_Unlit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap DropDownArrowDown {
            get {
                object obj = ResourceManager.GetObject("DropDownArrowDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap DropDownArrowLit {
            get {
                object obj = ResourceManager.GetObject("DropDownArrowLit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap DropDownArrowUnlit {
            get {
                object obj = ResourceManager.GetObject("DropDownArrowUnlit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Equity {
            get {
                return ResourceManager.GetString("Equity", resourceCulture);
            }
        }
        
        public static string EquityTooltip {
            get {
                return ResourceManager.GetString("EquityTooltip", resourceCulture);
            }
        }
        
        public static string EquityUsed {
            get {
                return ResourceManager.GetString("EquityUsed", resourceCulture);
            }
        }
        
        public static string EquityUsedTooltip {
            get {
                return ResourceManager.GetString("EquityUsedTooltip", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Exclamation {
            get {
                object obj = ResourceManager.GetObject("Exclamation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Exclamation12x12 {
            get {
                object obj = ResourceManager.GetObject("Exclamation12x12", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Execution_Details {
            get {
                object obj = ResourceManager.GetObject("Execution_Details", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ExecutionTooltip {
            get {
                return ResourceManager.GetString("ExecutionTooltip", resourceCulture);
            }
        }
        
        public static string Funds {
            get {
                return ResourceManager.GetString("Funds", resourceCulture);
            }
        }
        
        public static string FundsTooltip {
            get {
                return ResourceManager.GetString("FundsTooltip", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Grey_Lit {
            get {
                object obj = ResourceManager.GetObject("Grey_Lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Grey_Normal {
            get {
                object obj = ResourceManager.GetObject("Grey_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Grey_Pressed {
            get {
                object obj = ResourceManager.GetObject("Grey_Pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Help_Mini {
            get {
                object obj = ResourceManager.GetObject("Help-Mini", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap HelpButton {
            get {
                object obj = ResourceManager.GetObject("HelpButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap HelpButtonLit {
            get {
                object obj = ResourceManager.GetObject("HelpButtonLit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap icon_clear_button_off {
            get {
                object obj = ResourceManager.GetObject("icon_clear_button_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap icon_clear_button_on {
            get {
                object obj = ResourceManager.GetObject("icon_clear_button_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap icon_confirm {
            get {
                object obj = ResourceManager.GetObject("icon_confirm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap icon_reject {
            get {
                object obj = ResourceManager.GetObject("icon_reject", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Info_Button {
            get {
                object obj = ResourceManager.GetObject("Info_Button", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Info_Button_lit {
            get {
                object obj = ResourceManager.GetObject("Info_Button_lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Info_Hover {
            get {
                object obj = ResourceManager.GetObject("Info_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Info_Icon {
            get {
                object obj = ResourceManager.GetObject("Info_Icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Info_Icon_Hover {
            get {
                object obj = ResourceManager.GetObject("Info_Icon_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap infoicon {
            get {
                object obj = ResourceManager.GetObject("infoicon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Inst_Remove_Filter {
            get {
                object obj = ResourceManager.GetObject("Inst_Remove_Filter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap InstAlertIcon {
            get {
                object obj = ResourceManager.GetObject("InstAlertIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap InstBetInputIconSmall {
            get {
                object obj = ResourceManager.GetObject("InstBetInputIconSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap InstBlueButton {
            get {
                object obj = ResourceManager.GetObject("InstBlueButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap InstChartIcon {
            get {
                object obj = ResourceManager.GetObject("InstChartIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap InstDragDrop {
            get {
                object obj = ResourceManager.GetObject("InstDragDrop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap InstDragDropS {
            get {
                object obj = ResourceManager.GetObject("InstDragDropS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap InstGreyButton {
            get {
                object obj = ResourceManager.GetObject("InstGreyButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap InstHashIcon {
            get {
                object obj = ResourceManager.GetObject("InstHashIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap InstLinkIcon {
            get {
                object obj = ResourceManager.GetObject("InstLinkIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap InstMarketCall {
            get {
                object obj = ResourceManager.GetObject("InstMarketCall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap InstMarketClosed {
            get {
                object obj = ResourceManager.GetObject("InstMarketClosed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap InstMarketClosedWithEdits {
            get {
                object obj = ResourceManager.GetObject("InstMarketClosedWithEdits", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap InstMarketOpen {
            get {
                object obj = ResourceManager.GetObject("InstMarketOpen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap InstRedButton {
            get {
                object obj = ResourceManager.GetObject("InstRedButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap InstReutersIcon {
            get {
                object obj = ResourceManager.GetObject("InstReutersIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap InstTick {
            get {
                object obj = ResourceManager.GetObject("InstTick", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap InstTimeSalesSmall {
            get {
                object obj = ResourceManager.GetObject("InstTimeSalesSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap InstWatchlist_Pro_Icon_Small {
            get {
                object obj = ResourceManager.GetObject("InstWatchlist_Pro_Icon_Small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap InstWatchlistProSmall {
            get {
                object obj = ResourceManager.GetObject("InstWatchlistProSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap L2_Icon {
            get {
                object obj = ResourceManager.GetObject("L2_Icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon L2ApplicationIcon {
            get {
                object obj = ResourceManager.GetObject("L2ApplicationIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap L2Depth {
            get {
                object obj = ResourceManager.GetObject("L2Depth", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Ladder_Dealing_Confirm {
            get {
                object obj = ResourceManager.GetObject("Ladder_Dealing_Confirm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Ladder_Launch_Buy {
            get {
                object obj = ResourceManager.GetObject("Ladder_Launch_Buy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Ladder_Launch_Buy___Grey {
            get {
                object obj = ResourceManager.GetObject("Ladder_Launch_Buy___Grey", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Ladder_Launch_Buy___Lit {
            get {
                object obj = ResourceManager.GetObject("Ladder_Launch_Buy___Lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Ladder_Launch_Icon {
            get {
                object obj = ResourceManager.GetObject("Ladder_Launch_Icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Ladder_Launch_Icon___Lit {
            get {
                object obj = ResourceManager.GetObject("Ladder_Launch_Icon___Lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Ladder_Launch_Sell {
            get {
                object obj = ResourceManager.GetObject("Ladder_Launch_Sell", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Ladder_Launch_Sell___Grey {
            get {
                object obj = ResourceManager.GetObject("Ladder_Launch_Sell___Grey", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Ladder_Launch_Sell___Lit {
            get {
                object obj = ResourceManager.GetObject("Ladder_Launch_Sell___Lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Linked_Icon_Button___Lit {
            get {
                object obj = ResourceManager.GetObject("Linked_Icon_Button___Lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Linked_Icon_Button___Unlit {
            get {
                object obj = ResourceManager.GetObject("Linked_Icon_Button___Unlit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string LinkedCollateralAccount {
            get {
                return ResourceManager.GetString("LinkedCollateralAccount", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap loading {
            get {
                object obj = ResourceManager.GetObject("loading", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Locked {
            get {
                object obj = ResourceManager.GetObject("Locked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap MagnifyingGlass {
            get {
                object obj = ResourceManager.GetObject("MagnifyingGlass", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Margin_Amount_Form_Name {
            get {
                return ResourceManager.GetString("Margin_Amount_Form_Name", resourceCulture);
            }
        }
        
        public static string MarginAccount_Missing_Rates {
            get {
                return ResourceManager.GetString("MarginAccount_Missing_Rates", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap MarketCall {
            get {
                object obj = ResourceManager.GetObject("MarketCall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap MarketClosed {
            get {
                object obj = ResourceManager.GetObject("MarketClosed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap MarketClosedWithEdits {
            get {
                object obj = ResourceManager.GetObject("MarketClosedWithEdits", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string MarketInfo {
            get {
                return ResourceManager.GetString("MarketInfo", resourceCulture);
            }
        }
        
        public static string MarketInfoAccountMissing {
            get {
                return ResourceManager.GetString("MarketInfoAccountMissing", resourceCulture);
            }
        }
        
        public static string MarketInfoProfileSelected {
            get {
                return ResourceManager.GetString("MarketInfoProfileSelected", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap MarketOpen {
            get {
                object obj = ResourceManager.GetObject("MarketOpen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Minimise___Lit {
            get {
                object obj = ResourceManager.GetObject("Minimise___Lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Minimise___Normal {
            get {
                object obj = ResourceManager.GetObject("Minimise___Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Minimise___Pressed {
            get {
                object obj = ResourceManager.GetObject("Minimise___Pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string NEW_WATCHLIST_MENU_ITEM {
            get {
                return ResourceManager.GetString("NEW_WATCHLIST_MENU_ITEM", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap news_back {
            get {
                object obj = ResourceManager.GetObject("news_back", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap news_backwards_depressed {
            get {
                object obj = ResourceManager.GetObject("news_backwards_depressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap news_backwards_lit {
            get {
                object obj = ResourceManager.GetObject("news_backwards_lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap news_forwards {
            get {
                object obj = ResourceManager.GetObject("news_forwards", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap news_forwards_depressed {
            get {
                object obj = ResourceManager.GetObject("news_forwards_depressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap news_forwards_lit {
            get {
                object obj = ResourceManager.GetObject("news_forwards_lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap news_home {
            get {
                object obj = ResourceManager.GetObject("news_home", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap news_home_depressed {
            get {
                object obj = ResourceManager.GetObject("news_home_depressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap news_home_lit {
            get {
                object obj = ResourceManager.GetObject("news_home_lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap news_refresh_depressed {
            get {
                object obj = ResourceManager.GetObject("news_refresh_depressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap news_refresh_lit {
            get {
                object obj = ResourceManager.GetObject("news_refresh_lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap news_refresh_unlit {
            get {
                object obj = ResourceManager.GetObject("news_refresh_unlit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Orange_Lit {
            get {
                object obj = ResourceManager.GetObject("Orange_Lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Orange_Normal {
            get {
                object obj = ResourceManager.GetObject("Orange_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Orange_Pressed {
            get {
                object obj = ResourceManager.GetObject("Orange_Pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Overflow___Lit {
            get {
                object obj = ResourceManager.GetObject("Overflow___Lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Overflow___Normal {
            get {
                object obj = ResourceManager.GetObject("Overflow___Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Overflow___Pressed {
            get {
                object obj = ResourceManager.GetObject("Overflow___Pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Overflow_Arrow___Lit {
            get {
                object obj = ResourceManager.GetObject("Overflow_Arrow___Lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Overflow_Arrow___Unlit {
            get {
                object obj = ResourceManager.GetObject("Overflow_Arrow___Unlit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string PDF_Doc_Text_Author {
            get {
                return ResourceManager.GetString("PDF_Doc_Text_Author", resourceCulture);
            }
        }
        
        public static string PDF_Doc_Text_Confidential {
            get {
                return ResourceManager.GetString("PDF_Doc_Text_Confidential", resourceCulture);
            }
        }
        
        public static string PDF_Doc_Text_Keywords {
            get {
                return ResourceManager.GetString("PDF_Doc_Text_Keywords", resourceCulture);
            }
        }
        
        public static string PDF_Doc_Text_Title {
            get {
                return ResourceManager.GetString("PDF_Doc_Text_Title", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap percentage_2_512 {
            get {
                object obj = ResourceManager.GetObject("percentage_2_512", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap price_bar_side {
            get {
                object obj = ResourceManager.GetObject("price_bar_side", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Procee_ButtonGrey_Down {
            get {
                object obj = ResourceManager.GetObject("Procee_ButtonGrey_Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Procee_ButtonGreyUp_Lit {
            get {
                object obj = ResourceManager.GetObject("Procee_ButtonGreyUp_Lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Procee_ButtonGreyUp_UnLit {
            get {
                object obj = ResourceManager.GetObject("Procee_ButtonGreyUp_UnLit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ProceedButton_Down {
            get {
                object obj = ResourceManager.GetObject("ProceedButton_Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ProceedButtonGreen_Down {
            get {
                object obj = ResourceManager.GetObject("ProceedButtonGreen_Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ProceedButtonGreen_UpLit {
            get {
                object obj = ResourceManager.GetObject("ProceedButtonGreen_UpLit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ProceedButtonGreenUp_Unlit {
            get {
                object obj = ResourceManager.GetObject("ProceedButtonGreenUp_Unlit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ProceedButtonRedUp_down {
            get {
                object obj = ResourceManager.GetObject("ProceedButtonRedUp_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ProceedButtonRedUp_lit {
            get {
                object obj = ResourceManager.GetObject("ProceedButtonRedUp_lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ProceedButtonRedUp_Unlit {
            get {
                object obj = ResourceManager.GetObject("ProceedButtonRedUp_Unlit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ProceedButtonUp_Lit {
            get {
                object obj = ResourceManager.GetObject("ProceedButtonUp_Lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ProceedButtonUp_Unlit {
            get {
                object obj = ResourceManager.GetObject("ProceedButtonUp_Unlit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Profile_Help {
            get {
                object obj = ResourceManager.GetObject("Profile_Help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Profiles {
            get {
                object obj = ResourceManager.GetObject("Profiles", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ProfileTypeCFDValid {
            get {
                return ResourceManager.GetString("ProfileTypeCFDValid", resourceCulture);
            }
        }
        
        public static string ProfileTypePhysicalValid {
            get {
                return ResourceManager.GetString("ProfileTypePhysicalValid", resourceCulture);
            }
        }
        
        public static string ProfitLoss {
            get {
                return ResourceManager.GetString("ProfitLoss", resourceCulture);
            }
        }
        
        public static string ProfitLossAtMonthEnd {
            get {
                return ResourceManager.GetString("ProfitLossAtMonthEnd", resourceCulture);
            }
        }
        
        public static string ProfitLossTooltip {
            get {
                return ResourceManager.GetString("ProfitLossTooltip", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap QPDefault {
            get {
                object obj = ResourceManager.GetObject("QPDefault", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap QPDisabled {
            get {
                object obj = ResourceManager.GetObject("QPDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Quick_Vol_Button___Down {
            get {
                object obj = ResourceManager.GetObject("Quick_Vol_Button___Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Quick_Vol_Button___Up {
            get {
                object obj = ResourceManager.GetObject("Quick_Vol_Button___Up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Quick_Vol_Button___Up_Lit {
            get {
                object obj = ResourceManager.GetObject("Quick_Vol_Button___Up_Lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap refreshButton_Depressed {
            get {
                object obj = ResourceManager.GetObject("refreshButton_Depressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap refreshButton_Highlit {
            get {
                object obj = ResourceManager.GetObject("refreshButton_Highlit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap refreshButton_Normal {
            get {
                object obj = ResourceManager.GetObject("refreshButton_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Remove_Button___Lit {
            get {
                object obj = ResourceManager.GetObject("Remove_Button___Lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Remove_Button___Lit___Down {
            get {
                object obj = ResourceManager.GetObject("Remove_Button___Lit___Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Remove_Button___Unlit {
            get {
                object obj = ResourceManager.GetObject("Remove_Button___Unlit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Reset_Gray {
            get {
                object obj = ResourceManager.GetObject("Reset_Gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Reset_Gray_Wide {
            get {
                object obj = ResourceManager.GetObject("Reset_Gray_Wide", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Reset_White {
            get {
                object obj = ResourceManager.GetObject("Reset_White", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Reset_White_Wide {
            get {
                object obj = ResourceManager.GetObject("Reset_White_Wide", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Reuters_Button {
            get {
                object obj = ResourceManager.GetObject("Reuters_Button", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Reuters_Button_Disabled {
            get {
                object obj = ResourceManager.GetObject("Reuters_Button_Disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Reuters_Button_Lit {
            get {
                object obj = ResourceManager.GetObject("Reuters_Button_Lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ReutersNews {
            get {
                object obj = ResourceManager.GetObject("ReutersNews", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ReutersNews_Large {
            get {
                object obj = ResourceManager.GetObject("ReutersNews_Large", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap reutlogo {
            get {
                object obj = ResourceManager.GetObject("reutlogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap SearchHighlighted {
            get {
                object obj = ResourceManager.GetObject("SearchHighlighted", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap SearchIcon {
            get {
                object obj = ResourceManager.GetObject("SearchIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap SearchIconLit {
            get {
                object obj = ResourceManager.GetObject("SearchIconLit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap SearchIconUnlit {
            get {
                object obj = ResourceManager.GetObject("SearchIconUnlit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Sell_active {
            get {
                object obj = ResourceManager.GetObject("Sell_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Sell_Arrow_Error {
            get {
                object obj = ResourceManager.GetObject("Sell_Arrow_Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Sell_default {
            get {
                object obj = ResourceManager.GetObject("Sell_default", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Sell_inactive {
            get {
                object obj = ResourceManager.GetObject("Sell_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Sell_Ladder_Large {
            get {
                object obj = ResourceManager.GetObject("Sell_Ladder_Large", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap SellArrow_Active {
            get {
                object obj = ResourceManager.GetObject("SellArrow_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap SellArrow_Inactive {
            get {
                object obj = ResourceManager.GetObject("SellArrow_Inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string SEND_TO_WATCHLIST_ERROR {
            get {
                return ResourceManager.GetString("SEND_TO_WATCHLIST_ERROR", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Service_Manager {
            get {
                object obj = ResourceManager.GetObject("Service_Manager", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string SizeDisabledWarning {
            get {
                return ResourceManager.GetString("SizeDisabledWarning", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap SQOffLarge {
            get {
                object obj = ResourceManager.GetObject("SQOffLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap SQOffSmall {
            get {
                object obj = ResourceManager.GetObject("SQOffSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap SQOnLarge {
            get {
                object obj = ResourceManager.GetObject("SQOnLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap SQOnSmall {
            get {
                object obj = ResourceManager.GetObject("SQOnSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string StackedTradesCaption {
            get {
                return ResourceManager.GetString("StackedTradesCaption", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap submit_button_blue_hover {
            get {
                object obj = ResourceManager.GetObject("submit_button_blue_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap submit_button_blue_normal {
            get {
                object obj = ResourceManager.GetObject("submit_button_blue_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap submit_button_blue_pressed {
            get {
                object obj = ResourceManager.GetObject("submit_button_blue_pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap submit_button_focus_border {
            get {
                object obj = ResourceManager.GetObject("submit_button_focus_border", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap submit_button_focus_border_short {
            get {
                object obj = ResourceManager.GetObject("submit_button_focus_border_short", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap submit_button_gray_hover {
            get {
                object obj = ResourceManager.GetObject("submit_button_gray_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap submit_button_gray_normal {
            get {
                object obj = ResourceManager.GetObject("submit_button_gray_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap submit_button_gray_pressed {
            get {
                object obj = ResourceManager.GetObject("submit_button_gray_pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap submit_button_red_hover {
            get {
                object obj = ResourceManager.GetObject("submit_button_red_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap submit_button_red_normal {
            get {
                object obj = ResourceManager.GetObject("submit_button_red_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap submit_button_red_pressed {
            get {
                object obj = ResourceManager.GetObject("submit_button_red_pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Tick_Chart_Button {
            get {
                object obj = ResourceManager.GetObject("Tick_Chart_Button", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Tick_Chart_Button___Lit {
            get {
                object obj = ResourceManager.GetObject("Tick_Chart_Button___Lit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap TickChart {
            get {
                object obj = ResourceManager.GetObject("TickChart", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap TickerControl {
            get {
                object obj = ResourceManager.GetObject("TickerControl", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap TimeAndSales {
            get {
                object obj = ResourceManager.GetObject("TimeAndSales", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string TotalAccountValue {
            get {
                return ResourceManager.GetString("TotalAccountValue", resourceCulture);
            }
        }
        
        public static string TotalAccountValueTooltip {
            get {
                return ResourceManager.GetString("TotalAccountValueTooltip", resourceCulture);
            }
        }
        
        public static string TradeHistoryExportTitle {
            get {
                return ResourceManager.GetString("TradeHistoryExportTitle", resourceCulture);
            }
        }
        
        public static string TradeHistoryExportWarning {
            get {
                return ResourceManager.GetString("TradeHistoryExportWarning", resourceCulture);
            }
        }
        
        public static string TRAmendTitle {
            get {
                return ResourceManager.GetString("TRAmendTitle", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap triangle_exclamation_3232 {
            get {
                object obj = ResourceManager.GetObject("triangle_exclamation_3232", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap TriggerPage {
            get {
                object obj = ResourceManager.GetObject("TriggerPage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap BriritorLogo {
            get {
                object obj = ResourceManager.GetObject("BriritorLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Unsettled_Credit_Cash {
            get {
                return ResourceManager.GetString("Unsettled_Credit_Cash", resourceCulture);
            }
        }
        
        public static string Unsettled_Debit_Cash {
            get {
                return ResourceManager.GetString("Unsettled_Debit_Cash", resourceCulture);
            }
        }
        
        public static string UnsettledCreditTooltip {
            get {
                return ResourceManager.GetString("UnsettledCreditTooltip", resourceCulture);
            }
        }
        
        public static string UnsettledDebitTooltip {
            get {
                return ResourceManager.GetString("UnsettledDebitTooltip", resourceCulture);
            }
        }
        
        public static string ValueOfHoldings {
            get {
                return ResourceManager.GetString("ValueOfHoldings", resourceCulture);
            }
        }
        
        public static string ValueOfHoldingsTooltip {
            get {
                return ResourceManager.GetString("ValueOfHoldingsTooltip", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Warning_Triangle {
            get {
                object obj = ResourceManager.GetObject("Warning_Triangle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Watchlist_Pro_Mini {
            get {
                object obj = ResourceManager.GetObject("Watchlist_Pro_Mini", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
