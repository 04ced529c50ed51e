namespace Bramelor.Interconnect.App
{
	partial class RatesChangesFilterPanel
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.cButton8 = new Bramelor.UI.CButton();
			this.cButton7 = new Bramelor.UI.CButton();
			this.cButton6 = new Bramelor.UI.CButton();
			this.cButton4 = new Bramelor.UI.CButton();
			this.cButton3 = new Bramelor.UI.CButton();
			this.cCheckBox11 = new Bramelor.UI.CCheckBox();
			this.cCheckBox10 = new Bramelor.UI.CCheckBox();
			this.cCheckBox9 = new Bramelor.UI.CCheckBox();
			this.cCheckBox8 = new Bramelor.UI.CCheckBox();
			this.cCheckBox7 = new Bramelor.UI.CCheckBox();
			this.cCheckBox6 = new Bramelor.UI.CCheckBox();
			this.cCheckBox5 = new Bramelor.UI.CCheckBox();
			this.cCheckBox4 = new Bramelor.UI.CCheckBox();
			this.cCheckBox3 = new Bramelor.UI.CCheckBox();
			this.cCheckBox2 = new Bramelor.UI.CCheckBox();
			this.cCheckBox1 = new Bramelor.UI.CCheckBox();
			this.cRadioButton5 = new Bramelor.UI.CRadioButton();
			this.cRadioButton4 = new Bramelor.UI.CRadioButton();
			this.cRadioButton3 = new Bramelor.UI.CRadioButton();
			this.SuspendLayout();
			// 
			// cButton8
			// 
			this.cButton8.ButtonStyle = Bramelor.UI.ButtonStyle.Rounded;
			this.cButton8.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			this.cButton8.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
			this.cButton8.Location = new System.Drawing.Point( 159, 76 );
			this.cButton8.Name = "cButton8";
			this.cButton8.Padding = new System.Windows.Forms.Padding( 0, 0, 12, 0 );
			this.cButton8.Size = new System.Drawing.Size( 24, 22 );
			this.cButton8.TabIndex = 59;
			this.cButton8.UseVisualStyleBackColor = true;
			// 
			// cButton7
			// 
			this.cButton7.ButtonStyle = Bramelor.UI.ButtonStyle.Rounded;
			this.cButton7.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			this.cButton7.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
			this.cButton7.Location = new System.Drawing.Point( 159, 53 );
			this.cButton7.Name = "cButton7";
			this.cButton7.Padding = new System.Windows.Forms.Padding( 0, 0, 12, 0 );
			this.cButton7.Size = new System.Drawing.Size( 24, 22 );
			this.cButton7.TabIndex = 58;
			this.cButton7.UseVisualStyleBackColor = true;
			// 
			// cButton6
			// 
			this.cButton6.ButtonStyle = Bramelor.UI.ButtonStyle.Rounded;
			this.cButton6.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			this.cButton6.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
			this.cButton6.Location = new System.Drawing.Point( 3, 76 );
			this.cButton6.Name = "cButton6";
			this.cButton6.Padding = new System.Windows.Forms.Padding( 0, 0, 12, 0 );
			this.cButton6.Size = new System.Drawing.Size( 24, 22 );
			this.cButton6.TabIndex = 57;
			this.cButton6.UseVisualStyleBackColor = true;
			// 
			// cButton4
			// 
			this.cButton4.ButtonStyle = Bramelor.UI.ButtonStyle.Rounded;
			this.cButton4.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			this.cButton4.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
			this.cButton4.Location = new System.Drawing.Point( 3, 53 );
			this.cButton4.Name = "cButton4";
			this.cButton4.Padding = new System.Windows.Forms.Padding( 0, 0, 12, 0 );
			this.cButton4.Size = new System.Drawing.Size( 24, 22 );
			this.cButton4.TabIndex = 56;
			this.cButton4.UseVisualStyleBackColor = true;
			// 
			// cButton3
			// 
			this.cButton3.ButtonStyle = Bramelor.UI.ButtonStyle.Rounded;
			this.cButton3.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			this.cButton3.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
			this.cButton3.Location = new System.Drawing.Point( 3, 30 );
			this.cButton3.Name = "cButton3";
			this.cButton3.Padding = new System.Windows.Forms.Padding( 0, 0, 12, 0 );
			this.cButton3.Size = new System.Drawing.Size( 24, 22 );
			this.cButton3.TabIndex = 55;
			this.cButton3.UseVisualStyleBackColor = true;
			// 
			// cCheckBox11
			// 
			this.cCheckBox11.AutoSize = true;
			this.cCheckBox11.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			this.cCheckBox11.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
			this.cCheckBox11.Location = new System.Drawing.Point( 495, 55 );
			this.cCheckBox11.Name = "cCheckBox11";
			this.cCheckBox11.Size = new System.Drawing.Size( 92, 19 );
			this.cCheckBox11.TabIndex = 54;
			this.cCheckBox11.Text = "not checked";
			this.cCheckBox11.UseVisualStyleBackColor = true;
			// 
			// cCheckBox10
			// 
			this.cCheckBox10.AutoSize = true;
			this.cCheckBox10.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			this.cCheckBox10.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
			this.cCheckBox10.Location = new System.Drawing.Point( 495, 32 );
			this.cCheckBox10.Name = "cCheckBox10";
			this.cCheckBox10.Size = new System.Drawing.Size( 84, 19 );
			this.cCheckBox10.TabIndex = 53;
			this.cCheckBox10.Text = "with errors";
			this.cCheckBox10.UseVisualStyleBackColor = true;
			// 
			// cCheckBox9
			// 
			this.cCheckBox9.AutoSize = true;
			this.cCheckBox9.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			this.cCheckBox9.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
			this.cCheckBox9.Location = new System.Drawing.Point( 334, 78 );
			this.cCheckBox9.Name = "cCheckBox9";
			this.cCheckBox9.Size = new System.Drawing.Size( 111, 19 );
			this.cCheckBox9.TabIndex = 52;
			this.cCheckBox9.Text = "applied to rates";
			this.cCheckBox9.UseVisualStyleBackColor = true;
			// 
			// cCheckBox8
			// 
			this.cCheckBox8.AutoSize = true;
			this.cCheckBox8.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			this.cCheckBox8.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
			this.cCheckBox8.Location = new System.Drawing.Point( 334, 55 );
			this.cCheckBox8.Name = "cCheckBox8";
			this.cCheckBox8.Size = new System.Drawing.Size( 39, 19 );
			this.cCheckBox8.TabIndex = 51;
			this.cCheckBox8.Text = "ok";
			this.cCheckBox8.UseVisualStyleBackColor = true;
			// 
			// cCheckBox7
			// 
			this.cCheckBox7.AutoSize = true;
			this.cCheckBox7.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			this.cCheckBox7.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
			this.cCheckBox7.Location = new System.Drawing.Point( 334, 32 );
			this.cCheckBox7.Name = "cCheckBox7";
			this.cCheckBox7.Size = new System.Drawing.Size( 102, 19 );
			this.cCheckBox7.TabIndex = 50;
			this.cCheckBox7.Text = "with warnings";
			this.cCheckBox7.UseVisualStyleBackColor = true;
			// 
			// cCheckBox6
			// 
			this.cCheckBox6.AutoSize = true;
			this.cCheckBox6.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			this.cCheckBox6.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
			this.cCheckBox6.Location = new System.Drawing.Point( 184, 78 );
			this.cCheckBox6.Name = "cCheckBox6";
			this.cCheckBox6.Size = new System.Drawing.Size( 74, 19 );
			this.cCheckBox6.TabIndex = 49;
			this.cCheckBox6.Text = "changed";
			this.cCheckBox6.UseVisualStyleBackColor = true;
			// 
			// cCheckBox5
			// 
			this.cCheckBox5.AutoSize = true;
			this.cCheckBox5.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			this.cCheckBox5.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
			this.cCheckBox5.Location = new System.Drawing.Point( 184, 55 );
			this.cCheckBox5.Name = "cCheckBox5";
			this.cCheckBox5.Size = new System.Drawing.Size( 56, 19 );
			this.cCheckBox5.TabIndex = 48;
			this.cCheckBox5.Text = "close";
			this.cCheckBox5.UseVisualStyleBackColor = true;
			// 
			// cCheckBox4
			// 
			this.cCheckBox4.AutoSize = true;
			this.cCheckBox4.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			this.cCheckBox4.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
			this.cCheckBox4.Location = new System.Drawing.Point( 184, 32 );
			this.cCheckBox4.Name = "cCheckBox4";
			this.cCheckBox4.Size = new System.Drawing.Size( 49, 19 );
			this.cCheckBox4.TabIndex = 47;
			this.cCheckBox4.Text = "new";
			this.cCheckBox4.UseVisualStyleBackColor = true;
			// 
			// cCheckBox3
			// 
			this.cCheckBox3.AutoSize = true;
			this.cCheckBox3.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			this.cCheckBox3.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
			this.cCheckBox3.Location = new System.Drawing.Point( 28, 78 );
			this.cCheckBox3.Name = "cCheckBox3";
			this.cCheckBox3.Size = new System.Drawing.Size( 78, 19 );
			this.cCheckBox3.TabIndex = 46;
			this.cCheckBox3.Text = "decrease";
			this.cCheckBox3.UseVisualStyleBackColor = true;
			// 
			// cCheckBox2
			// 
			this.cCheckBox2.AutoSize = true;
			this.cCheckBox2.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			this.cCheckBox2.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
			this.cCheckBox2.Location = new System.Drawing.Point( 28, 55 );
			this.cCheckBox2.Name = "cCheckBox2";
			this.cCheckBox2.Size = new System.Drawing.Size( 74, 19 );
			this.cCheckBox2.TabIndex = 45;
			this.cCheckBox2.Text = "increase";
			this.cCheckBox2.UseVisualStyleBackColor = true;
			// 
			// cCheckBox1
			// 
			this.cCheckBox1.AutoSize = true;
			this.cCheckBox1.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			this.cCheckBox1.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
			this.cCheckBox1.Location = new System.Drawing.Point( 28, 32 );
			this.cCheckBox1.Name = "cCheckBox1";
			this.cCheckBox1.Size = new System.Drawing.Size( 58, 19 );
			this.cCheckBox1.TabIndex = 44;
			this.cCheckBox1.Text = "same";
			this.cCheckBox1.UseVisualStyleBackColor = true;
			// 
			// cRadioButton5
			// 
			this.cRadioButton5.AutoEllipsis = true;
			this.cRadioButton5.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			this.cRadioButton5.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
			this.cRadioButton5.Location = new System.Drawing.Point( 483, 3 );
			this.cRadioButton5.Name = "cRadioButton5";
			this.cRadioButton5.Size = new System.Drawing.Size( 157, 24 );
			this.cRadioButton5.TabIndex = 41;
			this.cRadioButton5.Text = "Invalid changes (0)";
			this.cRadioButton5.UseVisualStyleBackColor = true;
			// 
			// cRadioButton4
			// 
			this.cRadioButton4.AutoEllipsis = true;
			this.cRadioButton4.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			this.cRadioButton4.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
			this.cRadioButton4.Location = new System.Drawing.Point( 320, 3 );
			this.cRadioButton4.Name = "cRadioButton4";
			this.cRadioButton4.Size = new System.Drawing.Size( 157, 24 );
			this.cRadioButton4.TabIndex = 42;
			this.cRadioButton4.Text = "Valid changes (0)";
			this.cRadioButton4.UseVisualStyleBackColor = true;
			// 
			// cRadioButton3
			// 
			this.cRadioButton3.AutoEllipsis = true;
			this.cRadioButton3.Checked = true;
			this.cRadioButton3.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			this.cRadioButton3.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
			this.cRadioButton3.Location = new System.Drawing.Point( 14, 3 );
			this.cRadioButton3.Name = "cRadioButton3";
			this.cRadioButton3.Size = new System.Drawing.Size( 157, 24 );
			this.cRadioButton3.TabIndex = 43;
			this.cRadioButton3.TabStop = true;
			this.cRadioButton3.Text = "Total changes (0)";
			this.cRadioButton3.UseVisualStyleBackColor = true;
			// 
			// RatesChangesFilterPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.cButton8 );
			this.Controls.Add( this.cButton7 );
			this.Controls.Add( this.cButton6 );
			this.Controls.Add( this.cButton4 );
			this.Controls.Add( this.cButton3 );
			this.Controls.Add( this.cCheckBox11 );
			this.Controls.Add( this.cCheckBox10 );
			this.Controls.Add( this.cCheckBox9 );
			this.Controls.Add( this.cCheckBox8 );
			this.Controls.Add( this.cCheckBox7 );
			this.Controls.Add( this.cCheckBox6 );
			this.Controls.Add( this.cCheckBox5 );
			this.Controls.Add( this.cCheckBox4 );
			this.Controls.Add( this.cCheckBox3 );
			this.Controls.Add( this.cCheckBox2 );
			this.Controls.Add( this.cCheckBox1 );
			this.Controls.Add( this.cRadioButton5 );
			this.Controls.Add( this.cRadioButton4 );
			this.Controls.Add( this.cRadioButton3 );
			this.Name = "RatesChangesFilterPanel";
			this.Size = new System.Drawing.Size( 672, 129 );
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		#endregion

		private Bramelor.UI.CButton cButton8;
		private Bramelor.UI.CButton cButton7;
		private Bramelor.UI.CButton cButton6;
		private Bramelor.UI.CButton cButton4;
		private Bramelor.UI.CButton cButton3;
		private Bramelor.UI.CCheckBox cCheckBox11;
		private Bramelor.UI.CCheckBox cCheckBox10;
		private Bramelor.UI.CCheckBox cCheckBox9;
		private Bramelor.UI.CCheckBox cCheckBox8;
		private Bramelor.UI.CCheckBox cCheckBox7;
		private Bramelor.UI.CCheckBox cCheckBox6;
		private Bramelor.UI.CCheckBox cCheckBox5;
		private Bramelor.UI.CCheckBox cCheckBox4;
		private Bramelor.UI.CCheckBox cCheckBox3;
		private Bramelor.UI.CCheckBox cCheckBox2;
		private Bramelor.UI.CCheckBox cCheckBox1;
		private Bramelor.UI.CRadioButton cRadioButton5;
		private Bramelor.UI.CRadioButton cRadioButton4;
		private Bramelor.UI.CRadioButton cRadioButton3;
	}
}
