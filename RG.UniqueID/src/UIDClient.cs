using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using RG.Basics;

namespace RG.UniqueID
{
    public class UIDClient : Rslt
    {
        // Port number of where the service is listening on. Note the service must be started prior to using this class.
        private const Int32 c_portNum = 6194;          
        private IPAddress m_ipAddress = null;

        /// <summary>
        /// Each request ends with a newline, which marks the end of the request line.
        /// </summary>
        private String c_reqMU = "MUsvp\n";
        private String c_reqUID = "UIDsvp\n";
   
        public UIDClient(String p_HostName)
        {
            setOK();

            IPHostEntry hostEntry;
            try
            {
                // Resolve the host where the ID service is running.
                hostEntry = Dns.Resolve(p_HostName);
				// Only the first resolved address is used. An empty list throws here, is caught,
				// and leaves m_ipAddress null for the check below.
				m_ipAddress = hostEntry.AddressList[0];                 
            }
            catch (Exception exc)
            {
                setRsltByExcp(exc);
            }

            if (m_ipAddress == null)
            {
                setInError("Failed to retrieve host addRslts.");
            }

            // Make sure the service is running at the specified address, some basic error checking is done here.
            // We do not use outcome of this, but we put this check here, just to verify this is a proper ID server.
            mySocket mys = new mySocket(ref m_ipAddress, c_portNum);
            // The probe connection's result is copied into this client, so an unreachable service
            // leaves the client in error even though no request is sent.
            checkRslt(mys);
            mys.close();
        }

        // Copy constructor
        public UIDClient(UIDClient p_UIDClient)
        {
            // Only the address is copied. No probe connection is made and the source's result
            // state is not carried over.
            m_ipAddress = p_UIDClient.m_ipAddress;
        }

        // 
        // Request a number from the server.
        // 
        // On return theString will contain the number.
        // isOK will be true if reply was received.
        // 
        public RsltString getUID()
        {
            RsltString reply = new RsltString("");
            mySocket mys = new mySocket(ref m_ipAddress, c_portNum);

            // The request is sent only if connecting succeeded; otherwise the reply carries the
            // connection error.
            if (reply.checkRslt(mys))
            {
                reply = mys.sendRequest(c_reqUID);
            }

            // close no matter whether get operation succeeded; a close failure then turns a
            // successful reply into an error.
            mys.close();
            if (reply.isOK())
            {
                reply.checkRslt(mys);
            }

            return reply;
        }

        // 
        // Request a number from the server.
        // 
        // On return theString will contain the number.
        // isOK will be true if reply was received.
        // 
        public RsltString getLicCnt()
        {
            RsltString reply = new RsltString("");
            mySocket mys = new mySocket(ref m_ipAddress, c_portNum);
            if (reply.checkRslt(mys))
            {
                reply = mys.sendRequest(c_reqMU);
            }

            // close no matter whether get operation succeeded.
            mys.close();
            // A close error is folded in only when the request succeeded, so an earlier request
            // error is not overwritten.
            if (reply.isOK())
            {
                reply.checkRslt(mys);
            }
            return reply;
        }
    }

    // Local class to accomodate setting up communication with sockets.
    public class mySocket : Rslt
    {
        public Socket m_sock;

        public mySocket(ref IPAddress p_ipAddress, Int32 p_portNum)
        {
            setOK();
            try
            {
                // InterNetwork limits this to IPv4, so an IPv6 address from name resolution makes
                // the connect fail.
                m_sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                connect(ref p_ipAddress, p_portNum);
            }
            catch (Exception exc)
            {
                setRsltByExcp(exc);
            }
        }

        public void close()
        {            
            try
            {
                try
                {
                    m_sock.Shutdown(SocketShutdown.Both);
                }
                finally
                {
                    m_sock.Close();
                }
            }
            catch (Exception exc)
            {
                setRsltByExcp(exc);
                addRsltAddInfo("Releasing communication failed.");
            }
        }

        private void connect(ref IPAddress p_ipAddress, Int32 p_portNum)
        {
            String infoStr = "";
            try
            {
                // infoStr is set before each step, so the catch reports the step that failed:
                // building the end point or connecting.
                infoStr = String.Format("No such end point '{0}:{1}'", p_ipAddress, p_portNum );
                IPEndPoint ipEnd = new IPEndPoint(p_ipAddress, p_portNum);
                infoStr = String.Format("Connecting to {0}:{1} failed.", p_ipAddress, p_portNum);
                m_sock.Connect(ipEnd);
            }
            catch (Exception exc)
            {
                setRsltByExcp(exc);
                addRsltAddInfo(infoStr);
            }
        }

        // Send request to server through a communication line.
        // Server responds with a line.
        // Basically, both request and reply are terminated by a line break.
        public RsltString sendRequest(String p_Req)
        {
            RsltString reply = new RsltString();
            int copyLen, ii;
            // A reply is read with a single Receive into 80 bytes, so only the first 80 bytes of a
            // line are ever seen and anything after them is left unread.
            byte[] bArray = new byte[80];
            byte[] byteRqst;
            String infoStr = "";

            try
            {
                // Encode request.
                ASCIIEncoding ascEnc = new ASCIIEncoding();
                // Same pattern: the message names the send or receive step that threw.
                infoStr = String.Format("Sending failed.");
                byteRqst = ascEnc.GetBytes(p_Req);
                m_sock.Send(byteRqst);

                // Wait for reply...
                infoStr = String.Format("Receiving failed.");
                m_sock.Receive(bArray);

                // After receive returns, fetch length of received string.
                copyLen = bArray.Length;
                // This scans to the first line feed or carriage return, and the reply text is the
                // bytes before it.
                for (ii = 0; ((ii < copyLen) && (bArray[ii] != '\n') && (bArray[ii] != '\r')); ii++) ;
                char[] cArray = ascEnc.GetChars(bArray);
                String res = new string(cArray, 0, ii);
                // Trimming strips any spaces around the number, so callers get only the value.
                res = res.Trim();  // remove white spaces, in case.
                reply.theString = res;
            }
            catch (Exception exc)
            {
                reply.setRsltByExcp(exc);
                reply.addRsltAddInfo(infoStr);
            }
            return reply;
        }
    }
}
