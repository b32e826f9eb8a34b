/*
 * Exposes the notes form presenter's model and view to tests; both properties are read-only.
 */
using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Clients;

namespace L2.CommonControls.BetInput.Controls
{
    public interface IAccountNotesFormPresenterTestAccess
    {
        AccountNotesFormModel Model { get; }
        IAccountNotesFormView View { get; }
    }
}
