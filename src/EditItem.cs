/*
 * A fixed-size modal dialog for editing one item's alias, program path and attributes. Callers set
 * the three string properties, show the dialog, then check OK before reading the properties back.
 * The OK and Cancel buttons set DialogResult and are also the form's AcceptButton and
 * CancelButton, so Enter and Escape close the dialog the same way the buttons do.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Console
{
	internal class EditItem : Form
	{
		private Label labelAlias;
		private Label labelPath;
		private Label labelAttributes;
		private TextBox textBoxAlias;
		private TextBox textBoxPath;
		private TextBox textBoxAttributes;
		private Button buttonOK;
		private Button buttonCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public EditItem(string title)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.Text = title;
		}
		public string Alias
		{
			// Each property reads and writes its text box directly, so values set before showing
			// become the starting fields and the user's edits are readable after the dialog
			// closes.
			get { return textBoxAlias.Text; }
			set { textBoxAlias.Text = value; }
		}
		public string Path
		{
			get { return textBoxPath.Text; }
			set { textBoxPath.Text = value; }
		}
		public string Attributes
		{
			get { return textBoxAttributes.Text; }
			set { textBoxAttributes.Text = value; }
		}
		/// <summary>
		/// True only when the dialog was closed with the OK button.
		/// </summary>
		public bool OK
		{
			get { return this.DialogResult == DialogResult.OK; }
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelAlias = new Label();
			this.labelPath = new Label();
			this.labelAttributes = new Label();
			this.textBoxAlias = new TextBox();
			this.textBoxPath = new TextBox();
			this.textBoxAttributes = new TextBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			// 
			// labelAlias
			// 
			this.labelAlias.Location = new Point(12, 15);
			this.labelAlias.Name = "labelAlias";
			this.labelAlias.Size = new Size(62, 20);
			this.labelAlias.TabIndex = 0;
			this.labelAlias.Text = "Alias";
			// 
			// labelPath
			// 
			this.labelPath.Location = new Point(12, 41);
			this.labelPath.Name = "labelPath";
			this.labelPath.Size = new Size(62, 20);
			this.labelPath.TabIndex = 2;
			this.labelPath.Text = "Program";
			// 
			// labelAttributes
			// 
			this.labelAttributes.Location = new Point(12, 67);
			this.labelAttributes.Name = "labelAttributes";
			this.labelAttributes.Size = new Size(62, 20);
			this.labelAttributes.TabIndex = 4;
			this.labelAttributes.Text = "Attributes";
			// 
			// textBoxAlias
			// 
			this.textBoxAlias.BorderStyle = BorderStyle.FixedSingle;
			this.textBoxAlias.Location = new Point(80, 12);
			this.textBoxAlias.Name = "textBoxAlias";
			this.textBoxAlias.Size = new Size(300, 20);
			this.textBoxAlias.TabIndex = 1;
			// 
			// textBoxPath
			// 
			this.textBoxPath.BorderStyle = BorderStyle.FixedSingle;
			this.textBoxPath.Location = new Point(80, 38);
			this.textBoxPath.Name = "textBoxPath";
			this.textBoxPath.Size = new Size(300, 20);
			this.textBoxPath.TabIndex = 3;
			// 
			// textBoxAttributes
			// 
			this.textBoxAttributes.BorderStyle = BorderStyle.FixedSingle;
			this.textBoxAttributes.Location = new Point(80, 64);
			this.textBoxAttributes.Name = "textBoxAttributes";
			this.textBoxAttributes.Size = new Size(300, 20);
			this.textBoxAttributes.TabIndex = 5;
			// 
			// buttonOK
			// 
			this.buttonOK.BackColor = Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.FlatStyle = FlatStyle.Flat;
			this.buttonOK.Location = new Point(224, 94);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(75, 20);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackColor = Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.FlatStyle = FlatStyle.Flat;
			this.buttonCancel.Location = new Point(305, 94);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 20);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "Cancel";
			// 
			// EditItem
			// 
			this.AcceptButton = this.buttonOK;
			this.BackColor = Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(392, 126);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxAttributes);
			this.Controls.Add(this.textBoxPath);
			this.Controls.Add(this.textBoxAlias);
			this.Controls.Add(this.labelAttributes);
			this.Controls.Add(this.labelPath);
			this.Controls.Add(this.labelAlias);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "EditItem";
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
