/*
 * Collects the details for registering a module in a modal dialog, and defines a small lexical
 * token type. The dialog's public properties read and write its controls directly. A caller can
 * fill them in, call ShowDialog, and read them back once the result is OK. The OK and Cancel
 * buttons only set DialogResult and close the form. The browse button fills the command-line box
 * with a chosen executable path. Token pairs an integer type code with an optional value and
 * renders both as text for display.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace Inspector
{
	/// <summary>
	/// Dialog for entering a module's registration details.
	/// </summary>
	public class RegisterModuleForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox moduleNameText;
		private System.Windows.Forms.TextBox displayNameText;
		private System.Windows.Forms.TextBox helpStringText;
		private System.Windows.Forms.TextBox commandLineText;
		private System.Windows.Forms.Button openBmp;
		private System.Windows.Forms.ComboBox managementTypeCombo;
		private System.Windows.Forms.Button cancelBtn;
		private System.Windows.Forms.Button okBtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Items are inserted at fixed positions, so ManagementType index 0 is Unique and 1 is
		/// SelfManaging. Unique is preselected.
		/// </summary>
		public RegisterModuleForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// ToString on each enum value gives its member name, so the combo shows Unique and
			// SelfManaging as its item text.
			managementTypeCombo.Items.Insert(0,SBWUtil.ManagementType.Unique.ToString());
			managementTypeCombo.Items.Insert(1,SBWUtil.ManagementType.SelfManaging.ToString());

			managementTypeCombo.SelectedIndex = 0;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on the disposing path; when disposing is false,
			// only the base cleanup runs.
			if( disposing )
			{
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RegisterModuleForm));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.moduleNameText = new System.Windows.Forms.TextBox();
			this.displayNameText = new System.Windows.Forms.TextBox();
			this.helpStringText = new System.Windows.Forms.TextBox();
			this.commandLineText = new System.Windows.Forms.TextBox();
			this.openBmp = new System.Windows.Forms.Button();
			this.managementTypeCombo = new System.Windows.Forms.ComboBox();
			this.cancelBtn = new System.Windows.Forms.Button();
			this.okBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Module Name";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "Display Name";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Help String";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 104);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "Command Line";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 160);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "Management Type";
			// 
			// moduleNameText
			// 
			this.moduleNameText.Location = new System.Drawing.Point(120, 8);
			this.moduleNameText.Name = "moduleNameText";
			this.moduleNameText.Size = new System.Drawing.Size(536, 20);
			this.moduleNameText.TabIndex = 5;
			this.moduleNameText.Text = "";
			// 
			// displayNameText
			// 
			this.displayNameText.Location = new System.Drawing.Point(120, 39);
			this.displayNameText.Name = "displayNameText";
			this.displayNameText.Size = new System.Drawing.Size(536, 20);
			this.displayNameText.TabIndex = 6;
			this.displayNameText.Text = "";
			// 
			// helpStringText
			// 
			this.helpStringText.Location = new System.Drawing.Point(120, 70);
			this.helpStringText.Name = "helpStringText";
			this.helpStringText.Size = new System.Drawing.Size(536, 20);
			this.helpStringText.TabIndex = 7;
			this.helpStringText.Text = "";
			// 
			// commandLineText
			// 
			this.commandLineText.Location = new System.Drawing.Point(120, 101);
			this.commandLineText.Multiline = true;
			this.commandLineText.Name = "commandLineText";
			this.commandLineText.Size = new System.Drawing.Size(504, 48);
			this.commandLineText.TabIndex = 8;
			this.commandLineText.Text = "";
			// 
			// openBmp
			// 
			this.openBmp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.openBmp.Image = ((System.Drawing.Image)(resources.GetObject("openBmp.Image")));
			this.openBmp.Location = new System.Drawing.Point(633, 104);
			this.openBmp.Name = "openBmp";
			this.openBmp.Size = new System.Drawing.Size(23, 23);
			this.openBmp.TabIndex = 9;
			this.openBmp.Click += new System.EventHandler(this.openBmp_Click);
			// 
			// managementTypeCombo
			// 
			this.managementTypeCombo.Location = new System.Drawing.Point(120, 160);
			this.managementTypeCombo.Name = "managementTypeCombo";
			this.managementTypeCombo.Size = new System.Drawing.Size(121, 21);
			this.managementTypeCombo.TabIndex = 10;
			// 
			// cancelBtn
			// 
			this.cancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cancelBtn.Location = new System.Drawing.Point(584, 160);
			this.cancelBtn.Name = "cancelBtn";
			this.cancelBtn.TabIndex = 11;
			this.cancelBtn.Text = "Cancel";
			this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
			// 
			// okBtn
			// 
			this.okBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okBtn.Location = new System.Drawing.Point(504, 160);
			this.okBtn.Name = "okBtn";
			this.okBtn.TabIndex = 12;
			this.okBtn.Text = "OK";
			this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
			// 
			// RegisterModuleForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(664, 187);
			this.Controls.Add(this.okBtn);
			this.Controls.Add(this.cancelBtn);
			this.Controls.Add(this.managementTypeCombo);
			this.Controls.Add(this.openBmp);
			this.Controls.Add(this.commandLineText);
			this.Controls.Add(this.helpStringText);
			this.Controls.Add(this.displayNameText);
			this.Controls.Add(this.moduleNameText);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(670,219);
			this.Name = "RegisterModuleForm";
			this.Text = "Registry Editor";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Sets OK for the ShowDialog caller, which then reads the properties. No field is checked,
		/// so empty text comes back as empty.
		/// </summary>
		private void okBtn_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void cancelBtn_Click(object sender, System.EventArgs e)
		{
			// Cancel leaves any typed text in place, so the properties still return it; callers
			// must check the dialog result before using them.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void openBmp_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			// Each filter entry is a display label and a wildcard pattern separated by a bar, so
			// only .exe files are listed.
			dlg.Filter = "Executable Files (*.exe)|*.exe";

			// The chosen path replaces the whole command line, including any arguments typed
			// before.
			if(dlg.ShowDialog() == DialogResult.OK)
				commandLineText.Text = dlg.FileName;
		}

		/// <summary>
		/// Each string property has no backing field of its own, because the value lives in the
		/// text box. A value set before ShowDialog therefore shows up as the box's starting text.
		/// </summary>
		public string ModuleName
		{
			get{return moduleNameText.Text;}
			set{moduleNameText.Text = value;}
		}

		public string DisplayName
		{
			get{return displayNameText.Text;}
			set{displayNameText.Text = value;}
		}

		public string HelpString
		{
			get{return helpStringText.Text;}
			set{helpStringText.Text = value;}
		}

		public string CommandLine
		{
			get{return commandLineText.Text;}
			set{commandLineText.Text = value;}
		}

		/// <summary>
		/// Exposes the combo index, not an SBWUtil.ManagementType value. Setting anything other
		/// than -1, 0 or 1 throws ArgumentOutOfRangeException.
		/// </summary>
		public int ManagementType
		{
			get{return managementTypeCombo.SelectedIndex;}
			set{managementTypeCombo.SelectedIndex = value;}
		}
	}

	/// <summary>
	/// Lexical token holding a type code from the constants below and an optional value. Both are
	/// fixed at construction.
	/// </summary>
	public class Token
	{
		/// <summary>
		/// The codes are sparse, not contiguous. ToString names only the codes listed here, and the
		/// constructor accepts any integer without checking it.
		/// </summary>
		public const int ERROR = -1;
		public const int EOF = 0;
		public const int EOL = 1;
		public const int INT = 40;
		public const int STRING = 41;
		public const int LB = 76;
		public const int RB = 77;
		public const int LC = 78;
		public const int RC = 79;
		public const int COMMA = 82;
		public const int BOOL = 83;
		public const int DOUBLE = 85;
		public const int IMAG = 86;
		public const int COMPLEX = 87;

		private int tokenType;
		private Object value;

		public Token(int tokenType,Object value)
		{
			this.tokenType = tokenType;
			this.value = value;
		}

		public int TokenType
		{
			get {return tokenType;}
		}

		public Object Value
		{
			get{return value;}
		}

		/// <summary>
		/// Text for display. ERROR, EOF and EOL print no value, while the other listed codes append
		/// it.
		/// </summary>
		public override string ToString()
		{
			// A null value concatenates as empty text, so new Token(COMMA, null) prints "Comma
			// Token: " while new Token(INT, 5) prints "Int Token: 5".
			switch(tokenType)
			{
				case ERROR:	
					return "Error Token";
				case EOF:	
					return "EOF Token";
				case EOL:	
					return "EOL Token";					
				case INT:	
					return "Int Token: " + value;
				case STRING:	
					return "String Token: " + value;
				case LB:
					return "Left Bracket Token: " + value;
				case RB:	
					return "Right Bracket Token: " + value;
				case LC:
					return "Left Curly Brace Token: " + value;
				case RC:	
					return "Right Curly Brace Token: " + value;
				case COMMA:
					return "Comma Token: " + value;
				case BOOL:	
					return "Boolean Token: " + value;
				case DOUBLE:
					return "Double Token: " + value;
				case COMPLEX:
					return "Complex Token: " + value;
				case IMAG:
					return "Imaginary Unit Token: " + value;
			}
			// Reached for any code outside the list, such as 2 or 42, because no case above
			// matched it.
			return "Unknown Token";
		}
	}
}
