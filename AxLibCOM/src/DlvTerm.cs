/*
 * Exposes a library delivery term to COM clients; every getter and setter reads or writes the
 * wrapped object's code and text fields directly, with no checks or conversion.
 */
using System;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
    [Guid("07F7EEEF-6C84-46ED-8667-7479176E9B1E")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class DlvTerm : IDlvTerm
    {
        /// <summary>
        /// Set only by the internal constructor or SetImpl; the public constructor leaves it null,
        /// so the accessors need one of those first.
        /// </summary>
        private AXFrameworkLibrary.DlvTerm dlvTerm;
        public DlvTerm()
        {}

        internal DlvTerm(AXFrameworkLibrary.DlvTerm a)
        {
            dlvTerm = a;
        }

        public string GetCode()
        {
            return dlvTerm.dlvTermCode;
        }

        public string GetDescription()
        {
            return dlvTerm.txt;
        }

        public void SetCode(string code)
        {
            dlvTerm.dlvTermCode = code;

            }

        public void SetDescription(string description)
        {
            dlvTerm.txt = description;
        }

        internal AXFrameworkLibrary.DlvTerm GetImpl()
        {
            return dlvTerm;
        }

        internal void SetImpl(AXFrameworkLibrary.DlvTerm a)
        {
            dlvTerm = a;
        }
    }
}
