/*
 * Hosts a futures deal ticket as a Windows Forms user control. A top-down flow panel stacks the
 * ticket input control above an action panel, and both are registered in the base host's
 * TicketControls. Any order that is not an L2Order_Future is rejected. When a deal is accepted,
 * the last order is disconnected from the attached order report control before the outcome goes on
 * to the base host.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using L2.Business;

using L2.CommonControls.DealTicket;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Logger;

#endregion

namespace L2.CommonControls.DealTicket.CommonTickets
{
     /// <summary>
     /// Deal ticket host.
     /// </summary>
     public class DealTicketHostFutures : DealTicketHostControl
     {
          #region Controls & Components

          private System.ComponentModel.IContainer components = null;
          private System.Windows.Forms.FlowLayoutPanel flowPanelTicket;
          private DealTicketFutures dealTicketFutures;
          private ActionPanelFutures actionPanelFutures;

          #endregion

          #region Constructor

          public DealTicketHostFutures()
          {
               //init
               InitializeComponent();

               // GetEntryAssembly returns null when the process was not started from a managed
               // executable, as in the forms designer. In that case the controls are laid out but
               // never added to TicketControls.
               bool designMode = System.Reflection.Assembly.GetEntryAssembly() == null;
               if (designMode)
                    return;

               // initialise controls that contain ticket behaviour
               TicketControls.Add(dealTicketFutures);
               TicketControls.Add(actionPanelFutures);
          }

          #endregion

          #region Properties

          public override L2Order_Fix L2OrderFix
          {
               get { return base.L2OrderFix; }
               set
               {
                    // Assigning the current order again does nothing. Null passes through to the
                    // base and clears the order. Any other non-futures order throws before the
                    // base setter runs.
                    if (value != L2OrderFix)
                    {
                         L2Order_Future l2OrderFix = value as L2Order_Future;
                         if (value != null && l2OrderFix == null)
                         {
                              throw (new Exception("Non-Futures order assigned to Futures Deal Ticket!"));
                         }
                         base.L2OrderFix = value;
                    }
               }
          }

          #endregion

          #region Methods

          protected override void OnDealAcceptedOrDeclined(object sender, bool accepted)
          {
               try
               {
                    // A declined deal skips the disconnect, and a missing report control is only
                    // logged. Exceptions from disconnecting are caught and logged, so
                    // base.OnDealAcceptedOrDeclined still runs in every case.
                    if (accepted)
                    {
                         if (OrderReportCtrl != null)
                         {
                              if (OrderReportCtrl.LastOrder != null)
                              {
                                   OrderReportCtrl.DisconnectOrder(OrderReportCtrl.LastOrder);
                              }
                         }
                         else
                         {
                              Logger.LogError("Warning, no OrderReportControl attached to deal ticket.");
                         }
                    }
               }
               catch (Exception ex)
               {
                    Logger.LogError("Error disconnecting order from OrderReportControl: " + ex.ToString());
               }

               base.OnDealAcceptedOrDeclined(sender, accepted);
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
          /// Required method for Designer support.
          /// </summary>
          private void InitializeComponent()
          {
               this.flowPanelTicket = new System.Windows.Forms.FlowLayoutPanel();
               this.dealTicketFutures = new DealTicketFutures(this);
               this.actionPanelFutures = new ActionPanelFutures(this);
               this.flowPanelTicket.SuspendLayout();
               this.SuspendLayout();
               // 
               // flowPanelTicket
               // 
               this.flowPanelTicket.AutoSize = true;
               this.flowPanelTicket.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
               this.flowPanelTicket.Controls.Add(this.dealTicketFutures);
               this.flowPanelTicket.Controls.Add(this.actionPanelFutures);
               this.flowPanelTicket.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
               this.flowPanelTicket.Location = new System.Drawing.Point(0, 0);
               this.flowPanelTicket.Margin = new System.Windows.Forms.Padding(0);
               this.flowPanelTicket.Name = "flowPanelTicket";
               this.flowPanelTicket.Size = new System.Drawing.Size(403, 187);
               this.flowPanelTicket.TabIndex = 0;
               this.flowPanelTicket.WrapContents = false;
               // 
               // dealTicketFutures
               // 
               this.dealTicketFutures.BackColor = System.Drawing.Color.Black;
               this.dealTicketFutures.Dock = System.Windows.Forms.DockStyle.Top;
               this.dealTicketFutures.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.dealTicketFutures.ForeColor = System.Drawing.Color.White;
               this.dealTicketFutures.Location = new System.Drawing.Point(0, 0);
               this.dealTicketFutures.Margin = new System.Windows.Forms.Padding(0);
               this.dealTicketFutures.Name = "dealTicketFutures";
               this.dealTicketFutures.Size = new System.Drawing.Size(403, 152);
               this.dealTicketFutures.TabIndex = 0;
               // 
               // actionPanelFutures
               // 
               this.actionPanelFutures.BackColor = System.Drawing.Color.Black;
               this.actionPanelFutures.Dock = System.Windows.Forms.DockStyle.Top;
               this.actionPanelFutures.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.actionPanelFutures.ForeColor = System.Drawing.Color.White;
               this.actionPanelFutures.Location = new System.Drawing.Point(0, 152);
               this.actionPanelFutures.Margin = new System.Windows.Forms.Padding(0);
               this.actionPanelFutures.MinimumSize = new System.Drawing.Size(403, 35);
               this.actionPanelFutures.Name = "actionPanelFutures";
               this.actionPanelFutures.Size = new System.Drawing.Size(403, 35);
               this.actionPanelFutures.TabIndex = 1;
               // 
               // DealTicketHostFutures
               // 
               this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
               this.Controls.Add(this.flowPanelTicket);
               this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.Name = "DealTicketHostFutures";
               this.Size = new System.Drawing.Size(409, 182);
               this.flowPanelTicket.ResumeLayout(false);
               this.ResumeLayout(false);
               this.PerformLayout();

          }
          #endregion
     }
}
