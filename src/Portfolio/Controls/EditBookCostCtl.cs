/*
 * A user control for amending the book cost of one account's holding. The host first calls
 * UpdateBookCost to store the BookCostUpdate and fill in the account, stock and current-cost
 * labels. Load, which needs a parent form, sets Proceed as the accept button, sets the title,
 * disables Proceed and creates an injector. Proceed copies the entered price into the update and
 * sends it through a new injector. That injector's status events drive the status panel, and its
 * broadcast events refresh the current-cost label. Proceed is enabled only while the entered value
 * is zero or more.
 */
using System;
using System.Windows.Forms;
using L2.Business.Positions.Portfolio;
using L2.Business.Positions.Updates;
using L2.GeneralFunctionLibrary;

namespace L2.CommonControls.Portfolio.Controls
{
    public partial class EditBookCostCtl : UserControl
	{
		private bool _disposed;
		private const string TypeId = "6B62D068-73CD-4b53-9B4C-3B703F826D1A";
		private const string TEXT_AMEND_BOOK_COST = "Amend Book Cost";
		public const string STATUS_PROCESSING = "Processing";
		public const string STATUS_FAIL = "Fail";
		public const string STATUS_OK = "OK";
		/// <summary>
		/// Set only by UpdateBookCost. Cancel and PlaceOrder check it for null, but
		/// InjectorBroadcastUpdateEvent reads its Account directly, so UpdateBookCost must run
		/// before any amendment is sent.
		/// </summary>
		private BookCostUpdate _bookCostUpdate;
		/// <summary>
		/// Replaced on every PlaceOrder, so Cancel cancels the subscription on the most recent
		/// injector. Only injectors created in PlaceOrder have the status and broadcast handlers
		/// attached.
		/// </summary>
		private AmendPortfolioInjector _injector;

		public EditBookCostCtl()
		{
			InitializeComponent();
		}

		public string TypeIdentifier
		{
			get { return TypeId; }
		}

		public string Title
		{
			// Write-only; the value is dropped unless the parent form is a SnapableForm.
			set
			{
				var snapableForm = ParentForm as SnapableForm;
				if (snapableForm != null)
				{
					snapableForm.Text = value;
				}
			}
		}

        private void HostControlLoad(object sender, EventArgs e)
        {
			// Without a parent form, Load does nothing and _injector stays null.
			if (ParentForm != null)
			{
				ParentForm.AcceptButton = btnProceed;
				Title = TEXT_AMEND_BOOK_COST;
				// Proceed stays disabled until the price box reports a value of zero or more.
				ShowProceedButton(false);

				//Create an Injector
				//NOTE: the use of the singleton dispatcher inside the confirmation is deliberate to avoid stacking process managers
				_injector = new AmendPortfolioInjector(AmendPortfolioRequester.Instance);
			}
        }

		private void BtnCancelClick(object sender, EventArgs e)
		{
			if (ParentForm != null)
			{
				// The subscription is only cancelled once UpdateBookCost has supplied _bookCostUpdate;
				// _injector must have been set by Load running with a parent form.
				if (_bookCostUpdate != null)
					_injector.CancelSubscription(_bookCostUpdate.Account);
				ParentForm.Close();
			}
		}

		private void PlaceOrder()
		{
			StatusChanged(STATUS_PROCESSING);

			if (_bookCostUpdate != null)
			{
				_bookCostUpdate.NewBookCost = numBookCost.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);//3.9=>3,9!
			}

			// The handlers are attached before AmendPortfolio, so status events raised during that
			// call still reach the status panel.
			_injector = new AmendPortfolioInjector(AmendPortfolioRequester.Instance);
			_injector.UpdateStatusEvent += InjectorUpdateStatusEvent;
			_injector.BroadcastUpdateEvent += InjectorBroadcastUpdateEvent;
			_injector.AmendPortfolio(_bookCostUpdate);
		}

		/// <summary>
		/// Parses with the invariant culture and reformats with grouping and two decimals, e.g.
		/// "1234.5" becomes "1,234.50" under an English culture. If parsing fails, the raw string
		/// is shown. Updates for other accounts are ignored, and the label is set on the UI thread
		/// because the event may arrive on another thread.
		/// </summary>
		private void InjectorBroadcastUpdateEvent(string account, string newBookCost)
		{
			double vNBC;
			if (double.TryParse(newBookCost, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out vNBC))
			{
				newBookCost = string.Format("{0:#,0.00}", vNBC);
			}

			if (account == _bookCostUpdate.Account)
			{
				if (InvokeRequired)
				{
					BeginInvoke(new MethodInvoker(() =>
					{
						lblCurrentBookCostValue.Text = newBookCost;
					}));
				}
				else
				{
					lblCurrentBookCostValue.Text = newBookCost;
				}
			}
		}

		private void InjectorUpdateStatusEvent(string status)
		{
			StatusChanged(status);
		}

		private void BtnProceedClick(object sender, EventArgs e)
		{
			PlaceOrder();
		}

		private void NumBookCostValueChanged(object sender, EventArgs e)
		{
			// The price box's Minimum allows negative values, so this check is what keeps a
			// negative book cost from being sent.
			if (numBookCost.Value >= 0)
			{
				numBookCost.ResetBackColor();
				ShowProceedButton(true);
			}
			else
			{
				ShowProceedButton(false);
			}
		}

		//Process any keyboard entry such as backspacing or deleting.
		private void NumBookCostKeyUp(object sender, KeyEventArgs e)
		{
			// Backspace or Delete resets the text to "0" without calling ShowProceedButton here.
			if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
			{
				numBookCost.Text = "0";
				numBookCost.ResetBackColor();
			}
			else if (numBookCost.Value >= 0)
			{
				numBookCost.ResetBackColor();
				ShowProceedButton(true);
			}
			else
			{
				ShowProceedButton(false);
			}
		}

        private void StatusChanged(string status)
        {
            // A null or unrecognised status falls to the default case, which clears the status
            // panel.
            switch (status)
            {
                case STATUS_PROCESSING:
                    SetTradeStatus(PortfolioUpdateStatus.UpdateStatus.EStatusProcessing, "Processing.....");
                    break;

                case STATUS_FAIL:
                    SetTradeStatus(PortfolioUpdateStatus.UpdateStatus.EStatusRejected, "There was an issue updating the book cost, please try again....");
                    break;

                case STATUS_OK:
                    SetTradeStatus(PortfolioUpdateStatus.UpdateStatus.EStatusAccepted, "Book Cost Update Successful....");
                    break;

                default:
                    SetTradeStatus(PortfolioUpdateStatus.UpdateStatus.EStatusNone, string.Empty);
                    break;
            }
        }
	
		private void SetTradeStatus(PortfolioUpdateStatus.UpdateStatus status, string message)
		{
			portfolioUpdateStatus.SetStatus(status, message);
		}

		/// <summary>
		/// Throws if bookCostUpdate is null. If PreviousBookCost fails to parse, bc stays 0 and the
		/// label shows "0.00". Otherwise it is rounded to two places, e.g. "1234.567" becomes
		/// 1234.57 and is shown as "1,234.57".
		/// </summary>
		public void UpdateBookCost(BookCostUpdate bookCostUpdate)
		{
			_bookCostUpdate = bookCostUpdate;
			double bc;
			double.TryParse(bookCostUpdate.PreviousBookCost, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out bc);
			bc = Math.Round(bc, 2);
			lblCurrentBookCostValue.Text = string.Format("{0:#,0.00}", bc);
			// The labels are appended to, so a second call adds the account and stock text again.
			lblAccountId.Text += bookCostUpdate.Account;
			lblStockDescription.Text += bookCostUpdate.StockDescription;
		}

		/// <summary>
		/// Delegate to enable showing proceed buttons
		/// </summary>
		/// <param name="show"></param>
		public delegate void EnableWindowDelegate(bool show);

		/// <summary>
		/// Thread safe show proceed.
		/// </summary>
		/// <param name="show"></param>
		public void ShowProceedButton(bool show)
		{
			// Off the UI thread the call is queued with BeginInvoke and returns before the button
			// changes.
			if (InvokeRequired)
			{
				BeginInvoke(new EnableWindowDelegate(ShowProceedButton), new object[] { show });
			}
			else
			{
				btnProceed.Enabled = show;
			}
		}

		/// <summary>
		/// Thread safe show proceed.
		/// </summary>
		/// <param name="show"></param>
		public void ShowCancelButton(bool show)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EnableWindowDelegate(ShowCancelButton), new object[] { show });
			}
			else
			{
				btnCancel.Enabled = show;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				_disposed = true;
			}

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
		}

	}
}
