using System;
using System.Drawing;
using System.Windows.Forms;

namespace MultiLayoutTool
{
    public partial class View1and8Up : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        public View1and8Up()
        {
            InitializeComponent();
            cbCells[ 0 ] = cbCell9;
            cbCells[ 1 ] = cbCell1;
            cbCells[ 2 ] = cbCell2;
            cbCells[ 3 ] = cbCell3;
            cbCells[ 4 ] = cbCell4;
            cbCells[ 5 ] = cbCell5;
            cbCells[ 6 ] = cbCell6;
            cbCells[ 7 ] = cbCell7;
            cbCells[ 8 ] = cbCell8;

            foreach ( ComboBox cb in cbCells )
            {
                cb.HandleCreated += new EventHandler( comboBox_HandleCreated );
            }
        }

        private void comboBox_HandleCreated( object sender, EventArgs e )
        {
            ComboBox cb     = (ComboBox)sender;
            float    maxLen = 0;
            Graphics g      = cb.CreateGraphics();

            // Calculate the widest item in the list
            foreach ( object o in cb.Items )
            {
                maxLen = Math.Max( maxLen, g.MeasureString( o.ToString(), cb.Font ).Width );
            }

            maxLen += 50; // add room for the scroll bar width
            int newWidth = (int)decimal.Round( (decimal)maxLen, 0 );
            if ( newWidth > cb.DropDownWidth )
            {
                cb.DropDownWidth = newWidth;
            }

            g.Dispose();
        }

        private void cbCell1_SelectedIndexChanged( object sender, EventArgs e )
        {
            srcCells[ 1 ] = cbCell1.Text;
            validateSource( cbCell1, cbCell1.Text );
        }

        private void cbCell2_SelectedIndexChanged( object sender, EventArgs e )
        {
            srcCells[ 2 ] = cbCell2.Text;
            validateSource( cbCell2, cbCell2.Text );
        }

        private void cbCell3_SelectedIndexChanged( object sender, EventArgs e )
        {
            srcCells[ 3 ] = cbCell3.Text;
            validateSource( cbCell3, cbCell3.Text );
        }

        private void cbCell4_SelectedIndexChanged( object sender, EventArgs e )
        {
            srcCells[ 4 ] = cbCell4.Text;
            validateSource( cbCell4, cbCell4.Text );
        }

        private void cbCell5_SelectedIndexChanged( object sender, EventArgs e )
        {
            srcCells[ 5 ] = cbCell5.Text;
            validateSource( cbCell5, cbCell5.Text );
        }

        private void cbCell6_SelectedIndexChanged( object sender, EventArgs e )
        {
            srcCells[ 6 ] = cbCell6.Text;
            validateSource( cbCell6, cbCell6.Text );
        }

        private void cbCell7_SelectedIndexChanged( object sender, EventArgs e )
        {
            srcCells[ 7 ] = cbCell7.Text;
            validateSource( cbCell7, cbCell7.Text );
        }

        private void cbCell8_SelectedIndexChanged( object sender, EventArgs e )
        {
            srcCells[ 8 ] = cbCell8.Text;
            validateSource( cbCell8, cbCell8.Text );
        }

        private void cbCell9_SelectedIndexChanged( object sender, EventArgs e )
        {
            srcCells[ 0 ] = cbCell9.Text;
            validateSource( cbCell9, cbCell9.Text );
        }

        // Disallow duplicate options with the exception of Auto and Blank since they can be duplicated
        private void validateSource( ComboBox cb, string text )
        {
            if ( !text.Equals( "Auto" ) && !text.Equals( "Blank" ) )
            {
                for ( int i = 0; i < cbCells.Length; i++ )
                {
                    if ( cbCells[ i ] != cb && cbCells[ i ].SelectedItem != null && cbCells[ i ].SelectedItem.ToString().Equals( text ) )
                    {
                        cbCells[ i ].Text = "Auto";
                    }
                }
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components       = new System.ComponentModel.Container();
            this.cbCell9          = new System.Windows.Forms.ComboBox();
            this.cbCell1          = new System.Windows.Forms.ComboBox();
            this.cbCell2          = new System.Windows.Forms.ComboBox();
            this.cbCell3          = new System.Windows.Forms.ComboBox();
            this.cbCell4          = new System.Windows.Forms.ComboBox();
            this.cbCell5          = new System.Windows.Forms.ComboBox();
            this.cbCell6          = new System.Windows.Forms.ComboBox();
            this.cbCell7          = new System.Windows.Forms.ComboBox();
            this.cbCell8          = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.toolTip1         = new System.Windows.Forms.ToolTip( this.components );
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbCell9
            // 
            this.tableLayoutPanel1.SetColumnSpan( this.cbCell9, 4 );
            this.cbCell9.Dock               = System.Windows.Forms.DockStyle.Fill;
            this.cbCell9.DropDownStyle      = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell9.FormattingEnabled  = true;
            this.cbCell9.Location           = new System.Drawing.Point( 0, 146 );
            this.cbCell9.Margin             = new System.Windows.Forms.Padding( 0 );
            this.cbCell9.Name               = "cbCell9";
            this.cbCell9.Size               = new System.Drawing.Size( 250, 21 );
            this.cbCell9.TabIndex           = 8;
            this.cbCell9.MouseHover        += new System.EventHandler( this.cbCell9_MouseHover );
            this.cbCell9.SelectedIndexChanged += new System.EventHandler( this.cbCell9_SelectedIndexChanged );
            // 
            // cbCell1
            // 
            this.cbCell1.Dock               = System.Windows.Forms.DockStyle.Fill;
            this.cbCell1.DropDownStyle      = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell1.DropDownWidth      = 71;
            this.cbCell1.FormattingEnabled  = true;
            this.cbCell1.Location           = new System.Drawing.Point( 0, 0 );
            this.cbCell1.Margin             = new System.Windows.Forms.Padding( 0 );
            this.cbCell1.Name               = "cbCell1";
            this.cbCell1.Size               = new System.Drawing.Size( 62, 21 );
            this.cbCell1.TabIndex           = 0;
            this.cbCell1.MouseHover        += new System.EventHandler( this.cbCell1_MouseHover );
            this.cbCell1.SelectedIndexChanged += new System.EventHandler( this.cbCell1_SelectedIndexChanged );
            // 
            // cbCell2
            // 
            this.cbCell2.Dock               = System.Windows.Forms.DockStyle.Fill;
            this.cbCell2.DropDownStyle      = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell2.DropDownWidth      = 71;
            this.cbCell2.FormattingEnabled  = true;
            this.cbCell2.Location           = new System.Drawing.Point( 62, 0 );
            this.cbCell2.Margin             = new System.Windows.Forms.Padding( 0 );
            this.cbCell2.Name               = "cbCell2";
            this.cbCell2.Size               = new System.Drawing.Size( 62, 21 );
            this.cbCell2.TabIndex           = 1;
            this.cbCell2.MouseHover        += new System.EventHandler( this.cbCell2_MouseHover );
            this.cbCell2.SelectedIndexChanged += new System.EventHandler( this.cbCell2_SelectedIndexChanged );
            // 
            // cbCell3
            // 
            this.cbCell3.Dock               = System.Windows.Forms.DockStyle.Fill;
            this.cbCell3.DropDownStyle      = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell3.DropDownWidth      = 71;
            this.cbCell3.FormattingEnabled  = true;
            this.cbCell3.Location           = new System.Drawing.Point( 124, 0 );
            this.cbCell3.Margin             = new System.Windows.Forms.Padding( 0 );
            this.cbCell3.Name               = "cbCell3";
            this.cbCell3.Size               = new System.Drawing.Size( 62, 21 );
            this.cbCell3.TabIndex           = 2;
            this.cbCell3.MouseHover        += new System.EventHandler( this.cbCell3_MouseHover );
            this.cbCell3.SelectedIndexChanged += new System.EventHandler( this.cbCell3_SelectedIndexChanged );
            // 
            // cbCell4
            // 
            this.cbCell4.Dock               = System.Windows.Forms.DockStyle.Fill;
            this.cbCell4.DropDownStyle      = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell4.DropDownWidth      = 71;
            this.cbCell4.FormattingEnabled  = true;
            this.cbCell4.Location           = new System.Drawing.Point( 186, 0 );
            this.cbCell4.Margin             = new System.Windows.Forms.Padding( 0 );
            this.cbCell4.Name               = "cbCell4";
            this.cbCell4.Size               = new System.Drawing.Size( 64, 21 );
            this.cbCell4.TabIndex           = 3;
            this.cbCell4.MouseHover        += new System.EventHandler( this.cbCell4_MouseHover );
            this.cbCell4.SelectedIndexChanged += new System.EventHandler( this.cbCell4_SelectedIndexChanged );
            // 
            // cbCell5
            // 
            this.cbCell5.Dock               = System.Windows.Forms.DockStyle.Fill;
            this.cbCell5.DropDownStyle      = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell5.DropDownWidth      = 71;
            this.cbCell5.FormattingEnabled  = true;
            this.cbCell5.Location           = new System.Drawing.Point( 0, 73 );
            this.cbCell5.Margin             = new System.Windows.Forms.Padding( 0 );
            this.cbCell5.Name               = "cbCell5";
            this.cbCell5.Size               = new System.Drawing.Size( 62, 21 );
            this.cbCell5.TabIndex           = 4;
            this.cbCell5.MouseHover        += new System.EventHandler( this.cbCell5_MouseHover );
            this.cbCell5.SelectedIndexChanged += new System.EventHandler( this.cbCell5_SelectedIndexChanged );
            // 
            // cbCell6
            // 
            this.cbCell6.Dock               = System.Windows.Forms.DockStyle.Fill;
            this.cbCell6.DropDownStyle      = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell6.DropDownWidth      = 71;
            this.cbCell6.FormattingEnabled  = true;
            this.cbCell6.Location           = new System.Drawing.Point( 62, 73 );
            this.cbCell6.Margin             = new System.Windows.Forms.Padding( 0 );
            this.cbCell6.Name               = "cbCell6";
            this.cbCell6.Size               = new System.Drawing.Size( 62, 21 );
            this.cbCell6.TabIndex           = 5;
            this.cbCell6.MouseHover        += new System.EventHandler( this.cbCell6_MouseHover );
            this.cbCell6.SelectedIndexChanged += new System.EventHandler( this.cbCell6_SelectedIndexChanged );
            // 
            // cbCell7
            // 
            this.cbCell7.Dock               = System.Windows.Forms.DockStyle.Fill;
            this.cbCell7.DropDownStyle      = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell7.DropDownWidth      = 71;
            this.cbCell7.FormattingEnabled  = true;
            this.cbCell7.Location           = new System.Drawing.Point( 124, 73 );
            this.cbCell7.Margin             = new System.Windows.Forms.Padding( 0 );
            this.cbCell7.Name               = "cbCell7";
            this.cbCell7.Size               = new System.Drawing.Size( 62, 21 );
            this.cbCell7.TabIndex           = 6;
            this.cbCell7.MouseHover        += new System.EventHandler( this.cbCell7_MouseHover );
            this.cbCell7.SelectedIndexChanged += new System.EventHandler( this.cbCell7_SelectedIndexChanged );
            // 
            // cbCell8
            // 
            this.cbCell8.Dock               = System.Windows.Forms.DockStyle.Fill;
            this.cbCell8.DropDownStyle      = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCell8.DropDownWidth      = 71;
            this.cbCell8.FormattingEnabled  = true;
            this.cbCell8.Location           = new System.Drawing.Point( 186, 73 );
            this.cbCell8.Margin             = new System.Windows.Forms.Padding( 0 );
            this.cbCell8.Name               = "cbCell8";
            this.cbCell8.Size               = new System.Drawing.Size( 64, 21 );
            this.cbCell8.TabIndex           = 7;
            this.cbCell8.MouseHover        += new System.EventHandler( this.cbCell8_MouseHover );
            this.cbCell8.SelectedIndexChanged += new System.EventHandler( this.cbCell8_SelectedIndexChanged );
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 25F ) );
            this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 25F ) );
            this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 25F ) );
            this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 25F ) );
            this.tableLayoutPanel1.Controls.Add( this.cbCell9, 0, 2 );
            this.tableLayoutPanel1.Controls.Add( this.cbCell1, 0, 0 );
            this.tableLayoutPanel1.Controls.Add( this.cbCell2, 1, 0 );
            this.tableLayoutPanel1.Controls.Add( this.cbCell3, 2, 0 );
            this.tableLayoutPanel1.Controls.Add( this.cbCell4, 3, 0 );
            this.tableLayoutPanel1.Controls.Add( this.cbCell8, 3, 1 );
            this.tableLayoutPanel1.Controls.Add( this.cbCell5, 0, 1 );
            this.tableLayoutPanel1.Controls.Add( this.cbCell7, 2, 1 );
            this.tableLayoutPanel1.Controls.Add( this.cbCell6, 1, 1 );
            this.tableLayoutPanel1.Dock     = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point( 0, 0 );
            this.tableLayoutPanel1.Margin   = new System.Windows.Forms.Padding( 0 );
            this.tableLayoutPanel1.Name     = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 30F ) );
            this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 30F ) );
            this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 40F ) );
            this.tableLayoutPanel1.Size     = new System.Drawing.Size( 250, 245 );
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // View1and8Up
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode       = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor           = System.Drawing.Color.AliceBlue;
            this.BorderStyle         = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add( this.tableLayoutPanel1 );
            this.Margin              = new System.Windows.Forms.Padding( 0 );
            this.Name                = "View1and8Up";
            this.Size                = new System.Drawing.Size( 250, 245 );
            this.tableLayoutPanel1.ResumeLayout( false );
            this.ResumeLayout( false );

        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public System.Windows.Forms.ComboBox cbCell9;
        public System.Windows.Forms.ComboBox cbCell1;
        public System.Windows.Forms.ComboBox cbCell2;
        public System.Windows.Forms.ComboBox cbCell3;
        public System.Windows.Forms.ComboBox cbCell4;
        public System.Windows.Forms.ComboBox cbCell5;
        public System.Windows.Forms.ComboBox cbCell6;
        public System.Windows.Forms.ComboBox cbCell7;
        public System.Windows.Forms.ComboBox cbCell8;
        private System.Windows.Forms.ToolTip toolTip1;

        public string[] srcCells = new string[ 9 ];

        public ComboBox[] cbCells = new ComboBox[ 9 ];

        private void cbCell1_MouseHover( object sender, EventArgs e )
        {
            toolTip1.SetToolTip( cbCell1, cbCell1.Text );
        }

        private void cbCell2_MouseHover( object sender, EventArgs e )
        {
            toolTip1.SetToolTip( cbCell2, cbCell2.Text );
        }

        private void cbCell3_MouseHover( object sender, EventArgs e )
        {
            toolTip1.SetToolTip( cbCell3, cbCell3.Text );
        }

        private void cbCell4_MouseHover( object sender, EventArgs e )
        {
            toolTip1.SetToolTip( cbCell4, cbCell4.Text );
        }

        private void cbCell5_MouseHover( object sender, EventArgs e )
        {
            toolTip1.SetToolTip( cbCell5, cbCell5.Text );
        }

        private void cbCell6_MouseHover( object sender, EventArgs e )
        {
            toolTip1.SetToolTip( cbCell6, cbCell6.Text );
        }

        private void cbCell7_MouseHover( object sender, EventArgs e )
        {
            toolTip1.SetToolTip( cbCell7, cbCell7.Text );
        }

        private void cbCell8_MouseHover( object sender, EventArgs e )
        {
            toolTip1.SetToolTip( cbCell8, cbCell8.Text );
        }

        private void cbCell9_MouseHover( object sender, EventArgs e )
        {
            toolTip1.SetToolTip( cbCell9, cbCell9.Text );
        }
    }
}
