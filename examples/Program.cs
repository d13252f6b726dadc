using System;
using System.Linq;

// The examples program: one subcommand a part, each doing its host's part and printing what came back.
static class Program
{
	static int Main(string[] args)
	{
		string command = args.Length > 0 ? args[0] : "";
		string[] rest = args.Length > 0 ? args.Skip(1).ToArray() : args;
		switch (command)
		{
			case "plugin": return PluginExample.Run(rest);
			case "xlsx": return XlsxExample.Run(rest);
			case "erp": return ErpExample.Run(rest);
			case "pptx": return PptxExample.Run(rest);
			case "docx-write": return DocxWriteExample.Run(rest);
			case "docx": return DocxExample.Run(rest);
			default:
				Console.Error.WriteLine("usage: Examples.exe plugin | erp | docx-write | pptx | xlsx | docx ... (see README)");
				return 2;
		}
	}
}
