/*
 * Drives a dialog for renaming a tab. The caller sets OldTitle and NewTitle, shows the form, then
 * checks DialogResult and reads NewTitle. On load the two properties fill the read-only old-name
 * box and the editable new-name box, and the new-name text is preselected. The OK and Cancel
 * buttons, Enter in the new-name box, and Escape in any control wired to Form_KeyPress all go
 * through ButtonClicked. ButtonClicked sets DialogResult, copies both boxes back into the fields
 * and closes the form. The designer leaves each button's DialogResult at None, so only
 * ButtonClicked closes the form.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace L2.CommonControls
{
	/// <summary>
	/// Dialog for renaming a tab.
    /// </summary>
    public partial class TabRenameForm : Form
    {
        private string m_OldTitle;

        public string OldTitle
        {
            get
            {
                return m_OldTitle;
            }
            set
            {
                m_OldTitle = value;
            }
        }

        private string m_NewTitle;

        /// <summary>
        /// After ButtonClicked this holds the new-name box text even when the dialog was cancelled,
        /// so check DialogResult before using it.
        /// </summary>
        public string NewTitle
        {
            get
            {
                return m_NewTitle;
            }
            set
            {
                m_NewTitle = value;
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public TabRenameForm()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            // This must run after InitializeComponent, which creates these controls, and it
            // overrides the designer's colours. The new bold Font keeps the designer's Arial 8.25
            // family and size.
            this.buttonOK.BackColor = Color.FromArgb( 47, 128, 194 );
            this.buttonOK.ForeColor = Color.White;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOK.FlatAppearance.BorderColor = Color.Black;
            this.buttonOK.FlatAppearance.BorderSize = 1;
            this.buttonOK.Font = new Font( this.buttonOK.Font, FontStyle.Bold );

            this.buttonCancel.BackColor = Color.Black;
            this.buttonCancel.ForeColor = Color.White;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.FlatAppearance.BorderColor = Color.Black;
            this.buttonCancel.FlatAppearance.BorderSize = 1;
            this.buttonCancel.Font = new Font( this.buttonCancel.Font, FontStyle.Bold );

            this.sectionControl1.ColourOfTopHalfTopGradient = Color.FromArgb( 46, 46, 51 );
            this.sectionControl1.ColourOfTopHalfBottomGradient = Color.FromArgb( 46, 46, 51 );
            this.sectionControl1.ColourOfBottomHalf = Color.FromArgb( 46, 46, 51 );
            this.sectionControl1.BorderColor = Color.FromArgb( 67, 67, 75 );

            this.sectionControl2.ColourOfTopHalfTopGradient = Color.FromArgb( 46, 46, 51 );
            this.sectionControl2.ColourOfTopHalfBottomGradient = Color.FromArgb( 46, 46, 51 );
            this.sectionControl2.ColourOfBottomHalf = Color.FromArgb( 46, 46, 51 );
            this.sectionControl2.BorderColor = Color.FromArgb( 67, 67, 75 );

            panelWithBorder1.BorderColor = Color.FromArgb( 67, 67, 75 );
        }

        /// <summary>
        /// Only non-null values are copied, so an unset property leaves the box empty. The Click
        /// handlers are attached here, not in the designer.
        /// </summary>
        private void TabRenameForm_Load( object sender, EventArgs e )
        {
            // Put in our initial values
            if ( m_OldTitle != null )
                this.textboxOldName.Text = m_OldTitle;

            if ( m_NewTitle != null )
                this.textboxNewName.Text = m_NewTitle;

            this.buttonCancel.Click += new EventHandler( this.ButtonClicked );
            this.buttonOK.Click += new EventHandler( this.ButtonClicked );
            this.textboxNewName.SelectAll();
        }

        private void ButtonClicked( object sender, EventArgs e )
        {
            // ButtonClicked is reached from Click and from Form_KeyPress. If it is called off the
            // UI thread, it re-posts itself with BeginInvoke so the controls are touched only on
            // their own thread.
            if ( this.InvokeRequired )
            {
                this.BeginInvoke( new EventHandler( ButtonClicked ), new object[] { sender, e } );
            }
            else
            {
                if ( sender == this.buttonOK )
                    this.DialogResult = DialogResult.OK;
                else
                    this.DialogResult = DialogResult.Cancel;

                // Both texts are stored on OK and on Cancel alike. A null OldTitle comes back as
                // the old-name box text, which is empty.
                m_OldTitle = this.textboxOldName.Text;
                m_NewTitle = this.textboxNewName.Text;

                this.Close();
            }
        }

        void Form_KeyPress( object sender, KeyPressEventArgs e )
        {
            // Enter confirms only when typed in the new-name box. Character 27 is Escape, which
            // cancels from any control wired to this handler.
            if ( e.KeyChar == '\r' && sender == this.textboxNewName )
            {
                this.ButtonClicked( this.buttonOK, e );
            }
            else if ( e.KeyChar == 27 )
            {
                this.ButtonClicked( this.buttonCancel, e );
            }
        }
    }
}
