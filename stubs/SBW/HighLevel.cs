// Stand-in for the SBW (Systems Biology Workbench) library's tool side, the part of the broker a
// tool talks to: list the registered modules, their services and method signatures, register a
// module, and call a method, starting the module from its recorded command line when it is not
// running.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SBW
{
	public static class HighLevel
	{
		/// <summary>True on Microsoft .NET, false on Mono.</summary>
		public static bool IsRunningOnNet
		{
			get { return Type.GetType("Mono.Runtime") == null; }
		}

		/// <summary>How long a module may take to start serving, or to register itself.</summary>
		public static TimeSpan StartTimeout = TimeSpan.FromSeconds(60);

		public static ModuleInfo[] GetModules()
		{
			return Registry.ReadAll();
		}

		public static ModuleInfo GetModule(string module)
		{
			ModuleInfo m = Registry.Read(module);
			if (m == null)
				throw new SBWException("module " + module + " is not registered");
			return m;
		}

		public static ServiceInfo[] GetServices(string module)
		{
			return GetModule(module).Services;
		}

		public static ServiceInfo GetService(string module, string service)
		{
			ServiceInfo s = GetServices(module).FirstOrDefault(x => x.Name == service);
			if (s == null)
				throw new SBWException("module " + module + " has no service " + service);
			return s;
		}

		/// <summary>Signature strings, e.g. "void loadSBML(string sbml)".</summary>
		public static string[] GetMethods(string module, string service)
		{
			return GetService(module, service).Methods;
		}

		/// <summary>Records a module under the given names (replacing an earlier entry of that
		/// name, whose services are kept), then runs its command line with -sbwregister so that
		/// the module adds its services.</summary>
		public static void RegisterModule(string name, string displayName, LowLevel.ModuleManagementType type, string commandLine, string help)
		{
			if (String.IsNullOrEmpty(name))
				throw new SBWException("a module needs a name");
			ModuleInfo old = Registry.Read(name);
			Registry.Write(new ModuleInfo
			{
				Name = name,
				DisplayName = displayName,
				ManagementType = type,
				CommandLine = commandLine,
				Help = help,
				Services = old == null ? new ServiceInfo[0] : old.Services,
			});
			if (String.IsNullOrEmpty(commandLine))
				return;
			using (Process p = Start(name, commandLine, "-sbwregister"))
				if (!p.WaitForExit((int)StartTimeout.TotalMilliseconds))
				{
					p.Kill();
					throw new SBWException("module " + name + " did not finish registering within " + StartTimeout.TotalSeconds + " s");
				}
		}

		/// <summary>Calls a method (its name, or its whole signature when names repeat) of a
		/// service; the module widens the arguments to the parameter types (int to double, int[]
		/// to double[] …). Returns null for void.</summary>
		public static object Call(string module, string service, string method, params object[] args)
		{
			using (TcpClient client = Connect(GetModule(module)))
			{
				var stream = client.GetStream();
				var writer = new BinaryWriter(stream);
				writer.Write("call");
				writer.Write(service);
				writer.Write(method);
				writer.Write(args.Length);
				foreach (object a in args)
					Wire.WriteValue(writer, a);
				writer.Flush();
				return Answer(module, new BinaryReader(stream));
			}
		}

		/// <summary>A value as a parameter type wants it, the way a call passes arguments: int to
		/// double, int[] to double[], int[][] to double[][], an empty object[] to any T[] ….
		/// Throws System.ArgumentException when that cannot be done.</summary>
		public static object Widen(object value, Type target)
		{
			return Wire.Widen(value, target);
		}

		/// <summary>Ends the module's serving process, if it runs.</summary>
		public static void StopModule(string module)
		{
			using (TcpClient client = TryConnect(module))
			{
				if (client == null)
					return;
				var writer = new BinaryWriter(client.GetStream());
				writer.Write("stop");
				writer.Flush();
				try { Answer(module, new BinaryReader(client.GetStream())); }
				catch (SBWException) { }
			}
		}

		static object Answer(string module, BinaryReader reader)
		{
			try
			{
				if (reader.ReadBoolean())
					return Wire.ReadValue(reader);
				throw new SBWException(reader.ReadString());
			}
			catch (IOException e)
			{
				throw new SBWException("module " + module + " broke off the call: " + e.Message);
			}
		}

		static TcpClient TryConnect(string module)
		{
			int port = Registry.ReadPort(module);
			if (port == 0)
				return null;
			try
			{
				return new TcpClient(IPAddress.Loopback.ToString(), port);
			}
			catch (SocketException)
			{
				return null;
			}
		}

		static TcpClient Connect(ModuleInfo m)
		{
			TcpClient client = TryConnect(m.Name);
			if (client != null)
				return client;
			if (String.IsNullOrEmpty(m.CommandLine))
				throw new SBWException("module " + m.Name + " is not running and has no command line");
			// Not disposed: its output goes on being read (and dropped) while the module runs.
			Process p = Start(m.Name, m.CommandLine);
			var clock = Stopwatch.StartNew();
			while (clock.Elapsed < StartTimeout)
			{
				if ((client = TryConnect(m.Name)) != null)
					return client;
				if (p.HasExited)
					throw new SBWException("module " + m.Name + " ended (exit code " + p.ExitCode + ") before serving");
				System.Threading.Thread.Sleep(50);
			}
			throw new SBWException("module " + m.Name + " did not start serving within " + StartTimeout.TotalSeconds + " s");
		}

		/// <summary>Starts a command line ("program" args, the program quoted when it has spaces),
		/// telling the module the name it is registered under. Its output is read and dropped, so
		/// that it never holds the caller's own output open.</summary>
		static Process Start(string name, string commandLine, params string[] extra)
		{
			List<string> words = SplitCommandLine(commandLine);
			if (words.Count == 0)
				throw new SBWException("module " + name + " has an empty command line");
			var info = new ProcessStartInfo(words[0], String.Join(" ", words.Skip(1).Select(Quote).Concat(extra)))
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
			};
			info.EnvironmentVariables[ModuleImplementation.NameVariable] = name;
			info.EnvironmentVariables[Registry.FolderVariable] = Registry.Folder;
			Process p;
			try
			{
				p = Process.Start(info);
			}
			catch (Exception e)
			{
				throw new SBWException("cannot start module " + name + " (" + commandLine + "): " + e.Message);
			}
			p.OutputDataReceived += (s, e) => { };
			p.ErrorDataReceived += (s, e) => { };
			p.BeginOutputReadLine();
			p.BeginErrorReadLine();
			return p;
		}

		static List<string> SplitCommandLine(string commandLine)
		{
			var words = new List<string>();
			var word = new StringBuilder();
			bool quoted = false, any = false;
			foreach (char c in commandLine)
			{
				if (c == '"')
				{
					quoted = !quoted;
					any = true;
				}
				else if (Char.IsWhiteSpace(c) && !quoted)
				{
					if (any)
						words.Add(word.ToString());
					word.Clear();
					any = false;
				}
				else
				{
					word.Append(c);
					any = true;
				}
			}
			if (any)
				words.Add(word.ToString());
			return words;
		}

		static string Quote(string word)
		{
			return word.Length > 0 && !word.Any(Char.IsWhiteSpace) ? word : "\"" + word + "\"";
		}
	}
}
