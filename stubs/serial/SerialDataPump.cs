// Stands in for the serial driver's receive notification: Mono never raises
// SerialPort.DataReceived. On Mono this pump polls the open SerialPorts held by the open forms (their
// own fields, and the fields of the program's objects they hold, e.g. a communication component or an
// embedded control, up to three levels) and raises each port's existing DataReceived handlers through
// SerialPort's internal OnDataReceived, once per arrival, on its own thread as .NET raises the event on
// a worker thread. A port that holds unread bytes is served again, as Windows raises the event again
// while data waits: at once when the count changed, else every RetryMs (the handler may have left the
// bytes for a whole frame, or read them all while the line refilled its full input queue to the same
// count). Program.Main calls Start(); tests start it themselves (tests/Helpers/DeviceStandIn.cs).
// A form is seen once it is shown (Application.OpenForms).
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

public static class SerialDataPump
{
	const int PollMs = 10, Depth = 3, RetryMs = 100;

	static Thread thread;
	static readonly Dictionary<Type, FieldInfo[]> fieldsOf = new Dictionary<Type, FieldInfo[]>();
	// per port: the bytes waiting after its handler last ran (-1 = raise again: the handler took
	// some) and when it ran
	sealed class Served { public int Waiting, Tick; }
	static readonly ConditionalWeakTable<SerialPort, Served> served = new ConditionalWeakTable<SerialPort, Served>();
	static MethodInfo onDataReceived;

	public static void Start()
	{
		lock (fieldsOf)
		{
			if (thread != null || Type.GetType("Mono.Runtime") == null) return;
			onDataReceived = typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.Instance | BindingFlags.NonPublic,
				null, new[] { typeof(SerialDataReceivedEventArgs) }, null);
			thread = new Thread(Pump) { IsBackground = true, Name = "SerialDataPump" };
			thread.Start();
		}
	}

	static void Pump()
	{
		ConstructorInfo argsCtor = typeof(SerialDataReceivedEventArgs).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
			null, new[] { typeof(SerialData) }, null);
		object[] chars = { argsCtor.Invoke(new object[] { SerialData.Chars }) };
		while (true)
		{
			Thread.Sleep(PollMs);
			foreach (SerialPort port in OpenPorts())
			{
				try
				{
					Served last = served.GetOrCreateValue(port);
					int n = port.IsOpen ? port.BytesToRead : 0;
					if (n == 0) { last.Waiting = 0; continue; }
					if (n == last.Waiting && Environment.TickCount - last.Tick < RetryMs) continue;
					onDataReceived.Invoke(port, chars);
					last.Tick = Environment.TickCount;
					int m = port.IsOpen ? port.BytesToRead : 0;
					last.Waiting = m > 0 && m < n ? -1 : m;
				}
				catch (Exception e)
				{
					// a handler's fault or a port closed meanwhile: .NET would lose that event too
					Console.Error.WriteLine("SerialDataPump: " + (e.InnerException ?? e).Message);
				}
			}
		}
	}

	static List<SerialPort> OpenPorts()
	{
		var ports = new List<SerialPort>();
		Form[] forms;
		try
		{
			FormCollection open = Application.OpenForms;
			forms = new Form[open.Count];
			for (int i = 0; i < forms.Length; i++) forms[i] = open[i];
		}
		catch (Exception) { return ports; } // the collection changed while copied: next poll
		var seen = new HashSet<object>(new SameObject());
		foreach (Form f in forms) Collect(f, 0, ports, seen);
		return ports;
	}

	static void Collect(object o, int depth, List<SerialPort> ports, HashSet<object> seen)
	{
		if (o == null || !seen.Add(o)) return;
		foreach (FieldInfo f in FieldsOf(o.GetType()))
		{
			object v = f.GetValue(o);
			SerialPort port = v as SerialPort;
			if (port != null) { if (port.IsOpen) ports.Add(port); }
			else if (depth < Depth) Collect(v, depth + 1, ports, seen);
		}
	}

	// The instance fields, declared by the program's own classes, that hold a SerialPort or another
	// object of the program's own classes (framework classes are not searched).
	static FieldInfo[] FieldsOf(Type type)
	{
		lock (fieldsOf)
		{
			FieldInfo[] r;
			if (fieldsOf.TryGetValue(type, out r)) return r;
			var list = new List<FieldInfo>();
			for (Type t = type; t != null && !t.Assembly.GlobalAssemblyCache; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (typeof(SerialPort).IsAssignableFrom(f.FieldType)
						|| (f.FieldType.IsClass && !f.FieldType.Assembly.GlobalAssemblyCache))
						list.Add(f);
			return fieldsOf[type] = list.ToArray();
		}
	}

	sealed class SameObject : IEqualityComparer<object>
	{
		bool IEqualityComparer<object>.Equals(object a, object b) { return ReferenceEquals(a, b); }
		public int GetHashCode(object o) { return RuntimeHelpers.GetHashCode(o); }
	}
}
