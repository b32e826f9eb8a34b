/*
 * Controller contract that sets panel visibility, with a no-slot flag, and raises resubscribe
 * requests.
 */
using System;

namespace L2.CommonControls.ContentionControls.Controller
{
    public interface IContetionSectionController
    {
        event Action ResubscribeRequest;

        void ChangePanelVisibility(bool isVisible, bool noSlotAvailable);
    }
}
