using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SBW;

//--------------------------------------------------------------------------
//	MainForm.cs
//		- The Inspector's window: the modules known to SBW with their
//			services and method signatures, one text box per parameter of
//			the selected method, Call, Refresh and Register Module.
//--------------------------------------------------------------------------

namespace Inspector
{
	internal class MainForm : Form
	{
		internal readonly TreeView tree = new TreeView();
		internal readonly Panel argumentPanel = new Panel();
		internal readonly Label methodLabel = new Label();
		internal readonly Button callButton = new Button();
		internal readonly Button refreshButton = new Button();
		internal readonly Button registerButton = new Button();
		internal readonly TextBox resultText = new TextBox();

		// The selected method: where it lives, and one input per parameter.
		private string module, service, signature;
		internal readonly List<ControlAttr> inputs = new List<ControlAttr>();
		private readonly List<SWBType> types = new List<SWBType>();

		private static readonly Regex signatureRegex = new Regex(@"^\s*(.+?)\s+(\w+)\s*\((.*)\)\s*$");
		private static readonly Regex parameterRegex = new Regex(@"^\s*(.*?)\s+\w+\s*$");

		public MainForm()
		{
			Text = "SBW Inspector";
			Size = new Size(900, 600);

			var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
			refreshButton.Text = "Refresh";
			registerButton.Text = "Register Module...";
			registerButton.AutoSize = true;
			refreshButton.Click += (s, e) => RefreshModules();
			registerButton.Click += (s, e) => RegisterModule();
			buttons.Controls.AddRange(new Control[] { refreshButton, registerButton });

			var split = new SplitContainer { Dock = DockStyle.Fill };
			tree.Dock = DockStyle.Fill;
			tree.HideSelection = false;
			tree.AfterSelect += (s, e) => ShowMethod(e.Node);
			split.Panel1.Controls.Add(tree);

			methodLabel.Dock = DockStyle.Top;
			methodLabel.AutoSize = false;
			methodLabel.Height = 40;
			argumentPanel.Dock = DockStyle.Top;
			argumentPanel.Height = 200;
			argumentPanel.AutoScroll = true;
			callButton.Text = "Call";
			callButton.Dock = DockStyle.Top;
			callButton.Enabled = false;
			callButton.Click += (s, e) => Call();
			resultText.Dock = DockStyle.Fill;
			resultText.Multiline = true;
			resultText.ReadOnly = true;
			resultText.ScrollBars = ScrollBars.Vertical;
			// Docked controls stack from the last added: label on top, then inputs, then Call.
			split.Panel2.Controls.AddRange(new Control[] { resultText, callButton, argumentPanel, methodLabel });

			Controls.Add(split);
			Controls.Add(buttons);
			// Once the container has the form's width; set before, it is lost.
			split.SplitterDistance = 380;
			RefreshModules();
		}

		/// <summary>
		/// Reads modules > services > method signatures from SBW into the tree.
		/// </summary>
		internal void RefreshModules()
		{
			tree.BeginUpdate();
			tree.Nodes.Clear();
			foreach (ModuleInfo m in HighLevel.GetModules())
			{
				TreeNode moduleNode = tree.Nodes.Add(m.Name, m.DisplayName + " (" + m.Name + ")");
				moduleNode.ToolTipText = m.Help;
				foreach (ServiceInfo s in m.Services)
				{
					TreeNode serviceNode = moduleNode.Nodes.Add(s.Name, s.DisplayName + " (" + s.Name + ")");
					serviceNode.ToolTipText = s.Help;
					foreach (string method in s.Methods)
						serviceNode.Nodes.Add(method, method);
				}
			}
			tree.EndUpdate();
			ShowMethod(null);
		}

		/// <summary>
		/// For a method node, one labelled text box per parameter.
		/// </summary>
		private void ShowMethod(TreeNode node)
		{
			argumentPanel.Controls.Clear();
			inputs.Clear();
			types.Clear();
			callButton.Enabled = false;
			methodLabel.Text = "";
			signature = null;
			if (node == null || node.Level != 2)
				return;

			module = node.Parent.Parent.Name;
			service = node.Parent.Name;
			signature = node.Name;
			methodLabel.Text = signature;
			Match m = signatureRegex.Match(signature);
			string parameters = m.Success ? m.Groups[3].Value.Trim() : "";
			string[] list = parameters.Length == 0 ? new string[0] : parameters.Split(',');
			for (int i = 0; i < list.Length; i++)
			{
				Match p = parameterRegex.Match(list[i]);
				SWBType type = new SWBType(p.Success ? p.Groups[1].Value : list[i].Trim());
				if (type.Name == null)
				{
					methodLabel.Text = signature + "\r\nParameter " + (i + 1) + " has a type the Inspector cannot read.";
					return;
				}
				Point location = new Point(8, 8 + 28 * i);
				argumentPanel.Controls.Add(new Label { Text = list[i].Trim(), Location = location, Width = 200 });
				TextBox box = new TextBox { Location = new Point(212, location.Y), Width = 300 };
				argumentPanel.Controls.Add(box);
				inputs.Add(new ControlAttr(i, location, box));
				types.Add(type);
			}
			callButton.Enabled = true;
		}

		/// <summary>
		/// Every argument through SWBType.Parse; the first that fails is reported as an
		/// ArgumentException naming it.
		/// </summary>
		internal object[] ParseArguments()
		{
			object[] args = new object[inputs.Count];
			foreach (ControlAttr c in inputs)
			{
				try
				{
					args[c.Id] = types[c.Id].Parse(c.Args.Text);
				}
				catch (Exception e) when (e is ParserException || e is TokenStreamException || e is FormatException || e is OverflowException)
				{
					throw new ArgumentException("Argument " + (c.Id + 1) + " (" + types[c.Id].Signature + "): " + e.Message);
				}
			}
			return args;
		}

		/// <summary>
		/// Calls the selected method and shows its result, or what went wrong.
		/// </summary>
		internal void Call()
		{
			try
			{
				object result = HighLevel.Call(module, service, signature, ParseArguments());
				resultText.Text = Format(result);
			}
			catch (Exception e) when (e is ArgumentException || e is SBWException)
			{
				resultText.Text = "Error: " + e.Message;
			}
		}

		private void RegisterModule()
		{
			using (RegisterModuleForm form = new RegisterModuleForm())
				if (form.ShowDialog(this) == DialogResult.OK)
					Register(form);
		}

		/// <summary>
		/// Hands what the Registry Editor dialog holds to SBW, then shows it in the tree.
		/// </summary>
		internal void Register(RegisterModuleForm form)
		{
			try
			{
				HighLevel.RegisterModule(form.ModuleName, form.DisplayName, (LowLevel.ModuleManagementType)form.ManagementType, form.CommandLine, form.HelpString);
				resultText.Text = "";
			}
			catch (SBWException e)
			{
				resultText.Text = "Error: " + e.Message;
			}
			RefreshModules();
		}

		/// <summary>
		/// A value in the syntax arguments are typed in, so a result can be pasted back.
		/// </summary>
		internal static string Format(object value)
		{
			switch (value)
			{
				case null:
					return "void";
				case string s:
					return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t") + "\"";
				case bool b:
					return b ? "true" : "false";
				case double d:
					return d.ToString("R", CultureInfo.InvariantCulture);
				case ArrayList list:
					return "{" + String.Join(", ", list.Cast<object>().Select(Format)) + "}";
				case Array array:
					return "[" + String.Join(", ", array.Cast<object>().Select(Format)) + "]";
				default:
					return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
		}
	}
}
