/*
 * Hosts an OTC deal ticket as a user control. A top-down flow panel stacks the ticket inputs, a
 * collapsible stops-and-limits section header with its panel, and an action panel. The ticket, the
 * stops-and-limits panel and the action panel are registered with the base host. An assigned order
 * must be an OTC order and is pushed to the inner ticket before the base host stores it. An
 * incompatible physical account or profile selection disables submission, flags the account
 * selector and shows an error tooltip, switching to the UI thread when needed. The host's height
 * tracks the auto-sized flow panel, and the section header toggles the stops-and-limits panel and
 * can save that state.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using L2.Business;
using L2.Business.AccountManagement;
using L2.CommonControls.Algos.AlgoSectionControl;
using L2.CommonControls.DealTicket;
using L2.CommonControls.Institutional;
using L2.CommonControls.Properties;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.Translator;

#endregion

namespace L2.CommonControls.DealTicket.CommonTickets
{
     /// <summary>
     /// OTC deal ticket host.
     /// </summary>     
     public class DealTicketHostOTC : DealTicketHostControl, IDefaultAccount
     {
          #region Fields

          /// <summary>
          /// Backing field for InstitutionalGraphicsMode; its value is mirrored onto the
          /// stops-and-limits section control.
          /// </summary>
          private bool _institutionalGraphicsMode = false;

          #endregion

          #region Controls & Components

          private System.ComponentModel.IContainer components = null;
          private System.Windows.Forms.FlowLayoutPanel flowPanelTicket;
          private DealTicketOTC dealTicketOTC;
          private ActionPanelOTC actionPanelOTC;
          private SectionControl sectionControlStopsAndLimits;
          private StopsAndLimitsPanelOTC stopsAndLimitsPanelOTC;

          #endregion

          #region Constructor

          public DealTicketHostOTC()
          {
               //init
               InitializeComponent();

               // A null entry assembly means a designer host. Returning here leaves the controls
               // unregistered and the direction handler unattached.
               bool designMode = System.Reflection.Assembly.GetEntryAssembly() == null;
               if (designMode)
                    return;

               // initialise controls that contain ticket behaviour
               TicketControls.Add(dealTicketOTC);
               TicketControls.Add(stopsAndLimitsPanelOTC);
               TicketControls.Add(actionPanelOTC);

               // Every trade direction change clears any message showing on the stops-and-limits
               // panel.
               dealTicketOTC.DirectionChangeEvent += new SingleParamDelegate<TradeDirection>(DealTicketOTCDirectionChangeEvent);
          }

          #endregion

          #region Properties

          public bool InstitutionalGraphicsMode
          {
               get { return _institutionalGraphicsMode; }
               set
               {
                    _institutionalGraphicsMode = value;
                    // Both branches end with the section's InstitutionalMode equal to the flag
                    // just stored.
                    if (_institutionalGraphicsMode)
                    {
                         sectionControlStopsAndLimits.InstitutionalMode = true;
                    }
                    else
                    {
                         sectionControlStopsAndLimits.InstitutionalMode = false;
                    }
               }
          }

          #endregion

          #region Methods

          public void CloseMarketInfo()
          {
               // Does nothing if the inner ticket does not exist.
               dealTicketOTC?.CloseMarketInfo();
          }


          void DealTicketOTCDirectionChangeEvent(TradeDirection param)
          {
               if (stopsAndLimitsPanelOTC.MessagePanel != null)
               {
                    stopsAndLimitsPanelOTC.MessagePanel.HideMessage();
               }

          }

          protected override void Dispose(bool disposing)
          {
               if (disposing && (components != null))
               {
                    components.Dispose();
               }
               base.Dispose(disposing);
          }

          /// <summary>
          /// Exposes the inner ticket's price selector, or null when there is no inner ticket.
          /// </summary>
          public OTCPriceSelector OTCPriceSelector
          {
               get
               {
                    if (dealTicketOTC != null)
                         return dealTicketOTC.OTCPriceSelector;
                    else
                         return null;
               }
          }
          /// <summary>
          /// Assigning the current order again is ignored, and null is allowed through. Any
          /// non-null order that is not an L2Order_OTC throws. The inner ticket receives the order
          /// before base.L2OrderFix is set.
          /// </summary>
          [Browsable(false)]
          [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
          public override L2Order_Fix L2OrderFix
          {
               get { return base.L2OrderFix; }
               set
               {
                    if (value != L2OrderFix)
                    {
                         L2Order_OTC l2OrderFix = value as L2Order_OTC;
                         if (value != null && l2OrderFix == null)
                         {
                              throw (new Exception("Non-OTC order assigned to OTC Deal Ticket!"));
                         }

                         dealTicketOTC.L2OrderFix = value;
                         base.L2OrderFix = value;
                    }
               }
          }

          protected override void InitialiseControlsWithOrder()
          {
               base.InitialiseControlsWithOrder();
               // After base initialisation, account changes raised by this host are forwarded to
               // the stops-and-limits panel's SubAccountChanged.
               this.AccountChangedEvent += new SingleParamDelegate<string>(stopsAndLimitsPanelOTC.SubAccountChanged);
          }

          protected override void FinalInit()
          {
               // Base final initialisation waits until the control has loaded and its window
               // handle exists; otherwise this call returns without effect.
               if (!_loaded)
                    return;

               if (!IsHandleCreated)
                    return;

               base.FinalInit();
          }

          protected override void DoTranslations()
          {
               base.DoTranslations();
               sectionControlStopsAndLimits.Title = Translator.Instance.GetWord("AttachedOTCStopsAndLimits");
          }

          [Browsable(false)]
          [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
          public override bool StopsAndLimitsExpandedState
          {
               // Only the Expanded section state reads as true. Setting false contracts the
               // section.
               get { return sectionControlStopsAndLimits.ExpandState == SectionControl.State.Expanded; }
               set { sectionControlStopsAndLimits.ExpandState = value ? SectionControl.State.Expanded : SectionControl.State.Contracted; }
          }

          [Browsable(false)]
          [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
          public override bool MiniPositionsExpandedState
          {
               get
               {
                    // Mini positions always report as expanded, and assignments are ignored.
                    return true;
               }
               set
               {
                    ; // Do nothing - by default to be open
               }
          }

          private void sectionControlStopsAndLimits_ExpansionChanged(object sender, SectionClickedEventArgs e)
          {
               // The panel's visibility follows the section. The new state is stored under
               // "ExpandedStopsAndLimits" and saved only when PropogateExpansionChange is set.
               stopsAndLimitsPanelOTC.Visible = e.Expanded;

               // update settings
               var dic = new Dictionary<string, bool>();
               dic.Add("ExpandedStopsAndLimits", stopsAndLimitsPanelOTC.Visible);
               if (PropogateExpansionChange)
               {
                    SaveExpandState(dic);
               }
          }


          private void flowPanelTicket_Resize(object sender, EventArgs e)
          {
               //set FlowPanels height to the main panels height
               Height = flowPanelTicket.Height;
          }

          [Browsable(false)]
          [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
          public override InstrumentDefinitionClass PricingInstrument
          {
               get
               {
                    // For an OTC instrument, returns its AltInstrument when set and otherwise the
                    // instrument itself. A null or non-OTC instrument gives null.
                    var instrumentOtc = _instrument as InstrumentDefinitionOTC;
                    if (instrumentOtc != null)
                    {
                         var alt = instrumentOtc.AltInstrument ?? instrumentOtc;

                         return alt;
                    }

                    return null;
               }
          }

          public void DeactivateActionPanel()
          {
               if (actionPanelOTC != null)
               {
                    // Disables the action panel's submit button, and also the confirmation form's
                    // button, but only while that form is visible.
                    actionPanelOTC.DeactivateSubmitButton(true);
               }
               if (_dealConfirmForm != null && _dealConfirmForm.Visible)
               {
                    _dealConfirmForm.DeactivateSubmitButton();
               }
          }

          public override void ResetAccountValidation()
          {
               if (dealTicketOTC != null)
               {
                    // Clears both the action panel's account error flag and the selector's
                    // incompatibility flag, undoing what InvalidateTicket sets.
                    this.actionPanelOTC.IsAccountError = false;
                    this.dealTicketOTC.OrderAccountSelector.IsAccountCompatible = true;
               }
          }

          public void ResetAccountSelector()
          {
               if (dealTicketOTC != null)
               {
                    dealTicketOTC.InitialiseAccountSelector();
               }
          }

          protected override void InvalidateSelection(bool isPhysical, bool isProfile)
          {
               if (dealTicketOTC != null)
               {
                    // Only a physical selection invalidates the ticket, and isProfile picks the
                    // message. Off the UI thread, BeginInvoke queues the work without waiting for
                    // it.
                    if (isPhysical)
                    {
                         // block the deal ticket if in correct account type OR new physical selection
                         if (InvokeRequired)
                         {
                              this.BeginInvoke(new MethodInvoker(() => { InvalidateTicket(isProfile); }));
                         }
                         else
                         {
                              InvalidateTicket(isProfile);
                         }
                    }
               }
          }

          public void SetQuickProfileButtonSiteType()
          {
               // Always uses the CFD site type for the quick profile button.
               dealTicketOTC.SetQuickProfileButtonSiteType(AccountSiteType.SiteTypeCfdAbr);
          }

          private void InvalidateTicket(bool isProfile)
          {
               if (dealTicketOTC != null)
               {
                    // force inputs to dim as they become invalid
                    DeactivateActionPanel();

                    // show toast error
                    dealTicketOTC.OrderAccountSelector.IsAccountCompatible = false;
                    dealTicketOTC.ShowAccountErrorTooltip(isProfile ? Resources.ProfileTypeCFDValid : Resources.AccountTypeCFDValid);
               }
          }


          /// <summary>
          /// Initialises price and volume inputs with inputs that come from 'a touch' event
          /// </summary>
          /// <param name="price"></param>
          /// <param name="volume"></param>
          /// <param name="tradeDirection"></param>
          internal void InitFromTouchOTCPriceAndSize(double price, decimal volume, TradeDirection tradeDirection)
          {
               // The touched price, volume and side are written straight into the inner ticket's
               // selectors.
               dealTicketOTC.OTCPriceSelector.OrderAttributePrice = price;
               dealTicketOTC.OrderVolumeSelector.OrderAttributeVolume = volume;
               dealTicketOTC.OrderSideSelector.Side = tradeDirection;
          }
          #endregion

          #region Component Designer generated code

          /// <summary> 
          /// Required method for Designer support.
          /// </summary>
          private void InitializeComponent()
          {
               this.flowPanelTicket = new System.Windows.Forms.FlowLayoutPanel();
               this.dealTicketOTC = new L2.CommonControls.Institutional.DealTicketOTCInstitutional(this);
               this.sectionControlStopsAndLimits = new SectionControl();
               this.stopsAndLimitsPanelOTC = new StopsAndLimitsPanelOTC();
               this.actionPanelOTC = new ActionPanelOTC(this);
               this.flowPanelTicket.SuspendLayout();
               this.SuspendLayout();
               // 
               // flowPanelTicket
               // 
               this.flowPanelTicket.AutoSize = true;
               this.flowPanelTicket.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
               this.flowPanelTicket.Controls.Add(this.dealTicketOTC);
               this.flowPanelTicket.Controls.Add(this.sectionControlStopsAndLimits);
               this.flowPanelTicket.Controls.Add(this.stopsAndLimitsPanelOTC);
               this.flowPanelTicket.Controls.Add(this.actionPanelOTC);
               this.flowPanelTicket.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
               this.flowPanelTicket.Location = new System.Drawing.Point(0, 0);
               this.flowPanelTicket.Margin = new System.Windows.Forms.Padding(0);
               this.flowPanelTicket.Name = "flowPanelTicket";
               this.flowPanelTicket.Size = new System.Drawing.Size(403, 268);
               this.flowPanelTicket.TabIndex = 0;
               this.flowPanelTicket.WrapContents = false;
               this.flowPanelTicket.Resize += new System.EventHandler(this.flowPanelTicket_Resize);
               // 
               // dealTicketOTC
               // 
               this.dealTicketOTC.BackColor = System.Drawing.Color.Black;
               this.dealTicketOTC.Dock = System.Windows.Forms.DockStyle.Top;
               this.dealTicketOTC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.dealTicketOTC.ForeColor = System.Drawing.Color.White;
               this.dealTicketOTC.GlobalConsiderationOrders = false;
               this.dealTicketOTC.Location = new System.Drawing.Point(0, 0);
               this.dealTicketOTC.Margin = new System.Windows.Forms.Padding(0);
               this.dealTicketOTC.MinimumSize = new System.Drawing.Size(403, 0);
               this.dealTicketOTC.Name = "dealTicketOTC";
               this.dealTicketOTC.Size = new System.Drawing.Size(403, 152);
               this.dealTicketOTC.TabIndex = 1;
               // 
               // sectionControlStopsAndLimits
               // 
               this.sectionControlStopsAndLimits.BackColor = System.Drawing.Color.Black;
               this.sectionControlStopsAndLimits.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(77)))));
               this.sectionControlStopsAndLimits.BordersToPaint = BaseControl.EBorders.ALL;
               this.sectionControlStopsAndLimits.BorderThickness = ((uint)(1u));
               this.sectionControlStopsAndLimits.ColourOfBottomHalf = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
               this.sectionControlStopsAndLimits.ColourOfTopHalfBottomGradient = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
               this.sectionControlStopsAndLimits.ColourOfTopHalfTopGradient = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
               this.sectionControlStopsAndLimits.Dock = System.Windows.Forms.DockStyle.Top;
               this.sectionControlStopsAndLimits.ExpandState = L2.CommonControls.SectionControl.State.Expanded;
               this.sectionControlStopsAndLimits.ExpansionAllowed = true;
               this.sectionControlStopsAndLimits.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.sectionControlStopsAndLimits.ForeColor = System.Drawing.Color.White;
               this.sectionControlStopsAndLimits.HighlightEnabled = true;
               this.sectionControlStopsAndLimits.Location = new System.Drawing.Point(0, 152);
               this.sectionControlStopsAndLimits.Margin = new System.Windows.Forms.Padding(0);
               this.sectionControlStopsAndLimits.Name = "sectionControlStopsAndLimits";
               this.sectionControlStopsAndLimits.ResetButtonVisible = false;
               this.sectionControlStopsAndLimits.ShowArrow = true;
               this.sectionControlStopsAndLimits.Size = new System.Drawing.Size(403, 20);
               this.sectionControlStopsAndLimits.SpecificBordersToPaint = BaseControl.EBordersSpecific.ALL;
               this.sectionControlStopsAndLimits.TabIndex = 2;
               this.sectionControlStopsAndLimits.Title = "Attached OTC Stops and Limits";
               this.sectionControlStopsAndLimits.TitleCenter = "";
               this.sectionControlStopsAndLimits.TitleCenterColor = System.Drawing.Color.White;
               this.sectionControlStopsAndLimits.TitleColour = System.Drawing.Color.White;
               this.sectionControlStopsAndLimits.TitleFont = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
               this.sectionControlStopsAndLimits.TitleImage = null;
               this.sectionControlStopsAndLimits.TitleImagePlacement = L2.CommonControls.SectionControl.ETitleImagePlacement.AFTER_TITLE;
               this.sectionControlStopsAndLimits.ExpansionChanged += new L2.CommonControls.SectionClickedDelegate(this.sectionControlStopsAndLimits_ExpansionChanged);
               // 
               // stopsAndLimitsPanelOTC
               // 
               this.stopsAndLimitsPanelOTC.BackColor = System.Drawing.Color.Black;
               this.stopsAndLimitsPanelOTC.Dock = System.Windows.Forms.DockStyle.Top;
               this.stopsAndLimitsPanelOTC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.stopsAndLimitsPanelOTC.ForeColor = System.Drawing.Color.White;
               this.stopsAndLimitsPanelOTC.LimitDisplayValue = 0D;
               this.stopsAndLimitsPanelOTC.Location = new System.Drawing.Point(0, 172);
               this.stopsAndLimitsPanelOTC.Margin = new System.Windows.Forms.Padding(0);
               this.stopsAndLimitsPanelOTC.MinimumSize = new System.Drawing.Size(401, 61);
               this.stopsAndLimitsPanelOTC.Name = "stopsAndLimitsPanelOTC";
               this.stopsAndLimitsPanelOTC.Parent = null;
               this.stopsAndLimitsPanelOTC.Size = new System.Drawing.Size(403, 61);
               this.stopsAndLimitsPanelOTC.StopDisplayValue = 0D;
               this.stopsAndLimitsPanelOTC.TabIndex = 3;
               // 
               // actionPanelOTC
               // 
               this.actionPanelOTC.BackColor = System.Drawing.Color.Black;
               this.actionPanelOTC.Dock = System.Windows.Forms.DockStyle.Top;
               this.actionPanelOTC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.actionPanelOTC.ForeColor = System.Drawing.Color.White;
               this.actionPanelOTC.IsAccountError = false;
               this.actionPanelOTC.IsInstrumentAccountInCompatible = false;
               this.actionPanelOTC.IsProfileInvalid = false;
               this.actionPanelOTC.IsVolumeInvalid = false;
               this.actionPanelOTC.Location = new System.Drawing.Point(0, 233);
               this.actionPanelOTC.Margin = new System.Windows.Forms.Padding(0);
               this.actionPanelOTC.MinimumSize = new System.Drawing.Size(403, 35);
               this.actionPanelOTC.Name = "actionPanelOTC";
               this.actionPanelOTC.Size = new System.Drawing.Size(403, 35);
               this.actionPanelOTC.TabIndex = 4;
               // 
               // DealTicketHostOTC
               // 
               this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
               this.AutoSize = true;
               this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
               this.BackColor = System.Drawing.Color.Black;
               this.Controls.Add(this.flowPanelTicket);
               this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.Name = "DealTicketHostOTC";
               this.Size = new System.Drawing.Size(403, 268);
               this.flowPanelTicket.ResumeLayout(false);
               this.ResumeLayout(false);
               this.PerformLayout();

          }
          #endregion
     }
}
