using System;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
#if DUPLICATE_OF_AXSOFTWARESERVICE
    /// <summary>
    /// COM entry point for opening sessions against the ERP server.
    /// </summary>
    [Guid("885E783E-2B3F-4edb-868E-18C22090C4B8")]
    [ComVisible(true)]
    public interface ISessionManager
    {
        ISession CreateSession(string serverIP, string instance, string userName, string password,
            string clientID, string language, int poolSize);
    }
#endif

    [Guid("3DFA7601-1267-4118-82BA-97177B907945")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class SessionManager : ISessionManager
    {
        /// <summary>
        /// One library manager per SessionManager instance; every session created here goes through
        /// it.
        /// </summary>
        private AXFrameworkLibrary.DAXSessionManager sessionManager = new AXFrameworkLibrary.DAXSessionManager();

        public SessionManager()
        {
        }

        /// <summary>
        /// Arguments are passed to the library unchecked; how poolSize and the credentials are used
        /// is up to the library. A failed connection still returns a Session, so check IsConnected
        /// and GetErrorMessage.
        /// </summary>
        public ISession CreateSession(string serverIP, string instance, string userName, string password,
            string clientID, string language, int poolSize)
        {
            AXFrameworkLibrary.DAXSession session = sessionManager.CreateSession(
                serverIP, instance, userName, password, clientID, language, poolSize);

            return new Session(session);
        }
    }
}
