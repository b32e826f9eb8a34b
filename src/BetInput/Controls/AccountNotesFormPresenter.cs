/*
 * Fills the notes view's section models from an AccountNotesFormModel and closes the view when
 * Enter or Escape is pressed. The public constructor subscribes to the model's change events, then
 * sets client details, account details and the agreements flag in one batch, so EndUpdate replays
 * three notifications in that order against the complete model. OnModelPropertyChanged either
 * writes a "No Notes" title when there is nothing to show or dispatches to the update for the
 * changed property. Every update writes text and colours through the view's models and ends with
 * AdjustSize so the form refits. Disposal unhooks the key handler from the view.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Clients;

namespace L2.CommonControls.BetInput.Controls
{
    public class AccountNotesFormPresenter : Component, IAccountNotesFormPresenterTestAccess
    {
        private readonly AccountNotesFormModel _model;
        private readonly IAccountNotesFormView _view;

        private bool _disposed;

        /// <summary>
        /// Hooks the view's KeyDown; the public constructor chains here, so the handler is attached
        /// once per presenter.
        /// </summary>
        private AccountNotesFormPresenter(IAccountNotesFormView view)
        {
            if (view == null) throw new System.ArgumentNullException(nameof(view));

            _view = view;

            _view.KeyDown += OnKeyDown;
        }

        public AccountNotesFormPresenter(IAccountNotesFormView view, IClientDetails clientDetails, IAccountDetails accountDetails, bool? hasUnsignedAgreements)
            : this(view)
        {
            if (view == null) throw new System.ArgumentNullException(nameof(view));

            _view = view;
            _model = new AccountNotesFormModel();
            _model.PropertyChanged += OnModelPropertyChanged;
            // Batching matters: without it the ClientDetails notification would run while
            // AccountDetails is still null, and the emptiness test in OnModelPropertyChanged could
            // pick NullCaseUpdate for a client whose account has notes.
            _model.BeginUpdate();
            _model.ClientDetails = clientDetails;
            _model.AccountDetails = accountDetails;
            _model.HasUnsignedAgreements = hasUnsignedAgreements;
            _model.EndUpdate();
        }
        /// <summary>
        /// _disposed makes the unhooking run only on the first Dispose call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _view.KeyDown -= OnKeyDown;
                _disposed = true;
            } // if (!_disposed)

            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter or Escape closes the view; SuppressKeyPress stops the key from also reaching the
        /// focused control as a character.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Escape))
            {
                _view.Close();
                e.SuppressKeyPress = true;
            } // if (e.KeyCode)
        }

        #region Private Methods

        /// <summary>
        /// Reacts only to the three known property names. The account counts as empty when it is
        /// null or when its banner and all five section texts are null or empty. Example: a null
        /// client and an account whose only non-empty field is BlackSection is not the empty case,
        /// so a ClientDetails change calls UpdateClientDetails(null), which blanks the client line.
        /// </summary>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == AccountNotesFormModel.ClientDetailsProperty ||
                e.PropertyName == AccountNotesFormModel.AccountDetailsProperty ||
                e.PropertyName == AccountNotesFormModel.AgreementsProperty)
            {
                IClientDetails clientDetails = _model.ClientDetails;
                IAccountDetails accountDetails = _model.AccountDetails;
                bool isEmptyClientDetails = clientDetails == null;
                bool isEmptyAccountDetails = accountDetails == null ||
                                             (string.IsNullOrEmpty(accountDetails.Banner) &&
                                              string.IsNullOrEmpty(accountDetails.BlackSection) &&
                                              string.IsNullOrEmpty(accountDetails.ClientTradingRestrictionsSection) &&
                                              string.IsNullOrEmpty(accountDetails.AccountTradingRestrictionsSection) &&
                                              string.IsNullOrEmpty(accountDetails.RedSection) &&
                                              string.IsNullOrEmpty(accountDetails.GreenSection));

                // In this case each of the three notifications calls NullCaseUpdate and
                // UpdateAgreements is never reached, so no agreements warning is written even when
                // the flag is true or null.
                if (isEmptyClientDetails && isEmptyAccountDetails)
                {
                    NullCaseUpdate();
                    return;
                } // if (isEmptyClientDetails && isEmptyAccountDetails)
                else
                {
                    if (e.PropertyName == AccountNotesFormModel.ClientDetailsProperty)
                    {
                        UpdateClientDetails(clientDetails);
                    }
                    else if (e.PropertyName == AccountNotesFormModel.AccountDetailsProperty)
                    {
                        UpdateAccountDetails(accountDetails);
                    }
                    else if (e.PropertyName == AccountNotesFormModel.AgreementsProperty)
                        UpdateAgreements(_model.HasUnsignedAgreements);
                } // if (isEmptyClientDetails ==
            } // if (e.PropertyName
        }


        /// <summary>
        /// A null flag writes a service-error warning and true writes a do-not-deal warning, both
        /// white on red; false leaves the agreements model as it was. The title's own text is then
        /// assigned to null and back, ending with the same value.
        /// </summary>
        private void UpdateAgreements(bool? hasUnsignedAgreements)
        {
            var textColor = Color.White;
            var textBackColor = Color.Red;

            ClientNotesTextBox1Model agreementsModel = _view.AgreementsModel;
            if (agreementsModel != null)
            {
                if (hasUnsignedAgreements == null)
                {
                    agreementsModel.Text = "AGREEMENTS SERVICE ERROR - CLIENT MAY OR MAY NOT HAVE UNSIGNED AGREEMENTS!";
                    agreementsModel.ForegroundColor = textColor;
                    agreementsModel.BackgroundColor = textBackColor;
                }
                else
                {
                    if (hasUnsignedAgreements == true)
                    {
                        agreementsModel.Text = "CLIENT HAS UNSIGNED AGREEMENTS - DO NOT DEAL!";
                        agreementsModel.ForegroundColor = textColor;
                        agreementsModel.BackgroundColor = textBackColor;
                    }
                }
            } // if (agreementsModel != null)

            ClientNotesTextBox1Model titleModel = _view.TitleModel;
            if (titleModel != null)
            {
                string tmpText = titleModel.Text;
                titleModel.Text = null;
                titleModel.Text = tmpText;
            } // if (titleModel != null)

            _view.AdjustSize();
        }


        /// <summary>
        /// Unlike the other updates this has no null checks, so the view must return non-null
        /// ClientDetailsModel and TitleModel here. The client-details and title texts are each
        /// passed through null and back, then the title is set to "No Notes" before the form is
        /// refitted.
        /// </summary>
        private void NullCaseUpdate()
        {
            //ClientDetails
            string restrictionsSectionTemp = _view.ClientDetailsModel.Text;
            _view.ClientDetailsModel.Text = null;
            _view.ClientDetailsModel.Text = restrictionsSectionTemp;

            //Title
            string titleTemp = _view.TitleModel.Text;
            _view.TitleModel.Text = null;
            _view.TitleModel.Text = titleTemp;

            //Change the Title
            _view.TitleModel.Text = "No Notes";

            _view.AdjustSize();
        }

        /// <summary>
        /// A null client gives empty text in black on white. Otherwise the line is name, client id
        /// and status code joined by " - ", e.g. "N - 42 - S", in the status colours the client
        /// supplies. The title text is then re-assigned through null as in UpdateAgreements.
        /// </summary>
        private void UpdateClientDetails(IClientDetails clientDetails)
        {
            string text = string.Empty;
            Color textColor = Color.Black;
            Color textBackColor = Color.White;

            if (clientDetails != null)
            {
                text = string.Format("{0} - {1} - {2}", clientDetails.Name, clientDetails.ClientId, clientDetails.ClientStatusCode);
                textColor = clientDetails.ClientStatusForegroundColor;
                textBackColor = clientDetails.ClientStatusBackgroundColor;
            }

            ClientNotesTextBox1Model clientDetailsModel = _view.ClientDetailsModel;
            if (clientDetailsModel != null)
            {
                clientDetailsModel.Text = text;
                clientDetailsModel.ForegroundColor = textColor;
                clientDetailsModel.BackgroundColor = textBackColor;
            } // if (clientDetailsModel)

            ClientNotesTextBox1Model titleModel = _view.TitleModel;
            if (titleModel != null)
            {
                string tmpText = titleModel.Text;
                titleModel.Text = null;
                titleModel.Text = tmpText;
            } // if (titleModel != null)

            _view.AdjustSize();
        }

        /// <summary>
        /// Copies the banner into the title and the green, red, black and two restrictions texts
        /// into their sections; a null account leaves all six empty. This replaces any "No Notes"
        /// title written earlier, and each model is skipped when the view returns null for it.
        /// </summary>
        private void UpdateAccountDetails(IAccountDetails accountDetails)
        {
            string textTitle = string.Empty;
            string textNotesGreen = string.Empty;
            string textNotesRed = string.Empty;
            string textNotesBlack = string.Empty;
            string tradingrestrictionstextNotesBlack = string.Empty;
            string clientRestrictionstextNotesBlack = string.Empty;

            if (accountDetails != null)
            {
                textTitle = accountDetails.Banner;
                textNotesGreen = accountDetails.GreenSection;
                textNotesRed = accountDetails.RedSection;
                textNotesBlack = accountDetails.BlackSection;
                tradingrestrictionstextNotesBlack = accountDetails.AccountTradingRestrictionsSection;
                clientRestrictionstextNotesBlack = accountDetails.ClientTradingRestrictionsSection;
            }

            //ClientDetails
            ClientNotesTextBox1Model clientDetailsModel = _view.ClientDetailsModel;
            if (clientDetailsModel != null)
            {
                string restrictionsSectionTemp = clientDetailsModel.Text;
                clientDetailsModel.Text = null;
                clientDetailsModel.Text = restrictionsSectionTemp;
            }

            //Title
            ClientNotesTextBox1Model titleModel = _view.TitleModel;
            if (titleModel != null)
            {
                titleModel.Text = textTitle;
            }

            ClientNotesTextBox1Model greenSectionModel = _view.GreenSectionModel;
            if (greenSectionModel != null)
            {
                greenSectionModel.Text = textNotesGreen;
            }

            ClientNotesTextBox1Model redSectionModel = _view.RedSectionModel;
            if (redSectionModel != null)
            {
                redSectionModel.Text = textNotesRed;
            }

            ClientNotesTextBox1Model blackSectionModel = _view.BlackSectionModel;
            if (blackSectionModel != null)
            {
                blackSectionModel.Text = textNotesBlack;
            }

            ClientNotesTextBox1Model accountTradingRestrictionsModel = _view.AccountTradingRestrictionsModel;
            if (accountTradingRestrictionsModel != null)
            {
                accountTradingRestrictionsModel.Text = tradingrestrictionstextNotesBlack;
            }

            ClientNotesTextBox1Model clientTradingRestrictionsModel = _view.ClientTradingRestrictionsModel;
            if (clientTradingRestrictionsModel != null)
            {
                clientTradingRestrictionsModel.Text = clientRestrictionstextNotesBlack;
            }

            _view.AdjustSize();
        }

        #endregion

        #region IAccountNotesFormPresenterTestAccess Members

        /// <summary>
        /// Explicit members that expose the model and view only through
        /// IAccountNotesFormPresenterTestAccess.
        /// </summary>
        AccountNotesFormModel IAccountNotesFormPresenterTestAccess.Model
        {
            get { return _model; }
        }

        IAccountNotesFormView IAccountNotesFormPresenterTestAccess.View
        {
            get { return _view; }
        }

        #endregion

    } // class AccountNotesFormPresenter
} // namespace 
