/*
 * View contract for an account notes form. It exposes one text-box model per notes section, the
 * client and account details on show, a KeyDown event, and Close and AdjustSize calls.
 * HasUnsignedAgreements is nullable, so callers must handle an unknown state as well as true and
 * false.
 */
using L2.Business.AccountManagement.Clients;
using System.Windows.Forms;

namespace L2.CommonControls.BetInput.Controls
{
    public interface IAccountNotesFormView
    {
        ClientNotesTextBox1Model BlackSectionModel { get; }
        ClientNotesTextBox1Model ClientTradingRestrictionsModel { get; }
        ClientNotesTextBox1Model AccountTradingRestrictionsModel { get; }
        ClientNotesTextBox1Model GreenSectionModel { get; }
        ClientNotesTextBox1Model RedSectionModel { get; }
        ClientNotesTextBox1Model TitleModel { get; }
        ClientNotesTextBox1Model AgreementsModel { get; }
        ClientNotesTextBox1Model ClientDetailsModel { get; }
        IClientDetails ClientDetails { get; }
        Business.AccountManagement.IAccountDetails AccountDetails { get; }
        event KeyEventHandler KeyDown;
        void Close();
        void AdjustSize();
        bool? HasUnsignedAgreements { get; }
    }
}
