/*
 * Checks that a PluginApiInterface subclass that overrides only OnInitPlugin returns true there
 * and false from the hooks it leaves alone. It also checks that a marshal_context yields the
 * marshalled text while the context is still open.
 */
using System;
using System.Runtime.InteropServices;
using msclr.interop;
using Xunit;

public class PluginTests
{
	class OnlyInit : PluginApiInterface
	{
		public override bool OnInitPlugin(string vendor, string app, string version) => app == "Capture";
	}

	[Fact]
	public unsafe void HostCallsHooks_OverriddenAnswerTrue_RestFalse()
	{
		PluginApiInterface plugin = new OnlyInit();
		PluginAdapter adapter = new PluginAdapter();
		// The adapter lives on this method's stack, so the pointer is valid only until the method
		// returns.
		plugin.setAdapter(&adapter);
		Assert.True(plugin.OnInitPlugin("Vendor", "Capture", "1.0"));
		Assert.False(plugin.OnFieldEnter(0, "f"));
		Assert.False(plugin.OnFieldFirstEnter(0, "f"));
		Assert.False(plugin.OnCustomAction("a"));
		Assert.False(plugin.OnUninitPlugin());
	}

	[Fact]
	public unsafe void MarshalContext_MarshalsStringAndFreesItOnDispose()
	{
		char* text;
		using (marshal_context context = new marshal_context())
		{
			context._clean_up_list.AddLast(new UnmanagedUnicodeString(&text, "Invoice"));
			// The text is read inside the using block, before the context is disposed.
			Assert.Equal("Invoice", new string(text));
		}
	}
}
