/*
 * Shows and drives the force-open flag of an OTC order as a check box. Assigning an order
 * subscribes to its stop and limit distance events and runs OnUpdate at once. OnUpdate either
 * locks the box on, lets the user edit it, or locks it off, and then writes Checked back to the
 * order's ForceOpen. User clicks reach the order through OnCheckedChanged. The user's last choice
 * is kept while the box is locked and restored when it becomes editable again. Reset and disposal
 * unsubscribe from the order.
 */
using System;
using System.Windows.Forms;
using L2.Business;
using L2.Business.OrderManager;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.Extension;
using L2.GeneralFunctionLibrary.Logger;
using OrderManager = L2.Business.OrderManager;

namespace L2.CommonControls.DealTicket
{
    public class OTCForceOpen : CheckBox
    {
        private L2Order_OTC m_L2OrderOTC;
        private bool _bAmend = false;
        private bool _canForceOpen = true;
        /// <summary>
        /// Holds the choice the user made while the box was enabled, or null when none is pending.
        /// It is restored and cleared the next time OnUpdate leaves the box editable.
        /// </summary>
        private bool? _userCheckedStatus;
        private bool _disposed;

        public OTCForceOpen()
        {
        }

        /// <summary>
        /// Detaches from the order before base disposal, so the order's events stop reaching this
        /// control. A failure while detaching is logged rather than thrown, so base.Dispose still
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                try
                {
                    RemoveInterestInOrder();
                }
                catch (Exception ex)
                {
                    Logger.LogError($"{Name} - Failed to remove interest in order", ex);
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }

        public L2Order_OTC L2OrderOTC
        {
            get { return m_L2OrderOTC; }
            // The old order is detached first, and attaching the new one already runs OnUpdate.
            // The final write pushes Checked into the new order even when Checked did not change,
            // since OnCheckedChanged would not fire in that case.
            set
            {
                RemoveInterestInOrder();

                AddInterestInOrder(value);

                if (m_L2OrderOTC != null)
                    m_L2OrderOTC.ForceOpen = Checked;
            }
        }

        private void AddInterestInOrder(L2Order_OTC value)
        {
            m_L2OrderOTC = value;
            if (m_L2OrderOTC != null)
            {
                m_L2OrderOTC.StopDistanceChanged += m_L2OrderOTC_StopLimitDistanceChanged;
                m_L2OrderOTC.LimitDistanceChanged += m_L2OrderOTC_StopLimitDistanceChanged;

                // Evaluates the new order right away instead of waiting for its first distance
                // event. The handler's identity check passes because the field was just set.
                m_L2OrderOTC_StopLimitDistanceChanged(m_L2OrderOTC);
            }
        }
        
        private void RemoveInterestInOrder()
        {
            if (m_L2OrderOTC != null)
            {
                m_L2OrderOTC.StopDistanceChanged -= m_L2OrderOTC_StopLimitDistanceChanged;
                m_L2OrderOTC.LimitDistanceChanged -= m_L2OrderOTC_StopLimitDistanceChanged;
            }

            // Cleared even when it was already null, so afterwards the control never refers to an
            // order.
            m_L2OrderOTC = null;
        }

        private void m_L2OrderOTC_StopLimitDistanceChanged(L2Order_OTC param)
        {
            // Drops events from any order other than the current one. With no current order, a
            // null argument still passes and OnUpdate locks the box off.
            if (param != L2OrderOTC)
                return;

            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(OnUpdate));
            }
            else
            {
                OnUpdate();
            }
        }

        public bool CanForceOpen 
        {
            // Force-open needs both the user-level permission and the settable flag; either one
            // alone turns it off.
            get { return !UserManager.HasNoForceOpen && _canForceOpen; }
            set
            {
                _canForceOpen = value;
            }
        }

        private void OnUpdate()
        {
            // Only a value set while the box is editable counts as the user's choice. When the box
            // is locked, Checked was set by this code and must not overwrite the remembered value.
            if (Enabled)
            {
                _userCheckedStatus = Checked;
            }

            if (L2OrderOTC == null || L2OrderOTC.Type == null)
            {
                Checked = false;
                Enabled = false;
            }
            else if (this.CanForceOpen &&
                     ((!Double.IsNaN(L2OrderOTC.StopDistance) && L2OrderOTC.StopDistance > 0) ||
                      (!Double.IsNaN(L2OrderOTC.LimitDistance) && L2OrderOTC.LimitDistance > 0) ||
                      L2OrderOTC.Type.ID == "OL" || L2OrderOTC.Type.ID == "OS"))
            {
                // Reached when force-open is allowed and either distance is positive and not NaN,
                // or the type ID is "OL" or "OS". For example, StopDistance 5 gives Enabled false
                // and Checked true, whatever the user chose.
                Enabled = false;
                Checked = true;
            }
            else
            {
                // Editable only for at-quote orders or type ID "1", and never while amending. In
                // every other case the box is locked off.
                Enabled = (this.CanForceOpen) && !IsAmend && (L2OrderOTC.Type.ID == OrderManager.OrderType_AtQuote.Type || L2OrderOTC.Type.ID == "1");
                if (Enabled)
                {
                    // The remembered choice is applied once and then cleared. With nothing
                    // pending, Checked keeps its current value.
                    if (_userCheckedStatus != null)
                    {
                        Checked = _userCheckedStatus.Value;
                        _userCheckedStatus = null;
                    }
                }
                else
                {
                    Checked = false;
                }
            }
            // Covers the cases where Checked did not change, so OnCheckedChanged did not copy it
            // into the order.
            if (L2OrderOTC != null)
                L2OrderOTC.ForceOpen = Checked;
        }

        /// <summary>
        /// Every change of Checked, by the user or by code, reaches the order before CheckedChanged
        /// subscribers are notified.
        /// </summary>
        protected override void OnCheckedChanged(EventArgs e)
        {
            if (L2OrderOTC != null)
                L2OrderOTC.ForceOpen = Checked;
            base.OnCheckedChanged(e);
        }

        public bool IsAmend
        {
            get
            {
                return _bAmend;
            }
            set
            {
                _bAmend = value;
                // Re-evaluates at once so amend mode takes effect immediately. With no order
                // attached, this locks the box off.
                m_L2OrderOTC_StopLimitDistanceChanged(L2OrderOTC);
            }
        }
        
        public void OrderTypeRefresh()
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the update and returns without waiting, unlike the blocking
                // Invoke in the distance handler.
                BeginInvoke(new MethodInvoker(OrderTypeRefresh), null);
            }
            else
                OnUpdate();
        }

        public void Reset()
        {
            // Cleared while the order is still attached, so OnCheckedChanged can write ForceOpen
            // false to it before it is detached.
            Checked = false;
            _userCheckedStatus = null;
            _bAmend = false;
            Enabled = true;
            RemoveInterestInOrder();
        }
    }
}
