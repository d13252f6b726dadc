using System;
using System.Runtime.InteropServices;

// `plugin`: the capture host's part: it hands a plugin its adapter and calls every hook in the order of a session.
static class PluginExample
{
	// A plugin as a customer would write it: it handles a few hooks and leaves the rest to the base class.
	class SamplePlugin : PluginApiInterface
	{
		public override bool OnInitPlugin(string vendor, string app, string version) => vendor.Length > 0;
		public override bool OnFieldContentChanged(int docIndex, string fieldId, string content) => content.Length > 0;
		public override bool OnCustomAction(string actionId) => actionId == "lookup";
		public override bool OnUninitPlugin() => true;
	}

	public static unsafe int Run(string[] args)
	{
		PluginApiInterface plugin = new SamplePlugin();
		PluginAdapter* adapter = (PluginAdapter*)Marshal.AllocHGlobal(sizeof(PluginAdapter));
		adapter->Id = 1;
		plugin.setAdapter(adapter);
		Print("OnInitPlugin", plugin.OnInitPlugin("Vendor", "Capture", "1.0"));
		Print("OnStartIntegrationExport", plugin.OnStartIntegrationExport());
		Print("OnStartFileExport", plugin.OnStartFileExport("/tmp/export", "xml"));
		Print("OnEndExport", plugin.OnEndExport(0));
		Print("OnExportAborted", plugin.OnExportAborted());
		Print("OnFieldFirstEnter", plugin.OnFieldFirstEnter(0, "InvoiceNo"));
		Print("OnFieldEnter", plugin.OnFieldEnter(0, "InvoiceNo"));
		Print("OnFieldContentChanged", plugin.OnFieldContentChanged(0, "InvoiceNo", "INV-1"));
		Print("OnFieldExit", plugin.OnFieldExit(0, "InvoiceNo"));
		Print("OnNextField", plugin.OnNextField(0, "InvoiceNo"));
		Print("OnFunctionKey", plugin.OnFunctionKey(1));
		Print("OnCurrentPageChanged", plugin.OnCurrentPageChanged(0, 1));
		Print("OnCurrentDocumentChanged", plugin.OnCurrentDocumentChanged(1));
		Print("OnDocumentValidityChanged", plugin.OnDocumentValidityChanged(1, 1));
		Print("OnDocumentFinished", plugin.OnDocumentFinished(1));
		Print("OnCustomExport", plugin.OnCustomExport("csv"));
		Print("OnCustomAction", plugin.OnCustomAction("lookup"));
		Print("OnUninitPlugin", plugin.OnUninitPlugin());
		Marshal.FreeHGlobal((IntPtr)adapter);
		Console.WriteLine("field flags Required|Hidden = " + (int)(FieldFlag.Required | FieldFlag.Hidden));
		return 0;
	}

	static void Print(string hook, bool answer) => Console.WriteLine(hook + " -> " + answer);
}
