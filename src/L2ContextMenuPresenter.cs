/*
 * Keeps the context-menu view and interactor passed to its constructor in readonly fields. It adds
 * no behaviour beyond holding them.
 */
using System.Windows.Forms;

namespace L2.CommonControls
{
    public class L2ContextMenuPresenter
    {
        #region Class Variables

        private readonly IL2ContextMenuView _view;
        private readonly L2ContextMenuInteractor _interactor;

        #endregion

        #region Constructor

        public L2ContextMenuPresenter(IL2ContextMenuView view, L2ContextMenuInteractor interactor)
        {
            _view = view;
            _interactor = interactor;
        }

        #endregion
    }
}
