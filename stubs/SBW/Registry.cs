// Stand-in for the SBW (Systems Biology Workbench) broker's module registry: one XML file per
// module in a folder, plus a ".port" file per module while it serves calls on loopback.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SBW
{
	/// <summary>A registered module: what ModuleImplementation's constructor and the Inspector's
	/// registration dialog give, and the services the module offers.</summary>
	public class ModuleInfo
	{
		public string Name;
		public string DisplayName;
		public LowLevel.ModuleManagementType ManagementType;
		public string CommandLine;
		public string Help;
		public ServiceInfo[] Services = new ServiceInfo[0];
	}

	/// <summary>A service of a module; Methods holds signature strings such as
	/// "double[][] simulate(double timeStart, double timeEnd, int samplePeriod)".</summary>
	public class ServiceInfo
	{
		public string Name;
		public string DisplayName;
		public string Category;
		public string Help;
		public string[] Methods = new string[0];
	}

	/// <summary>Errors of the broker: a module that is not registered or does not start, a missing
	/// service or method, or an exception thrown by the called method.</summary>
	public class SBWException : Exception
	{
		public SBWException(string message) : base(message) { }
	}

	public static class Registry
	{
		/// <summary>Environment variable naming the registry folder; unset, the folder is
		/// SBW/modules under the user's application-data folder.</summary>
		public const string FolderVariable = "SBW_REGISTRY";

		public static string Folder
		{
			get
			{
				string folder = Environment.GetEnvironmentVariable(FolderVariable);
				if (String.IsNullOrEmpty(folder))
					folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SBW", "modules");
				Directory.CreateDirectory(folder);
				return folder;
			}
		}

		static string FileOf(string module, string extension)
		{
			return Path.Combine(Folder, Uri.EscapeDataString(module) + extension);
		}

		public static ModuleInfo Read(string module)
		{
			string file = FileOf(module, ".xml");
			return File.Exists(file) ? FromXml(XElement.Load(file)) : null;
		}

		public static ModuleInfo[] ReadAll()
		{
			return Directory.GetFiles(Folder, "*.xml").OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => FromXml(XElement.Load(f))).ToArray();
		}

		public static void Write(ModuleInfo m)
		{
			var xml = new XElement("module",
				new XAttribute("name", m.Name),
				new XAttribute("displayName", m.DisplayName ?? ""),
				new XAttribute("managementType", m.ManagementType),
				new XAttribute("commandLine", m.CommandLine ?? ""),
				new XAttribute("help", m.Help ?? ""),
				m.Services.Select(s => new XElement("service",
					new XAttribute("name", s.Name),
					new XAttribute("displayName", s.DisplayName ?? ""),
					new XAttribute("category", s.Category ?? ""),
					new XAttribute("help", s.Help ?? ""),
					s.Methods.Select(sig => new XElement("method", sig)))));
			WriteReplacing(FileOf(m.Name, ".xml"), xml.ToString());
		}

		static ModuleInfo FromXml(XElement x)
		{
			return new ModuleInfo
			{
				Name = (string)x.Attribute("name"),
				DisplayName = (string)x.Attribute("displayName"),
				ManagementType = (LowLevel.ModuleManagementType)Enum.Parse(typeof(LowLevel.ModuleManagementType), (string)x.Attribute("managementType")),
				CommandLine = (string)x.Attribute("commandLine"),
				Help = (string)x.Attribute("help"),
				Services = x.Elements("service").Select(s => new ServiceInfo
				{
					Name = (string)s.Attribute("name"),
					DisplayName = (string)s.Attribute("displayName"),
					Category = (string)s.Attribute("category"),
					Help = (string)s.Attribute("help"),
					Methods = s.Elements("method").Select(e => e.Value).ToArray(),
				}).ToArray(),
			};
		}

		/// <summary>Writes beside the target and then moves, so readers never see half a file.</summary>
		static void WriteReplacing(string file, string text)
		{
			string temp = file + "." + System.Diagnostics.Process.GetCurrentProcess().Id + ".tmp";
			File.WriteAllText(temp, text);
			if (File.Exists(file))
				File.Delete(file);
			File.Move(temp, file);
		}

		/// <summary>Loopback port of the module's serving process, or 0 when none was recorded.</summary>
		internal static int ReadPort(string module)
		{
			string file = FileOf(module, ".port");
			int port;
			try { return File.Exists(file) && Int32.TryParse(File.ReadAllText(file).Trim(), out port) ? port : 0; }
			catch (IOException) { return 0; }
		}

		internal static void WritePort(string module, int port)
		{
			WriteReplacing(FileOf(module, ".port"), port.ToString());
		}

		internal static void DeletePort(string module, int port)
		{
			if (ReadPort(module) == port)
				File.Delete(FileOf(module, ".port"));
		}
	}
}
