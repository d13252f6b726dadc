/*
 * Exposes a library markup record to COM clients; each accessor reads or writes the wrapped
 * object's code and name fields directly, unchecked.
 */
using System;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
    [Guid("ED452460-CD91-49C4-A816-E794F78BB9B2")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Markup : IMarkup
    {
        /// <summary>
        /// Given only by the internal constructor or SetImpl; after the public constructor it is
        /// null, so the accessors need one of those first.
        /// </summary>
        private AXFrameworkLibrary.Markup markup;
        public Markup() {}
        internal Markup(AXFrameworkLibrary.Markup m)
        {
            markup = m;
        }
        public string GetCode()
        {
            return markup.markupCode;
        }

        public string GetName()
        {
            return markup.markupName;
        }

        public void SetCode(string code)
        {
            markup.markupCode=code;
        }

        public void SetName(string name)
        {
            markup.markupName=name;
        }
        
        internal AXFrameworkLibrary.Markup GetImpl()
        {
            return markup;
        }

        internal void SetImpl(AXFrameworkLibrary.Markup m)
        {
            markup = m;
        }
    }
}
