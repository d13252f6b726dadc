using System;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
#if DUPLICATE_OF_AXSOFTWARESERVICE
    /// <summary>
    /// Response to a delivery term query.
    /// </summary>
    [Guid("7A526344-3CA2-4ed2-B571-50517E237640")]
    [ComVisible(true)]
    public interface IDlvTermResponse : IResponse
    {
        IDlvTerm[] GetDlvTermList();
    }
#endif

    /// <summary>
    /// Wraps the library response; the public constructor starts from a new empty one.
    /// </summary>
    [Guid("9E8B55A9-0162-4535-BBA7-73D5AB3A159C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class DlvTermResponse : IDlvTermResponse
    {
        private AXFrameworkLibrary.DlvTermResponse response
            = new AXFrameworkLibrary.DlvTermResponse();

        public DlvTermResponse() { }

        internal DlvTermResponse(AXFrameworkLibrary.DlvTermResponse resp)
        {
            response = resp;
        }

        /// <summary>
        /// Returns null rather than an empty array when no delivery terms came back.
        /// </summary>
        public IDlvTerm[] GetDlvTermList()
        {
            IDlvTerm[] DlvTermList = null;
            int count = response.dlvTermList.Count;

            if (count > 0)
            {
                // The array is typed DlvTerm[], so storing any other IDlvTerm implementation
                // throws ArrayTypeMismatchException.
                DlvTermList = new DlvTerm[count];

                for (int i = 0; i < count; i++)
                {
                    DlvTermList[i] = new DlvTerm(response.dlvTermList[i]);
                }
            }

            return DlvTermList;
        }

        public StatusCode GetStatusCode()
        {
            // Cast by number; StatusCode must match the library's numbering.
            return (StatusCode)response.statusCode;
        }

        public string GetStatusMessage()
        {
            return response.StatusMessage;
        }

        internal AXFrameworkLibrary.DlvTermResponse GetImpl()
        {
            return response;
        }

        internal void SetImpl(AXFrameworkLibrary.DlvTermResponse resp)
        {
            response = resp;
        }
    }
}
