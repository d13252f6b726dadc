using System;
using System.IO;

// What the document examples share: writing a sample input file, and the drawing trace they leave and print.
static class FilterRun
{
	// `NAME sample FILE` writes the sample input with write; true when args asked for that.
	public static bool WroteSample(string[] args, Action<string> write)
	{
		if (args.Length != 2 || args[0] != "sample")
			return false;
		write(args[1]);
		Console.WriteLine("written: " + args[1] + " (" + new FileInfo(args[1]).Length + " bytes)");
		return true;
	}

	// The trace file: TOOLKIT_TRACE, else `beside` + ".trace.txt" (set for the native stand-in), emptied for this run.
	public static string StartTrace(string beside)
	{
		string trace = Environment.GetEnvironmentVariable("TOOLKIT_TRACE");
		if (trace == null)
			Environment.SetEnvironmentVariable("TOOLKIT_TRACE", trace = beside + ".trace.txt");
		File.Delete(trace);
		return trace;
	}

	public static void PrintTrace(string trace)
	{
		if (trace != null && File.Exists(trace))
			foreach (string line in File.ReadAllLines(trace))
				Console.WriteLine("trace| " + line);
	}
}
