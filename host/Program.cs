using System;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// dotnet run --project host -- [--platform Android|IPhonePlayer|LinuxEditor] [--screen 1280x720] [--prefs FILE]
	/// Starts the game at its first scene and reads the player's commands from standard input.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			RuntimePlatform platform = RuntimePlatform.Android;
			int width = 1280, height = 720;
			string prefs = null;
			for (int i = 0; i < args.Length; i++)
			{
				string value = i + 1 < args.Length ? args[i + 1] : "";
				switch (args[i])
				{
					case "--platform":
						if (!Enum.TryParse(value, out platform)) return Usage("unknown platform " + value);
						i++;
						break;
					case "--screen":
						string[] size = value.Split('x');
						if (size.Length != 2 || !int.TryParse(size[0], out width) || !int.TryParse(size[1], out height)) return Usage("screen is WIDTHxHEIGHT");
						i++;
						break;
					case "--prefs":
						prefs = value;
						i++;
						break;
					default:
						return Usage("unknown option " + args[i]);
				}
			}
			new Session(Console.Out, Console.Error, prefs, platform, width, height).Run(Console.In);
			return 0;
		}

		static int Usage(string problem)
		{
			Console.Error.WriteLine(problem);
			Console.Error.WriteLine("usage: host [--platform Android|IPhonePlayer|LinuxEditor] [--screen 1280x720] [--prefs FILE]");
			return 2;
		}
	}
}
