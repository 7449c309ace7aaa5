using System;
using System.IO;
using com.belmevo.qt.core;
using com.belmevo.qt.gui;
using libSbl2SBML;
using LibQtHelper.Controls;
using LibQtSBMLExtension;
using SimulationToolAPI.Utils;

namespace JarnacLiteQt
{
	/// <summary>
	/// The editor window: a Jarnac script and the SBML model made from it, the simulation plot, the
	/// network of a model that holds a layout, and the messages. Keys come through the event filter:
	/// F5 simulates (on the script page the script is converted to SBML first), Ctrl+S saves.
	/// </summary>
	public class MainWindow : QTabWidget
	{
		public const int ScriptPage = 0, SBMLPage = 1, SimulationPage = 2, NetworkPage = 3, MessagesPage = 4;

		private string scriptFile;
		private string sbmlFile;

		public MainWindow() : base(null)
		{
			setWindowTitle("JarnacLite");
			resize(800, 600);
			Script = new QTextEdit(this);
			SBML = new QTextEdit(this);
			Plot = new QZedGraphWidget(this);
			Network = new LayoutView(this, this);
			Messages = new QTextEdit(this);
			addTab(Script, "Script");
			addTab(SBML, "SBML");
			addTab(Plot, "Simulation");
			addTab(Network, "Network");
			addTab(Messages, "Messages");
		}

		public QTextEdit Script { get; private set; }
		public QTextEdit SBML { get; private set; }
		public QZedGraphWidget Plot { get; private set; }
		public LayoutView Network { get; private set; }
		public QTextEdit Messages { get; private set; }

		/// <summary>
		/// Opens an SBML file as the current model, any other file as the script.
		/// </summary>
		public void openFile(string fileName)
		{
			string text = File.ReadAllText(fileName);
			if (text.Contains("<sbml"))
			{
				sbmlFile = fileName;
				LoadSBML(text);
			}
			else
			{
				scriptFile = fileName;
				sbmlFile = Path.ChangeExtension(fileName, ".xml");
				Script.setPlainText(text);
				setCurrentIndex(ScriptPage);
			}
			setWindowTitle("JarnacLite - " + Path.GetFileName(fileName));
		}

		/// <summary>
		/// Makes the model the current one and shows its network when it holds a layout.
		/// </summary>
		public void LoadSBML(string sbml)
		{
			SBML.setPlainText(sbml);
			QGraphicsScene scene = LayoutUtil.LoadGraphicFromLayout(sbml);
			Network.setScene(scene);
			setCurrentIndex(scene.items().size() > 0 ? NetworkPage : SBMLPage);
		}

		/// <summary>
		/// The model as SBML; on the script page the script is converted first.
		/// </summary>
		public string GetSBML()
		{
			if (currentIndex() == ScriptPage)
				LoadSBML(TModel.ConvertToSBML(Script.toPlainText()));
			return SBML.toPlainText();
		}

		/// <summary>
		/// Simulates the model with RoadRunner and plots every floating species against time.
		/// </summary>
		public void Simulate()
		{
			try
			{
				RoadRunner simulator = new RoadRunner();
				simulator.loadSBML(GetSBML());
				string[] headers = (string[])simulator.getSelectionList().ToArray(typeof(string));
				Plot.SetGraph(simulator.simulate(), headers);
				Plot.UpdateImage();
				setCurrentIndex(SimulationPage);
			}
			catch (SBLException e)
			{
				ShowMessage("Line " + e.LineNumber + ": " + e.Message);
			}
			catch (Exception e)
			{
				ShowMessage(e.Message);
			}
		}

		/// <summary>
		/// Writes the script and the SBML model to the files they came from; a script's model, converted
		/// from the saved script, goes beside it, and none when the script does not convert.
		/// </summary>
		public void Save()
		{
			if (scriptFile != null)
			{
				File.WriteAllText(scriptFile, Script.toPlainText());
				try
				{
					LoadSBML(TModel.ConvertToSBML(Script.toPlainText()));
				}
				catch (SBLException e)
				{
					ShowMessage("Line " + e.LineNumber + ": " + e.Message);
					return;
				}
			}
			if (sbmlFile != null && SBML.toPlainText().Length > 0)
				File.WriteAllText(sbmlFile, SBML.toPlainText());
			ShowMessage(sbmlFile == null ? "Nothing to save: no file is open." : "Saved.");
		}

		private void ShowMessage(string message)
		{
			Messages.setPlainText(message);
			setCurrentIndex(MessagesPage);
		}

		public override bool eventFilter(QObject watched, QEvent e)
		{
			QKeyEvent key = e as QKeyEvent;
			if (key == null)
				return false;
			if (key.key() == (int)Qt.Key.Key_F5)
				Simulate();
			else if (key.key() == 'S' && key.modifiers().value() == Qt.KeyboardModifier.ControlModifier.value())
				Save();
			else
				return false;
			return true;
		}
	}
}
