/*
 * Turns account or client identifiers into an IdentifierInfo record on a private
 * AccountDetailsModel, and hands the view display-ready values derived from that record. The view
 * creates the controller and passes itself in. The update and clear methods replace the model's
 * IdentifierInfo. When the model reports a property change, the controller tells the view to
 * redraw, and the view then reads text and colours back through the Get methods. PositionsMode is
 * held on the model too, so switching it refreshes the nickname font before the redraw, and
 * several getters return different values in each mode.
 */
using System;
using System.Drawing;
using L2.Business.AccountManagement.Clients;
using L2.Business.AccountManagement.Coordination;

using L2.Business.AccountManagement;

namespace L2.CommonControls.BetInput.AccountManagement.Controls.AccountDetailsControl
{
    public class AccountDetailsController
    {
        /// <summary>
        /// Only this controller holds the model; the view reads its state through the getters below
        /// and never sees the model itself.
        /// </summary>
        private readonly AccountDetailsModel _model;
        private readonly IAccountDetailsView _view;

        public AccountDetailsController(IAccountDetailsView accountDetailsControlView)
        {
            _model = new AccountDetailsModel();
            // Subscribing in the constructor, before any update method can run, means the first
            // IdentifierInfo assignment already reaches the view.
            _model.PropertyChanged += OnModelPropertyChanged;
            _view = accountDetailsControlView;
        }

        private void OnModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Property names are matched as string literals, so renaming a model property quietly
            // stops the matching view refresh; any other property name is ignored.
            if (e.PropertyName == "PositionsMode")
            {
                _view.UpdateNickNameFont();
                _view.ShowAccountDetails();
            }
            else if (e.PropertyName == "IdentifierInfo")
            {
                _view.ShowAccountDetails();
            }
        }

        public bool PositionsMode
        {
            get
            {
                return _model.PositionsMode;
            }
            set
            {
                _model.PositionsMode = value;
            }
        }

        /// <summary>
        /// Client details carry no account type, site or sub-account data, so those fields are
        /// blanked. A null or not-yet-loaded client still replaces the model state with an empty
        /// name, which clears whatever was shown. Label and NegativeBalanceProtection are not
        /// assigned here.
        /// </summary>
        public void UpdateAccountDetails(IAbstractIdentifier<IClientDetails> clientIdentifier)
        {
            IdentifierInfo accountDetails = new IdentifierInfo
            {
                AccountType = String.Empty,
                HasSubAccounts = false,
                SiteTypeFullText = String.Empty,
                WebSiteId = String.Empty
            };
            
            if (clientIdentifier != null && clientIdentifier.IsLoaded)
            {
                accountDetails.Name = clientIdentifier.Details.Name ?? string.Empty;
                accountDetails.AccountFundingRestrictions = clientIdentifier.Details.AccountFundingRestrictions ?? string.Empty;
            }
            else
            {
                accountDetails.Name = String.Empty;
                accountDetails.AccountFundingRestrictions = string.Empty;
            }
            _model.IdentifierInfo = accountDetails;
        }

        public void UpdateAccountDetails(IAbstractIdentifier<IAccountDetails> abstractIdentifier)
        {
            // Unlike the client overload, a null or unloaded identifier returns without touching
            // the model, so the previous details stay on screen.
            if (abstractIdentifier == null) return;
            if (abstractIdentifier.IsLoaded == false) return;

            IdentifierInfo accountDetails = new IdentifierInfo
            {
                AccountType = abstractIdentifier.Details.AccountType,
                HasSubAccounts = abstractIdentifier.Details.HasSubAccounts,
                SiteTypeFullText = abstractIdentifier.Details.SiteTypeFullText,
                WebSiteId = abstractIdentifier.Details.WebSiteID
              };
            if (abstractIdentifier.IdentifierType == IdentifierType.Account)
            {
                // The name shown for accounts is the client account's nickname, not Details.Name;
                // an identifier that is not a ClientAccountIdentifier gets an empty name. For
                // identifier types other than Account or Bonus, Name and
                // AccountFundingRestrictions are left unassigned.
                ClientAccountIdentifier clientAccountIdentifier = abstractIdentifier as ClientAccountIdentifier;
                accountDetails.Name = clientAccountIdentifier == null ? string.Empty : clientAccountIdentifier.ClientAccount.NickName;
                accountDetails.AccountFundingRestrictions = clientAccountIdentifier == null ? string.Empty : clientAccountIdentifier.ClientAccount.AccountFundingRestrictions;
            }
            else if (abstractIdentifier.IdentifierType == IdentifierType.Bonus)
            {
                accountDetails.Name = abstractIdentifier.Details.Name ;
                accountDetails.AccountFundingRestrictions = abstractIdentifier.Details.AccountFundingRestrictions;
            }
            // Only this overload fills Label and NegativeBalanceProtection, and the getters expose
            // them only in positions mode.
            accountDetails.Label = abstractIdentifier.Details.Label;
            accountDetails.NegativeBalanceProtection = abstractIdentifier.Details.NegativeBalanceProtection;
            _model.IdentifierInfo = accountDetails;
        }

        /// <summary>
        /// Builds the same blank record as the unloaded-client case; Label and
        /// NegativeBalanceProtection are not set.
        /// </summary>
        public void ClearAccountDetails()
        {
            IdentifierInfo accountDetails = new IdentifierInfo()
            {
                AccountType = String.Empty,
                HasSubAccounts = false,
                SiteTypeFullText = String.Empty,
                WebSiteId = String.Empty,
                Name = string.Empty,
                AccountFundingRestrictions = string.Empty
            };
            _model.IdentifierInfo = accountDetails;
        }

        public string GetAccountType()
        {
            // Only the exact string "Limited Risk" is shortened to "LR"; every other type,
            // including an empty one, passes through unchanged.
            return _model.IdentifierInfo.AccountType == "Limited Risk" ? "LR" : _model.IdentifierInfo.AccountType;
        }
        public string GetSiteType()
        {
            return _model.IdentifierInfo.SiteTypeFullText;
        }
        public string GetWebsiteId()
        {
            return _model.IdentifierInfo.WebSiteId;
        }

        public Color GetAccountTypeForeColor()
        {
            // Matching is exact and case-sensitive. An empty or unknown type yields Color.Empty,
            // which the view's paint handler treats as draw no underline.
            switch (_model.IdentifierInfo.AccountType)
            {
                case "Plus":
                    return Color.FromArgb(255, 0, 255, 0);
                
                case "Trader":
                    return Color.FromArgb(255, 0, 255, 255);
                
                case "Select":
                    return Color.FromArgb(255, 255, 155, 0);

                case "Limited Risk":
                    return Color.FromArgb(255, 255, 0, 255);

                default:
                    return Color.Empty;
            }
        }

        public string GetAccountName()
        {
            return _model.IdentifierInfo.Name;
        }

        public string GetSiteId()
        {
            // Outside positions mode, an account with sub-accounts shows "POA" instead of its site
            // id. For example, with HasSubAccounts true and WebSiteId "12", this returns "12" in
            // positions mode and "POA" otherwise.
            return _model.PositionsMode ? _model.IdentifierInfo.WebSiteId :
                                          _model.IdentifierInfo.HasSubAccounts
                                              ? "POA"
                                              : _model.IdentifierInfo.WebSiteId;
        }
        public Font GetNickNameFont()
        {
            // Creates a new Font on every call, 14.25pt bold in positions mode and 8.25pt bold
            // otherwise, in the system default family.
            return _model.PositionsMode ? new Font(SystemFonts.DefaultFont.Name, 14.25f, FontStyle.Bold) :
                new Font(SystemFonts.DefaultFont.Name, 8.25f, FontStyle.Bold);
        }

        internal string GetAccountFundingRestrictions()
        {
            return _model.IdentifierInfo.AccountFundingRestrictions;
        }

        internal string GetLabel()
        {
            // Returns empty outside positions mode, and the view hides the label when the text is
            // empty.
            return _model.PositionsMode ? _model.IdentifierInfo.Label : string.Empty;
        }
        internal string GetNegativeBalanceProtection()
        {
            return _model.PositionsMode ? _model.IdentifierInfo.NegativeBalanceProtection    : string.Empty;
        }
    }
}
