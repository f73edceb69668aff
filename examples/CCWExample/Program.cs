using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CCWExample
{
	/// <summary>
	/// Does the native eDS programs' part: creates the class that implements CCWInterface by its
	/// ProgId and calls the members named on the command line, late bound, each followed by its
	/// arguments, printing what each returns. For example:
	///   CreateMessageForm lbMessageTitle lbRetryFormTitle COMMON stRetryForm COMMON WARNING "RETRY, CANCEL" ShowMessageForm CloseMessageForm
	/// </summary>
	static class Program
	{
		const string ProgId = "TordeRio.EDS.Windows.Forms.CCWForms";

		[STAThread]
		static int Main(string[] args)
		{
			Assembly library = Assembly.Load("TordeRio.EDS.Windows.Forms");
			Type type = library.GetTypes().First(t => t.GetCustomAttributes(typeof(System.Runtime.InteropServices.ProgIdAttribute), false)
				.Cast<System.Runtime.InteropServices.ProgIdAttribute>().Any(p => p.Value == ProgId));
			object ccw = Activator.CreateInstance(type);
			Dictionary<string, MethodInfo> members = type.GetMethods().ToDictionary(m => m.Name);
			for (int i = 0; i < args.Length; )
			{
				MethodInfo member;
				if (!members.TryGetValue(args[i], out member))
				{
					Console.Error.WriteLine("no member " + args[i]);
					return 1;
				}
				ParameterInfo[] parameters = member.GetParameters();
				object[] values = new object[parameters.Length];
				for (int p = 0; p < parameters.Length; p++)
				{
					values[p] = Convert(parameters[p].ParameterType, args[i + 1 + p]);
				}
				object result = type.InvokeMember(member.Name, BindingFlags.InvokeMethod, null, ccw, values);
				Console.WriteLine(member.Name + Describe(result));
				i += 1 + parameters.Length;
			}
			return 0;
		}

		static object Convert(Type type, string text)
		{
			if (type == typeof(IntPtr)) return new IntPtr(long.Parse(text));
			if (type.IsEnum) return Enum.Parse(type, text);
			return System.Convert.ChangeType(text, type);
		}

		static string Describe(object result)
		{
			if (result == null) return "";
			Type type = result.GetType();
			return ": " + type.GetField("ACTION").GetValue(result) + " " + type.GetField("szCommand").GetValue(result);
		}
	}
}
