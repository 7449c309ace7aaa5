// Stand-in for the SBW (Systems Biology Workbench) library's module side: a program describes
// itself and its services, is recorded in the registry (Registry.cs), and serves calls on
// loopback (127.0.0.1), one connection per call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace SBW
{
	public class ModuleImplementation
	{
		/// <summary>Set by the broker (HighLevel) on a module it starts: the name the module was
		/// registered under. The registration's own fields then stand; only the services come
		/// from the module.</summary>
		public const string NameVariable = "SBW_MODULE_NAME";

		readonly ModuleInfo info;
		readonly Dictionary<string, object> implementations = new Dictionary<string, object>();
		readonly List<ServiceInfo> services = new List<ServiceInfo>();

		public ModuleImplementation(string uniqueName, string displayName, LowLevel.ModuleManagementType type, string help)
		{
			info = new ModuleInfo { Name = uniqueName, DisplayName = displayName, ManagementType = type, Help = help };
		}

		/// <summary>Offers the public methods of implementation whose types SBW can carry.</summary>
		public void addService(string serviceName, string displayName, string category, string help, ref object implementation)
		{
			implementations[serviceName] = implementation;
			services.Add(new ServiceInfo
			{
				Name = serviceName,
				DisplayName = displayName,
				Category = category,
				Help = help,
				Methods = MethodsOf(implementation).Select(m => m.Key).ToArray(),
			});
		}

		/// <summary>Records the module; with -sbwregister returns then, else serves calls until the
		/// process ends.</summary>
		public void run(string[] args)
		{
			if (Register(args))
				Serve(Listen());
		}

		/// <summary>Records the module; with -sbwregister the process then ends, else it serves
		/// calls in the background.</summary>
		public void EnableServices(string[] args)
		{
			if (!Register(args))
				Environment.Exit(0);
			TcpListener listener = Listen();
			new Thread(() => Serve(listener)) { IsBackground = true, Name = "SBW services" }.Start();
		}

		string RegisteredName
		{
			get { return Environment.GetEnvironmentVariable(NameVariable) ?? info.Name; }
		}

		/// <summary>Writes the registry entry; false when the arguments ask only for that.</summary>
		bool Register(string[] args)
		{
			ModuleInfo existing = Environment.GetEnvironmentVariable(NameVariable) == null ? null : Registry.Read(RegisteredName);
			ModuleInfo entry = existing ?? new ModuleInfo
			{
				Name = RegisteredName,
				DisplayName = info.DisplayName,
				ManagementType = info.ManagementType,
				Help = info.Help,
				CommandLine = OwnCommandLine(),
			};
			entry.Services = services.ToArray();
			Registry.Write(entry);
			return !args.Contains("-sbwregister");
		}

		/// <summary>The command that starts this program; empty when it is not one (a module
		/// inside a test host has no entry assembly).</summary>
		static string OwnCommandLine()
		{
			Assembly entry = Assembly.GetEntryAssembly();
			if (entry == null)
				return "";
			string exe = "\"" + entry.Location + "\"";
			return HighLevel.IsRunningOnNet ? exe : "mono " + exe;
		}

		static TcpListener Listen()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			return listener;
		}

		void Serve(TcpListener listener)
		{
			string name = RegisteredName;
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			Registry.WritePort(name, port);
			AppDomain.CurrentDomain.ProcessExit += (s, e) => Registry.DeletePort(name, port);
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				ThreadPool.QueueUserWorkItem(_ => Answer(client));
			}
		}

		void Answer(TcpClient client)
		{
			using (client)
			using (var stream = client.GetStream())
			using (var reader = new BinaryReader(stream))
			using (var writer = new BinaryWriter(stream))
			{
				string op = reader.ReadString();
				if (op == "stop")
				{
					writer.Write(true);
					Wire.WriteValue(writer, null);
					writer.Flush();
					Environment.Exit(0);
				}
				string service = reader.ReadString(), method = reader.ReadString();
				object[] args = new object[reader.ReadInt32()];
				for (int i = 0; i < args.Length; i++)
					args[i] = Wire.ReadValue(reader);
				object result;
				try
				{
					result = Invoke(service, method, args);
				}
				catch (Exception e)
				{
					while (e is TargetInvocationException && e.InnerException != null)
						e = e.InnerException;
					writer.Write(false);
					writer.Write(e.Message);
					return;
				}
				var answer = new MemoryStream();
				try
				{
					Wire.WriteValue(new BinaryWriter(answer), result);
				}
				catch (SBWException e)
				{
					writer.Write(false);
					writer.Write(e.Message);
					return;
				}
				writer.Write(true);
				writer.Write(answer.ToArray());
			}
		}

		/// <summary>method is a name or a whole signature; arguments are widened to the
		/// parameter types.</summary>
		object Invoke(string service, string method, object[] args)
		{
			object implementation;
			if (!implementations.TryGetValue(service, out implementation))
				throw new SBWException("module " + RegisteredName + " has no service " + service);
			string wanted = method.Trim();
			var candidates = MethodsOf(implementation)
				.Where(m => wanted.Contains("(") ? m.Key == wanted : m.Value.Name == wanted && m.Value.GetParameters().Length == args.Length)
				.Select(m => m.Value).ToList();
			if (candidates.Count == 0)
				throw new SBWException("service " + service + " of module " + RegisteredName + " has no method " + method + " taking " + args.Length + " argument(s)");
			Exception mismatch = null;
			foreach (MethodInfo m in candidates)
			{
				ParameterInfo[] parameters = m.GetParameters();
				if (parameters.Length != args.Length)
					throw new SBWException(method + " takes " + parameters.Length + " argument(s), not " + args.Length);
				object[] widened = new object[args.Length];
				try
				{
					for (int i = 0; i < args.Length; i++)
						widened[i] = Wire.Widen(args[i], parameters[i].ParameterType);
				}
				catch (Exception e)
				{
					mismatch = e;
					continue;
				}
				return m.Invoke(implementation, widened);
			}
			throw new SBWException("arguments do not fit " + method + ": " + mismatch.Message);
		}

		static IEnumerable<KeyValuePair<string, MethodInfo>> MethodsOf(object implementation)
		{
			return implementation.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
				.Where(m => !m.IsSpecialName && m.DeclaringType != typeof(object))
				.Select(m => new KeyValuePair<string, MethodInfo>(Wire.Signature(m), m))
				.Where(m => m.Key != null);
		}
	}
}
