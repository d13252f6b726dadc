/*
 * Wraps unmanaged memory in IDisposable classes so it is released when the owner is disposed.
 * UnmanagedUnicodeString allocates a UTF-16 copy of a managed string and hands its pointer back
 * through the caller's slot. Both classes route Dispose through FreeNative, which skips null
 * pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class context_node_base
    {
        public context_node_base() {}

        public static bool _Needs_Context = true;
    }

    internal class NativeBuffer : context_node_base, IDisposable
    {
        private unsafe sbyte* _ptr;

        private void ReleaseResources()
        {
            FreeNative();
        }

        private unsafe void FreeNative()
        {
            // don't unmanage null handles
            if (_ptr != null)
                Module1.ze((void*)_ptr);
        }

        /// <summary>
        /// Both branches reach FreeNative, so the pointer is released whichever flag is passed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                ReleaseResources();
            else
                FreeNative();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal class UnmanagedUnicodeString : context_node_base, IDisposable
    {
        private IntPtr _ip;

        /// <summary>
        /// StringToHGlobalUni returns IntPtr.Zero for a null string, so *_to_object becomes null
        /// and FreeNative then skips the free.
        /// </summary>
        public unsafe UnmanagedUnicodeString(char** _to_object, string _from_object)
        {
            _ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)_ip.ToPointer();
        }

        private void ReleaseResources()
        {
            FreeNative();
        }

        /// <summary>
        /// The memory came from StringToHGlobalUni, so FreeHGlobal is the matching release.
        /// </summary>
        private void FreeNative()
        {
            // don't free invalid handles
            if (_ip != IntPtr.Zero)
                Marshal.FreeHGlobal(_ip);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                ReleaseResources();
            else
                FreeNative();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
