/*
 * Turns a library markup query result into COM objects: one Markup wrapper per returned record,
 * plus the status code and message.
 */
using System;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
    [Guid("0542AE2D-6B33-4FB6-9B98-FE7EDFF8EF2D")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class MarkupResponse : IMarkupResponse
    {
        private AXFrameworkLibrary.MarkupResponse response = 
            new AXFrameworkLibrary.MarkupResponse();

        public MarkupResponse() { }

        internal MarkupResponse(AXFrameworkLibrary.MarkupResponse resp)
        {
            response = resp;
        }

        /// <summary>
        /// Returns null, not an empty array, when no markups came back; for three records it
        /// returns a three-element array of new Markup wrappers, built fresh on each call.
        /// </summary>
        public IMarkup[] GetMarkupList()
        {
            IMarkup[] markupList = null;
            int count = response.markupList.Count;

            if (count > 0)
            {
                // Typed Markup[], so storing any other IMarkup implementation throws
                // ArrayTypeMismatchException.
                markupList = new Markup[count];

                for (int i = 0; i < count; i++)
                {
                    markupList[i] = new Markup(response.markupList[i]);
                }
            }

            return markupList;
        }

        public StatusCode GetStatusCode()
        {
            // Cast by number; StatusCode must keep the library's values.
            return (StatusCode)response.statusCode;
        }

        public string GetStatusMessage()
        {
            return response.StatusMessage;
        }

        internal AXFrameworkLibrary.MarkupResponse GetImpl()
        {
            return response;
        }

        internal void SetImpl(AXFrameworkLibrary.MarkupResponse resp)
        {
            response = resp;
        }
    }
}
