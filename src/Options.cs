/*
 * Runs a dialog that keeps a list of entries, each with an alias, a program path and attributes,
 * shown as three columns of a ListView. When it opens, it reads saved entries from Console.conf in
 * the user's application data folder. Add, Edit and Remove change only the list on screen, using
 * the EditItem dialog. Nothing is written until OK, which saves every row as plain lines to
 * Console.conf and as XML to Console.xml. Cancel closes without saving, so changes made since
 * opening are lost.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Text;

namespace Console
{
	internal class Options : Form
	{
		private Button buttonOK;
		private Button buttonCancel;
		private Button buttonAdd;
		private Button buttonRemove;
		private ListView listView1;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private Button buttonEdit;
		private ColumnHeader columnHeader3;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Roaming application data folder; both Console.conf and Console.xml are read from or
		/// written to it.
		/// </summary>
		string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

		public Options()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must follow InitializeComponent, because LoadData fills listView1, which only exists
			// after that call.
			LoadData();
		}
		private void Add_Click(object sender, EventArgs e)
		{
			EditItem item = new EditItem("New Item");
			item.ShowDialog();
			// A row is added only when the dialog was confirmed; the list sorts ascending, so the
			// new row's position depends on its alias.
			if(item.OK)
				listView1.Items.Add(new ListViewItem(new string[]{item.Alias, item.Path, item.Attributes}));
		}
		private void Edit_Click(object sender, EventArgs e)
		{
			// MultiSelect is off, so at most one row is selected; with none, Edit does nothing.
			if(listView1.SelectedIndices.Count>0)
			{
				EditItem item = new EditItem("Edit Item");
				item.Alias = listView1.Items[listView1.SelectedIndices[0]].SubItems[0].Text;
				item.Path = listView1.Items[listView1.SelectedIndices[0]].SubItems[1].Text;
				item.Attributes = listView1.Items[listView1.SelectedIndices[0]].SubItems[2].Text;
				item.ShowDialog();
				if(item.OK)
				{
					listView1.Items[listView1.SelectedIndices[0]].SubItems[0].Text = item.Alias;
					listView1.Items[listView1.SelectedIndices[0]].SubItems[1].Text = item.Path;
					listView1.Items[listView1.SelectedIndices[0]].SubItems[2].Text = item.Attributes;
				}
			}
		}
		private void Remove_Click(object sender, EventArgs e)
		{
			// Does nothing when no row is selected.
			if(listView1.SelectedIndices.Count>0)
				listView1.Items.RemoveAt(listView1.SelectedIndices[0]);
		}
		private void OK_Click(object sender, EventArgs e)
		{
			SaveData();
			this.Close();
		}
		private void Cancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		private void SaveData()
		{
			// Overwrites any existing file; each row becomes three lines: alias, path, attributes.
			// For example, two rows give six lines.
			System.IO.StreamWriter Stream = new System.IO.StreamWriter(System.IO.Path.Combine(path,"Console.conf"));
			for(int i=0;i<listView1.Items.Count;i++)
			{
				Stream.WriteLine(listView1.Items[i].SubItems[0].Text);
				Stream.WriteLine(listView1.Items[i].SubItems[1].Text);
				Stream.WriteLine(listView1.Items[i].SubItems[2].Text);
			}
			Stream.Close();
			// Writes the same rows again in XML form after the plain file is closed.
			saveXML(System.IO.Path.Combine(path,"Console.xml"));
		}
		private void saveXML(string filename)
		{
			XmlTextWriter xtWriter = null;
			try 
			{
				xtWriter = new XmlTextWriter(filename,System.Text.Encoding.UTF8);
				// инициализируем поток записи
				xtWriter.Formatting = Formatting.Indented;
				// сделаем форматирование элементов с отступом
				xtWriter.WriteStartDocument(false);
				// начало разметки 
				xtWriter.WriteComment("Configuration file for console");
				// Produces a Configuration root with version 0.1, holding one Link element per
				// row, each with Alias, Path and Attributes children.
				xtWriter.WriteStartElement("Configuration");
				// начало главного элемента и разметки xml (иначе получим ошибку при открытии файла)
				xtWriter.WriteAttributeString("version","0.1");
				for(int i=0;i<listView1.Items.Count;i++)
				{
					xtWriter.WriteStartElement(null,"Link",null);
					xtWriter.WriteElementString("Alias",listView1.Items[i].SubItems[0].Text);
					xtWriter.WriteElementString("Path",listView1.Items[i].SubItems[1].Text);
					xtWriter.WriteElementString("Attributes",listView1.Items[i].SubItems[2].Text);
					xtWriter.WriteEndElement();
				}
				xtWriter.WriteEndElement();
				// конец главного элемента
				xtWriter.WriteEndDocument();
				// конец разметки
				xtWriter.Flush();
				// сбрасываем в поток, закрываем открытый тег
				xtWriter.Close();
			}
			catch (Exception)
			{
				// A failure is reported in a message box rather than thrown, so OK still closes
				// the form.
				MessageBox.Show("Kunde inte spara configurationsfilen!","Console - Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
				// Closes the writer if an exception stopped it before the Close call in the try
				// block.
				if (xtWriter!=null)
					xtWriter.Close();
			}
		}
		private void loadXML(string filename)
		{
			throw new Exception("Inte klart än. [Options.loadXML()]");
		}
		private void LoadData()
		{
			if(System.IO.File.Exists(System.IO.Path.Combine(path,"Console.conf")))
			{
				listView1.Items.Clear();
				System.IO.StreamReader Stream = new System.IO.StreamReader(System.IO.Path.Combine(path,"Console.conf"));
				// Reads lines in groups of three; an incomplete group at the end of the file is
				// dropped. For example, seven lines give two rows and the last line is ignored.
				while(Stream.Peek()!=-1)
				{
					string alias = Stream.ReadLine();
					if(Stream.Peek()!=-1)
					{
						string program = Stream.ReadLine();
						if(Stream.Peek()!=-1)
							listView1.Items.Add(new ListViewItem(new string[]{alias,program,Stream.ReadLine()}));
					}
				}
				Stream.Close();
			}
		}
    	/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components in the designer container are disposed only on explicit disposal, not
			// during finalization.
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
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.buttonAdd = new Button();
			this.buttonRemove = new Button();
			this.listView1 = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.columnHeader2 = new ColumnHeader();
			this.columnHeader3 = new ColumnHeader();
			this.buttonEdit = new Button();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.buttonOK.BackColor = Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.buttonOK.FlatStyle = FlatStyle.Flat;
			this.buttonOK.Location = new Point(12, 116);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(75, 20);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new EventHandler(this.OK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.buttonCancel.BackColor = Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.FlatStyle = FlatStyle.Flat;
			this.buttonCancel.Location = new Point(12, 142);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 20);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new EventHandler(this.Cancel_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.BackColor = Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.buttonAdd.FlatStyle = FlatStyle.Flat;
			this.buttonAdd.Location = new Point(12, 12);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new Size(75, 20);
			this.buttonAdd.TabIndex = 1;
			this.buttonAdd.Text = "Add";
			this.buttonAdd.Click += new EventHandler(this.Add_Click);
			// 
			// buttonRemove
			// 
			this.buttonRemove.BackColor = Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			this.buttonRemove.FlatStyle = FlatStyle.Flat;
			this.buttonRemove.Location = new Point(12, 64);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new Size(75, 20);
			this.buttonRemove.TabIndex = 3;
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.Click += new EventHandler(this.Remove_Click);
			// 
			// listView1
			// 
			this.listView1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.listView1.BorderStyle = BorderStyle.FixedSingle;
			this.listView1.Columns.AddRange(new ColumnHeader[] {
																   this.columnHeader1,
																   this.columnHeader2,
																   this.columnHeader3});
			this.listView1.Location = new Point(93, 12);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new Size(394, 150);
			this.listView1.Sorting = SortOrder.Ascending;
			this.listView1.TabIndex = 4;
			this.listView1.View = View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Alias";
			this.columnHeader1.Width = 62;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Program";
			this.columnHeader2.Width = 173;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Attributes";
			this.columnHeader3.Width = 72;
			// 
			// buttonEdit
			// 
			this.buttonEdit.BackColor = Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.buttonEdit.FlatStyle = FlatStyle.Flat;
			this.buttonEdit.Location = new Point(12, 38);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new Size(75, 20);
			this.buttonEdit.TabIndex = 2;
			this.buttonEdit.Text = "Edit";
			this.buttonEdit.Click += new EventHandler(this.Edit_Click);
			// 
			// Options
			// 
			this.AcceptButton = this.buttonOK;
			this.BackColor = Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(499, 174);
			this.Controls.Add(this.buttonEdit);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.buttonRemove);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.MaximumSize = new Size(800, 800);
			this.MinimumSize = new Size(505, 196);
			this.Name = "Options";
			this.Text = "Options";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
