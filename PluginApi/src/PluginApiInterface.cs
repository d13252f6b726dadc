using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591

/// <summary>
/// Base class for host-called plugin hooks; every default returns false, so a subclass overrides
/// only the events it handles.
/// </summary>
public class PluginApiInterface
{
    
    /// <summary>
    /// Raw pointer to the native adapter; the class never frees it, so the adapter's lifetime is
    /// owned elsewhere.
    /// </summary>
    private unsafe PluginAdapter* m_plugin;
    // Constructor.
    public unsafe  PluginApiInterface()
    {
        m_plugin = null;
    }

    /// <summary>
    /// Stores the pointer as given, with no null check; calling again replaces the earlier adapter.
    /// </summary>
    public unsafe void setAdapter(PluginAdapter* plugin)
    {
        m_plugin = plugin;
    }

    // plugin initialization
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool OnInitPlugin(string vendor, string app, string version)
    {
        // Returns as one byte (U1) so a native caller reads a 1-byte bool; the same marshalling is
        // kept on every hook.
        return false;
    }

    // plugin uninitialization
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool OnUninitPlugin()
    {
        return false;
    }

    // function call before Start Integration Export
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool OnStartIntegrationExport()
    {
        return false; 
    }

    // function call before Start File Export
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool OnStartFileExport(string exportPath, string exportType)
    {
        return false; 
    }

    // function call after End Export
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool OnEndExport(int errorCode)
    {
        // The error code is passed through as given; the default ignores it.
        return false; 
    }

    // function call after Abort Export
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool OnExportAborted()
    {
        return false; 
    }

    // Send event from edit field "Enter" to plugin
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool OnFieldEnter(int docIndex, string fieldId)
    {
        return false; 
    }

    /// <summary>
    /// Unlike OnFieldEnter, this is a separate hook, so a handler put only in OnFieldEnter does not
    /// run here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool OnFieldFirstEnter(int docIndex, string fieldId)
    {
        return false; 
    }

    // Send event from edit field "Exit" to plugin
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool OnFieldExit(int docIndex, string fieldId)
    {
        return false; 
    }

    // Send event from edit field "Content Changed" to plugin
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool OnFieldContentChanged(int docIndex, string fieldId, string content)
    {
        return false; 
    }

    // function call when current field goes to the next field
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool OnNextField(int docIndex, string fieldId)
    {
        return false; 
    }

    // Send event when special function key pressed
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool OnFunctionKey(int functionIndex)
    {
        return false; 
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool OnCurrentPageChanged(int docIndex,int pageIndex)
    {
        return false; 
    }

    // Send event from edit field "Change Document" to plugin
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool OnCurrentDocumentChanged(int docIndex)
    {
        return false; 
    }

    // Send event from edit document validity changed to plugin
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool OnDocumentValidityChanged(int docIndex,int validity)
    {
        return false; 
    }

    // Send event from edit document finished to plugin
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool OnDocumentFinished(int docIndex)
    {
        return false; 
    }

    // function call when a custom export is triggered
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool OnCustomExport(String exportType)
    {
        return false; 
    }

    // function call when a custom action is triggered
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool OnCustomAction(String actionId)
    {
        return false;
    }
}
