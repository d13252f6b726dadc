/*
 * Static helpers that bridge a native host and Open XML document reading. One group manages module
 * startup and teardown: InitializeModule counts the domain into bu and keeps a failure message in
 * a GCHandle stored in a native buffer, and OnDomainUnload, CleanupOnFailure and
 * NativeExitCallback undo that count and reset the flags read by ShouldInitialize and
 * CanRunManagedCode. A second group turns attribute strings (colors, hex digits, measures, border
 * names, on/off values) into numbers, with lengths scaled by DocxInfo.pageDPI. The rest test
 * paragraph shapes, copy strings and package properties into fixed native buffers, and free
 * GCHandles held in native records.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO.Packaging;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;
using CrtSupport;
using DocXFilter;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

internal partial class Module1
{
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CanRunManagedCode()
	{
		// False only while __native_vcclrit_reason is still uint.MaxValue and
		// __native_dllmain_reason is exactly 0 or 1; any other combination allows managed code.
		return __native_dllmain_reason == uint.MaxValue || __native_vcclrit_reason != uint.MaxValue || (__native_dllmain_reason != 1u && __native_dllmain_reason != 0u);
	}

	/// <summary>
	/// Ignores the cookie and returns 0.
	/// </summary>
	internal unsafe static int NoOpCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShouldInitialize()
	{
		// True when jg() holds and br is unset, or when jh() holds, bt is unset and native startup
		// is still uninitialized; NativeExitCallback clears br and bt, so the check can pass again
		// after an exit.
		return (jg() && !br) || (jh() && !bt && __native_startup_state == __enative_startup_state.__uninitialized);
	}

	/// <summary>
	/// OnDomainUnload returns early while bj is 0, so after this reset an unload does nothing until
	/// bj is set again.
	/// </summary>
	internal static void ResetInitializedFlag()
	{
		bj = 0;
	}

	internal static void ResetExitHandledFlag()
	{
		// Clearing az reopens the Interlocked.Exchange guard in OnDomainUnload, letting the next
		// unload run its callbacks once more.
		az = 0;
	}

	internal static void ResetDomainFlag()
	{
		be = false;
	}

	internal static void ResetFirstProgressState()
	{
		bm = Progress.State.Uninitialized;
	}

	internal static void ResetSecondProgressState()
	{
		bh = Progress.State.Uninitialized;
	}

	internal static void ResetThirdProgressState()
	{
		bp = Progress.State.Uninitialized;
	}

	internal static void ResetFourthProgressState()
	{
		bc = Progress.State.Uninitialized;
	}

	internal unsafe static void ReportDefaultDomainInitFailure(LanguageSupport* pLpImpl)
	{
		// The message is stored before the call so that, if jj fails, the catch in
		// InitializeModule reads this text back through GetHandleMessage.
		SetHandleMessage((byte*)pLpImpl, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		jj();
	}

	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadHandler(LanguageSupport* pLpImpl)
	{
		// The stored text labels a failure during this registration; OnDomainUnload is the handler
		// passed to yy.
		SetHandleMessage((byte*)pLpImpl, "The C++ module failed to load during registration for the unload events.\n");
		yy(OnDomainUnload);
	}

	internal static void RunAppExitCallbacks()
	{
		_app_exit_callback();
	}

	internal unsafe static int NativeExitCallback(void* cookie)
	{
		// br is cleared after _exit_callback, and bt only at the very end, so ShouldInitialize
		// stays false for the whole exit sequence.
		_exit_callback();
		br = false;
		if (bx)
		{
			// Only when bx is set does the C runtime get torn down; the startup state then goes
			// back to uninitialized so a later ShouldInitialize can pass.
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			bx = false;
		}
		bt = false;
		return 0;
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void OnDomainUnload(object source, EventArgs arguments)
	{
		// Skips the work when bj is 0; the exchange lets only the first caller with az still 0
		// through, so a second unload does not decrement bu again.
		if (bj == 0 || Interlocked.Exchange(ref az, 1) != 0)
		{
			return;
		}
		// bu counts domains that completed the increment in InitializeModule; only the caller that
		// takes it to zero runs ka.
		bool isAllDomainsHavingProcessExit = Interlocked.Decrement(ref bu) == 0;
		_app_exit_callback();
		if (isAllDomainsHavingProcessExit)
		{
			ka();
		}
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void CleanupOnFailure(LanguageSupport* pLpImpl, Exception innerException)
	{
		try
		{
			// Undoes the increment made in InitializeModule, so a domain that failed to start does
			// not keep ka from running.
			bool isAllDomainsHavingProcessExit = Interlocked.Decrement(ref bu) == 0;
			RunAppExitCallbacks();
			if (isAllDomainsHavingProcessExit)
			{
				ka();
			}
		}
		catch (Exception ex)
		{
			// Any exception raised during this cleanup goes to yx together with the original
			// startup failure.
			yx(innerException, ex);
		}
		catch
		{
			yx(innerException, null);
		}
	}

	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void InitializeModule(LanguageSupport* pLpImpl)
	{
		bool entered = false;
		// The increment sits in the finally of an empty try inside a constrained region, so a
		// thread abort cannot land between raising bu and setting entered.
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleMessage((byte*)pLpImpl, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref bu);
				entered = true;
			}
			jx(pLpImpl);
		}
		catch (Exception ex)
		{
			// CleanupOnFailure runs only if bu was actually incremented; otherwise the decrement
			// would unbalance the count.
			if (entered)
			{
				CleanupOnFailure(pLpImpl, ex);
			}
			// Reports whatever message was stored last, so the text shows which step failed, then
			// hands the exception to yv.
			yv(GetHandleMessage((byte*)pLpImpl), ex);
		}
		catch
		{
			if (entered)
			{
				CleanupOnFailure(pLpImpl, null);
			}
			yv(GetHandleMessage((byte*)pLpImpl), null);
		}
	}

	internal unsafe static LanguageSupport* InitLanguageSupport(LanguageSupport* pLpImpl)
	{
		// The caller's buffer must be able to hold a 32-bit handle value; DestroyLanguageSupport
		// must be called later to free it.
		AllocHandle((byte*)pLpImpl);
		return pLpImpl;
	}

	internal unsafe static void DestroyLanguageSupport(LanguageSupport* pLpImpl)
	{
		FreeHandle((byte*)pLpImpl);
	}

	[DebuggerStepThrough]
	internal unsafe static byte* AllocHandle(byte* pLpImpl)
	{
		*(int*)pLpImpl = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
		return pLpImpl;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(byte* pLpImpl)
	{
		// Zeroing the slot after Free leaves no stale handle value in the buffer.
		GCHandle gCHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)pLpImpl));
		gCHandle.Free();
		*(int*)pLpImpl = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static byte* SetHandleMessage(byte* pLpImpl, string t)
	{
		GCHandle gCHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)pLpImpl));
		gCHandle.Target = t;
		return pLpImpl;
	}

	internal unsafe static string GetHandleMessage(byte* pLpImpl)
	{
		GCHandle gCHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)pLpImpl));
		// Returns null if no message has been stored since AllocHandle.
		return (string)gCHandle.Target;
	}

	[DebuggerStepThrough]
	internal unsafe static ValueType GetAppDomainHandle()
	{
		if (cf == null)
		{
			return null;
		}
		// Boxes the GCHandle rebuilt from cf; returns null when cf is null.
		return (ValueType)GCHandle.FromIntPtr(new IntPtr(cf));
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasAppDomainObject()
	{
		return kn() != null;
	}

	[DebuggerStepThrough]
	internal unsafe static void AddAppDomainReference()
	{
		// When kn() finds no object, a fresh one is passed to km and the counter restarts at 0, so
		// the first reference leaves cg at 1.
		if (!HasAppDomainObject())
		{
			object value = new object();
			cf = null;
			km(value);
			cg = 0;
		}
		cg++;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureAppDomainObject()
	{
		AddAppDomainReference();
		// Adds a reference first, so each true result must be balanced by a later
		// ReleaseAppDomainReference.
		return HasAppDomainObject();
	}

	[DebuggerStepThrough]
	internal static void ReleaseAppDomainReference()
	{
		cg--;
		// ko runs only when the last reference is released.
		if (cg == 0)
		{
			ko();
		}
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		// Allocates a 128-byte block and records a capacity of 32, which is four bytes per slot;
		// cd and ce get the same encoded pointer. The result is 1 only on success, 0 otherwise.
		if (EnsureAppDomainObject() == flag)
		{
			IntPtr p = Marshal.AllocHGlobal(128);
			cd = (delegate*<void>*)_encode_pointer(p.ToPointer());
			ce = cd;
			cc = 32u;
			result = 1;
		}
		return result;
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool flag = true;
		// Does the same setup for the app-domain list, but returns 1 even when
		// EnsureAppDomainObject fails.
		if (EnsureAppDomainObject() == flag)
		{
			IntPtr p = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(p.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		// The pointer value is read as a metadata token, resolved to a method in this module, and
		// its native entry point is returned.
		return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)(void*)methodToken).GetFunctionPointer().ToPointer();
	}

	internal static int ParseRoundedInt(string text)
	{
		if (text.Length < 1)
		{
			return 0;
		}
		double value = Convert.ToDouble(text);
		return Convert.ToInt32(value);
	}

	internal static BorderValues ParseBorderValue(string str)
	{
		// Comparison is case-sensitive; any name not listed, including a different casing, falls
		// back to Single.
		if (str.Equals("single"))
		{
			return BorderValues.Single;
		}
		if (str.Equals("dashed"))
		{
			return BorderValues.Dashed;
		}
		if (str.Equals("dotted"))
		{
			return BorderValues.Dotted;
		}
		if (str.Equals("dashDotStroked"))
		{
			return BorderValues.DashDotStroked;
		}
		return BorderValues.Single;
	}

	internal static int ParseHexInt(string text)
	{
		// Builds the value digit by digit with the highest power first: for "1A", 1*16 + 10*1 =
		// 26. A character outside the tested ranges adds 0 but still uses up a digit position.
		int value = 0;
		char[] chars = text.ToCharArray();
		int index = 0;
		int length = chars.Length;
		if (length > 0)
		{
			int power = length - 1;
			while (true)
			{
				byte digit = 0;
				char c = chars[index];
				if (c >= '0' && c <= ':')
				{
					digit = (byte)(c - 48);
				}
				else if (c >= 'A' && c <= 'F')
				{
					digit = (byte)(c - 55);
				}
				else if (c >= 'a' && c <= 'f')
				{
					digit = (byte)(c - 87);
				}
				value += (int)(PowerInt(16.0, power) * (uint)digit);
				index++;
				power--;
				if (index >= length)
				{
					break;
				}
			}
		}
		return value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsHexDigit([MarshalAs(UnmanagedType.U2)] char c)
	{
		int letterA = Convert.ToInt32('A');
		int digitZero = Convert.ToInt32('0');
		// Upper-casing first means one range check covers both 'a'-'f' and 'A'-'F'.
		c = char.ToUpper(c);
		int code = Convert.ToInt32(c);
		if (code >= letterA && code < letterA + 6)
		{
			return true;
		}
		if (code >= digitZero && code < digitZero + 10)
		{
			return true;
		}
		return false;
	}

	internal static byte[] HexStringToBytes(string hexString)
	{
		string text = "";
		int index = 0;
		// Non-hex characters are dropped, so "1A-2B" becomes "1A2B".
		if (0 < hexString.Length)
		{
			do
			{
				char c = hexString[index];
				if (IsHexDigit(c))
				{
					text += c;
				}
				index++;
			}
			while (index < hexString.Length);
		}
		// A trailing unpaired digit is discarded: "1A2B3" becomes "1A2B", which yields two bytes,
		// 0x1A and 0x2B.
		if (text.Length % 2 != 0)
		{
			text = text.Substring(0, text.Length - 1);
		}
		int byteCount = text.Length / 2;
		byte[] bytes = new byte[byteCount];
		int charIndex = 0;
		int byteIndex = 0;
		if (0 < byteCount)
		{
			do
			{
				char[] pair = new char[2]
				{
					text[charIndex],
					text[charIndex + 1]
				};
				byte b = byte.Parse(new string(pair), NumberStyles.HexNumber);
				bytes[byteIndex] = b;
				charIndex += 2;
				byteIndex++;
			}
			while (byteIndex < byteCount);
		}
		return bytes;
	}

	internal static uint ParseHexColor(string colorValue, uint defColor)
	{
		// Only "auto" and "Auto" mean the default; any other casing goes through hex parsing.
		if (colorValue.Equals("auto") || colorValue.Equals("Auto"))
		{
			return defColor;
		}
		byte[] bytes = HexStringToBytes(colorValue);
		if (bytes.Length >= 3)
		{
			// Puts the first byte in the low byte and forces 0xFF into the top byte: "FF8000"
			// gives bytes FF,80,00 and returns 0xFF0080FF. Fewer than three bytes returns
			// defColor.
			return (((uint)bytes[2] | 0xFFFFFF00u) << 8 | bytes[1]) << 8 | bytes[0];
		}
		return defColor;
	}

	internal static uint ParseColor(string colorValue, uint defColor)
	{
		if (colorValue.StartsWith("#"))
		{
			return ParseHexColor(colorValue.Remove(0, 1), defColor);
		}
		if (colorValue.Equals("this"))
		{
			return defColor;
		}
		char[] separator = new char[1] { ' ' };
		// Anything else passes only its first space-separated token to ya.
		return ya(colorValue.Split(separator)[0]);
	}

	internal static string ToAlphabeticNumber(int number, [MarshalAs(UnmanagedType.U1)] bool isUpper)
	{
		// Produces letter labels where the letter repeats: 1-26 give A-Z, 27-52 give AA-ZZ. For
		// 28, the remainder is 2, one pass of the loop leaves index 2 and count 2, so the result
		// is "BB".
		int count = 1;
		int index = number;
		int remainder = number - number / 26 * 26;
		if (remainder == 0)
		{
			index = number - 1;
		}
		if (index / 26 != 0)
		{
			do
			{
				index -= 26;
				count++;
			}
			while (index / 26 != 0);
		}
		// A multiple of 26 ends on Z: for 52 the loop leaves count 2 and index becomes 26, giving
		// "ZZ".
		if (remainder == 0)
		{
			index = 26;
		}
		int baseChar;
		if (isUpper)
		{
			baseChar = 65;
		}
		else
		{
			baseChar = 97;
		}
		char c = (char)(index + baseChar - 1);
		string text = null;
		if (0 < count)
		{
			int remaining = count;
			do
			{
				text += c;
				remaining--;
			}
			while ((uint)remaining > 0u);
		}
		return text;
	}

	internal unsafe static int CopyStringToBuffer(char* pszText, int length, string sText)
	{
		char[] chars = sText.ToCharArray();
		// Copies at most length-1 characters and writes no terminator itself; the return is always
		// 1.
		int maxLength = length - 1;
		int count = ((sText.Length >= maxLength) ? maxLength : sText.Length);
		int index = 0;
		if (0 < count)
		{
			do
			{
				pszText[index] = chars[index];
				index++;
			}
			while (index < count);
		}
		return 1;
	}

	internal static double EmuToPixels(double pageDPI, long emu)
	{
		// 914400 EMU make one inch, so 914400 EMU at 96 DPI gives 96 pixels.
		return emu * pageDPI / 914400.0;
	}

	internal static double TableWidthToPixels(DocxInfo docxInfo, TableWidthUnitValues type, int value)
	{
		switch (type)
		{
		case TableWidthUnitValues.Auto:
			return 0.0;
		case TableWidthUnitValues.Dxa:
			// Dxa is twentieths of a point, so there are 1440 per inch: 2880 at 96 DPI with a
			// scale factor of 1 gives 192. Every other unit returns 0.
			return docxInfo.curSectPr.widthScaleFactor * (docxInfo.pageDPI * ((double)value / 1440.0));
		case TableWidthUnitValues.Nil:
			return 0.0;
		case TableWidthUnitValues.Pct:
			return 0.0;
		default:
			return 0.0;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetOnOffValue([MarshalAs(UnmanagedType.U1)] bool oldVal, OnOffValue newVal)
	{
		// oldVal is never consulted: a missing value counts as true, and otherwise the parsed
		// value is used.
		if ((object)newVal != null)
		{
			return OnOffValue.ToBoolean(newVal.Value);
		}
		return true;
	}

	internal static string[] SplitString(string value, string splitter)
	{
		char[] separator = splitter.ToCharArray();
		// Each character of splitter is a separator on its own, and empty pieces are dropped.
		return value.Split(separator, StringSplitOptions.RemoveEmptyEntries);
	}

	internal static double MeasureToPixels(DocxInfo docxInfo, string value)
	{
		double result = 0.0;
		string cm = "cm";
		string mm = "mm";
		string inch = "in";
		string pt = "pt";
		string pc = "pc";
		string px = "px";
		string em = "em";
		string fraction = "f";
		string percent = "%";
		if (value == null)
		{
			return result;
		}
		if (value.Contains(" "))
		{
			value = SplitString(value, " ")[0];
		}
		// Units are tested in this order by substring. Splitting on the unit's letters removes the
		// suffix: "2.54cm" at 96 DPI gives 96.
		if (value.Contains(cm))
		{
			char[] separator = cm.ToCharArray();
			string[] parts = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);
			return Convert.ToDouble(parts[0]) * (docxInfo.pageDPI / 2.54);
		}
		if (value.Contains(mm))
		{
			char[] separator = mm.ToCharArray();
			string[] parts = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);
			return Convert.ToDouble(parts[0]) * (docxInfo.pageDPI / 25.4);
		}
		if (value.Contains(inch))
		{
			char[] separator = inch.ToCharArray();
			string[] parts = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);
			return Convert.ToDouble(parts[0]) * docxInfo.pageDPI;
		}
		if (value.Contains(pt))
		{
			char[] separator = pt.ToCharArray();
			string[] parts = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);
			return Convert.ToDouble(parts[0]) * (docxInfo.pageDPI / 72.0);
		}
		if (value.Contains(pc))
		{
			char[] separator = pc.ToCharArray();
			string[] parts = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);
			return Convert.ToDouble(parts[0]) * (docxInfo.pageDPI / 6.0);
		}
		if (value.Contains(px))
		{
			char[] separator = px.ToCharArray();
			string[] parts = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);
			return Convert.ToDouble(parts[0]) * (docxInfo.pageDPI / 96.0);
		}
		if (value.Contains(em))
		{
			char[] separator = em.ToCharArray();
			string[] parts = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);
			// The em branch divides by 914400, the same EMU-per-inch figure used in EmuToPixels.
			return Convert.ToDouble(parts[0]) * (docxInfo.pageDPI / 914400.0);
		}
		if (value.Contains(percent))
		{
			char[] separator = percent.ToCharArray();
			string[] parts = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);
			// A percentage is returned as its plain number, not as pixels.
			return Convert.ToDouble(parts[0]);
		}
		if (value.Contains(fraction))
		{
			char[] separator = fraction.ToCharArray();
			string[] parts = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);
			// 1.52587890625E-05 is 1/65536, so "65536f" gives 100.
			return Convert.ToDouble(parts[0]) * 1.52587890625E-05 * 100.0;
		}
		// A value with no recognized unit is parsed as a plain number.
		char[] defaultSeparator = fraction.ToCharArray();
		string[] defaultParts = value.Split(defaultSeparator, StringSplitOptions.RemoveEmptyEntries);
		return Convert.ToDouble(defaultParts[0]);
	}

	internal unsafe static void ColorToHsl(uint* color, double* h, double* s, double* l)
	{
		// Red comes from the low byte, then green and blue, matching the byte order that
		// ParseHexColor produces.
		uint value = *color;
		double red = (byte)value / 255.0;
		double green = (byte)((ushort)value >> 8) / 255.0;
		double blue = ((byte*)color)[2] / 255.0;
		double max = 0.0;
		if (red >= green && red >= blue)
		{
			max = red;
		}
		if (green >= red && green >= blue)
		{
			max = green;
		}
		if (blue >= red && blue >= green)
		{
			max = blue;
		}
		double min = 0.0;
		if (red <= green && red <= blue)
		{
			min = red;
		}
		if (green <= red && green <= blue)
		{
			min = green;
		}
		if (blue <= red && blue <= green)
		{
			min = blue;
		}
		double hue = 0.0;
		double sum = min + max;
		double lightness = sum * 0.5;
		double saturation;
		if (max == min)
		{
			saturation = 0.0;
			hue = 0.0;
		}
		else
		{
			double delta = max - min;
			// Saturation uses the lightness-dependent denominator. Saturation and lightness come
			// out on a 0-100 scale, hue in degrees from 0 up to 360.
			saturation = ((!(lightness < 0.5)) ? (delta / (2.0 - max - min)) : (delta / sum));
			if (max == red)
			{
				hue = (green - blue) / delta;
			}
			if (max == green)
			{
				hue = (blue - red) / delta + 2.0;
			}
			if (max == blue)
			{
				hue = (red - green) / delta + 4.0;
			}
		}
		*s = saturation * 100.0;
		*l = lightness * 100.0;
		hue *= 60.0;
		// A negative hue from the red branch is wrapped: -60 becomes 300.
		if (hue < 0.0)
		{
			hue += 360.0;
		}
		*h = hue;
	}

	internal unsafe static void ComputeHslComponent(double* c, double* temp1, double* temp2, double* temp3)
	{
		// temp3 is a hue fraction in 0-1, and the four bands pick a rising ramp, the full temp1, a
		// falling ramp, or temp2; the result is scaled to 0-100.
		if (*temp3 * 6.0 < 1.0)
		{
			*c = ((*temp1 - *temp2) * 6.0 * *temp3 + *temp2) * 100.0;
		}
		else if (*temp3 * 2.0 < 1.0)
		{
			*c = *temp1 * 100.0;
		}
		else if (*temp3 * 3.0 < 2.0)
		{
			*c = ((*temp1 - *temp2) * (0.66666 - *temp3) * 6.0 + *temp2) * 100.0;
		}
		else
		{
			*c = *temp2 * 100.0;
		}
	}

	internal static double PowerInt(double _X, int _Y)
	{
		// Exponentiation by squaring on the exponent's bits: for 16^2, the first bit is 0, _X
		// becomes 256, the next bit adds it, and the result is 256. A negative exponent returns
		// the reciprocal.
		uint bits = ((_Y >= 0) ? ((uint)_Y) : ((uint)(-_Y)));
		double product = 1.0;
		while (true)
		{
			if ((bits & 1) != 0)
			{
				product *= _X;
			}
			bits >>= 1;
			if (bits == 0)
			{
				break;
			}
			_X *= _X;
		}
		double result = ((_Y >= 0) ? product : (1.0 / product));
		return result;
	}

	internal unsafe static int EnableDrawingMode(GraphicsTable* a)
	{
		// drawingMode is the mode flag. A return of 0 means the table was already in the
		// requested state and nothing changed.
		if (a->drawingMode == 1)
		{
			return 0;
		}
		a->drawingMode = 1;
		return 1;
	}

	internal unsafe static int DisableDrawingMode(GraphicsTable* a)
	{
		// Any nonzero mode is treated as enabled; zc is called only when the mode actually changes
		// to 0.
		if (a->drawingMode == 0)
		{
			return 0;
		}
		a->drawingMode = 0;
		zc(a);
		return 1;
	}

	internal static int IsPageBreakOnly(OpenXmlElement pElement)
	{
		// Walks the siblings from pElement, skipping RunProperties. It returns 1 only if at least
		// one page-type Break is present and nothing else is; a null start or a run with only
		// properties gives 0.
		int result = 0;
		OpenXmlElement element = pElement;
		while ((object)element != null)
		{
			if ((object)(element as RunProperties) == null)
			{
				DocumentFormat.OpenXml.Wordprocessing.Break breakElement = element as DocumentFormat.OpenXml.Wordprocessing.Break;
				if ((object)breakElement == null)
				{
					return 0;
				}
				if (breakElement.Type == null || !object.Equals(breakElement.Type.Value, BreakValues.Page))
				{
					return 0;
				}
				result = 1;
			}
			element = element.NextSibling();
		}
		return result;
	}

	internal static int IsPageBreakParagraph(Paragraph paragraph)
	{
		// Returns 1 only when every Run consists only of page breaks and at least one Run is
		// present; any other non-properties child, or a paragraph holding only properties, gives
		// 0.
		OpenXmlElement child = paragraph.GetFirstChild<OpenXmlElement>();
		int result = 0;
		if ((object)child != null)
		{
			do
			{
				if ((object)(child as ParagraphProperties) == null)
				{
					if ((object)(child as Run) == null)
					{
						return 0;
					}
					result = IsPageBreakOnly(((Run)child).GetFirstChild<OpenXmlElement>());
					if (result == 0)
					{
						return 0;
					}
				}
				child = child.NextSibling();
			}
			while ((object)child != null);
		}
		return result;
	}

	internal static int IsEmptyParagraph(Paragraph paragraph)
	{
		// A paragraph with no children, or with only ParagraphProperties, counts as empty.
		OpenXmlElement child = paragraph.GetFirstChild<OpenXmlElement>();
		if ((object)child != null)
		{
			do
			{
				if ((object)(child as ParagraphProperties) == null)
				{
					return 0;
				}
				child = child.NextSibling();
			}
			while ((object)child != null);
		}
		return 1;
	}

	internal unsafe static void FreeManagedData(_MYDATA* pMyData)
	{
		int index = 0;
		// The entry count is read from byte offset 536 and the entries start at offset 652, 88
		// bytes apart; nonzero handle values are freed and zero ones skipped.
		if (0 < *(int*)((byte*)pMyData + 536))
		{
			byte* entry = (byte*)pMyData + 652;
			do
			{
				uint handle = *(uint*)entry;
				if (0u != handle)
				{
					GCHandle gCHandle = GCHandle.FromIntPtr(new IntPtr(handle));
					gCHandle.Free();
				}
				index++;
				entry += 88;
			}
			while (index < *(int*)((byte*)pMyData + 536));
		}
	}

	internal unsafe static void CopyStringToCharacter(char* pszDest, string StrSource, int length)
	{
		int index = 0;
		if (0 < length)
		{
			do
			{
				pszDest[index] = StrSource[index];
				index++;
			}
			while (index < length);
		}
		// The terminator goes at index length, so the destination needs length+1 characters.
		pszDest[index] = '\0';
	}

	internal unsafe static int GetMetadata(_METADATA* pMetadata, string fileName)
	{
		bool flag = true;
		// Opens the package read-only; a null result returns -9.
		WordprocessingDocument wordprocessingDocument = WordprocessingDocument.Open(fileName, false);
		if (null == (object)wordprocessingDocument)
		{
			return -9;
		}
		PackageProperties packageProperties = ((OpenXmlPackage)wordprocessingDocument).PackageProperties;
		if (null != (object)packageProperties)
		{
			if (null != packageProperties.Title)
			{
				// Fields start 256 bytes apart, which is 128 UTF-16 characters, so capping at 127
				// leaves room for the terminator that CopyStringToCharacter writes.
				int length = ((packageProperties.Title.Length < 127) ? packageProperties.Title.Length : 127);
				CopyStringToCharacter((char*)((byte*)pMetadata + 4), packageProperties.Title, length);
			}
			if (null != packageProperties.Subject)
			{
				int length2 = ((packageProperties.Subject.Length < 127) ? packageProperties.Subject.Length : 127);
				CopyStringToCharacter((char*)((byte*)pMetadata + 260), packageProperties.Subject, length2);
			}
			if (null != packageProperties.Creator)
			{
				int length3 = ((packageProperties.Creator.Length < 127) ? packageProperties.Creator.Length : 127);
				CopyStringToCharacter((char*)((byte*)pMetadata + 516), packageProperties.Creator, length3);
			}
			if (null != packageProperties.Keywords)
			{
				int length4 = ((packageProperties.Keywords.Length < 127) ? packageProperties.Keywords.Length : 127);
				CopyStringToCharacter((char*)((byte*)pMetadata + 772), packageProperties.Keywords, length4);
			}
			if (null != packageProperties.Revision)
			{
				int length5 = ((packageProperties.Revision.Length < 127) ? packageProperties.Revision.Length : 127);
				CopyStringToCharacter((char*)((byte*)pMetadata + 1028), packageProperties.Revision, length5);
			}
			if (null != packageProperties.LastModifiedBy)
			{
				int length6 = ((packageProperties.LastModifiedBy.Length < 127) ? packageProperties.LastModifiedBy.Length : 127);
				CopyStringToCharacter((char*)((byte*)pMetadata + 1284), packageProperties.LastModifiedBy, length6);
			}
			if (flag == packageProperties.Created.HasValue)
			{
				DateTime? created = packageProperties.Created;
				DateTime valueOrDefault = created.GetValueOrDefault();
				// Dates are converted to local time and formatted with the current culture before
				// truncation.
				DateTime dateTime = valueOrDefault.ToLocalTime();
				string stringFromDateTime = dateTime.ToString();
				int length7 = ((stringFromDateTime.Length < 127) ? stringFromDateTime.Length : 127);
				CopyStringToCharacter((char*)((byte*)pMetadata + 1540), stringFromDateTime, length7);
			}
			if (flag == packageProperties.Modified.HasValue)
			{
				DateTime? modified = packageProperties.Modified;
				DateTime valueOrDefault2 = modified.GetValueOrDefault();
				DateTime dateTime2 = valueOrDefault2.ToLocalTime();
				string stringFromDateTime2 = dateTime2.ToString();
				int length8 = ((stringFromDateTime2.Length < 127) ? stringFromDateTime2.Length : 127);
				CopyStringToCharacter((char*)((byte*)pMetadata + 1796), stringFromDateTime2, length8);
			}
		}
		((OpenXmlPackage)wordprocessingDocument).Close();
		return 1;
	}

	internal unsafe static GraphicsTable* TrackGraphicsTable(int line, char* fileName, GraphicsTable* p)
	{
		if (p != null)
		{
			// A null pointer is returned without being registered; otherwise it is recorded with
			// the caller's line and file name and returned unchanged, so the call can wrap an
			// allocation.
			L_ResourceAdd(RESOURCE_TYPE.RSRC_TYPE_GRAPHICS_TABLE, p, line, fileName);
		}
		return p;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsParagraph(OpenXmlElement u)
	{
		// These type tests give native callers boolean checks over OpenXmlElement; Break, Drawing
		// and Picture are fully qualified to the Wordprocessing types.
		return u is Paragraph;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsParagraphProperties(OpenXmlElement u)
	{
		return u is ParagraphProperties;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsRun(OpenXmlElement u)
	{
		return u is Run;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsBreak(OpenXmlElement u)
	{
		return u is DocumentFormat.OpenXml.Wordprocessing.Break;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsTable(OpenXmlElement u)
	{
		return u is Table;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSdtBlock(OpenXmlElement u)
	{
		return u is SdtBlock;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDrawing(OpenXmlElement u)
	{
		return u is DocumentFormat.OpenXml.Wordprocessing.Drawing;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsPicture(OpenXmlElement u)
	{
		return u is DocumentFormat.OpenXml.Wordprocessing.Picture;
	}
}
