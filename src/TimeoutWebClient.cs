/*
 * Provides a WebClient whose requests carry a per-client timeout and the add-in's user agent, plus
 * a helper that drains a stream into an exactly sized byte array. A static helper returns a
 * string's UTF-8 SHA-256 hash as lowercase hex, optionally cut to its leading bytes. Failures in
 * the request and read paths are reported to the add-in's debugger and rethrown.
 */
using System;
using System.Text;
using System.IO;

namespace MeldaNo
{
    public class TimeoutWebClient : System.Net.WebClient
    {
        /// <summary>
        /// Whole seconds, 5 by default, multiplied by 1000 for the request's millisecond timeout,
        /// so 5 becomes 5000.
        /// </summary>
        public int Timeout { get; private set; }

        public TimeoutWebClient()
        {
            this.Timeout = 5;
        }

        public TimeoutWebClient(int Seconds)
        {
            this.Timeout = Seconds;
        }

        protected override System.Net.WebRequest GetWebRequest(Uri address)
        {
            try
            {
            ThisAddIn.debugger.trace(".", "GetWebRequest", @"C:\Users\builder\git\outlookplugin\Plugin\Zendafen Utility AddIn\ThisAddIn.cs", 2212);
System.Net.HttpWebRequest ReqObj = base.GetWebRequest(address) as System.Net.HttpWebRequest;
            ReqObj.Timeout = Timeout * 1000;
            ReqObj.UserAgent = ThisAddIn.PluginUserAgent;
            return ReqObj;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e, true, "GetWebRequest", @"C:\Users\builder\git\outlookplugin\Plugin\Zendafen Utility AddIn\ThisAddIn.cs", 2222);
				throw;
            }
        }

        public byte[] ReadFully(Stream stream, int initialLength)
        {
            try
            {
            ThisAddIn.debugger.trace(".", "ReadFully", @"C:\Users\builder\git\outlookplugin\Plugin\Zendafen Utility AddIn\ThisAddIn.cs", 2236);
            // If we've been passed an unhelpful initial length, just
            // use 32K.
            if (initialLength < 1)
            {
                initialLength = 32768;
            }

            byte[] buffer = new byte[initialLength];
            int read = 0;

            int chunk;
            // Each read fills only the unused tail of the buffer, and a zero return means the
            // stream has ended.
            while ( (chunk = stream.Read(buffer, read, buffer.Length - read)) > 0 )
            {
                read += chunk;

                // If we've reached the end of our buffer, check to see if there's
                // any more information
                if (read == buffer.Length)
                {
                    // When the buffer is exactly full, one probe byte decides whether to return it
                    // as is or double it. For example, with an initial length of 4 and a 6-byte
                    // stream, the first read gets 4 bytes and the probe takes the fifth. The
                    // buffer then grows to 8 with read at 5, the next read adds 1, and the result
                    // is shrunk to 6.
                    int nextByte = stream.ReadByte();

                    // End of stream? If so, we're done
                    if (nextByte == -1)
                    {
                        return buffer;
                    }

                    // Nope. Resize the buffer, put in the byte we've just
                    // read, and continue
                    byte[] newBuffer = new byte[buffer.Length * 2];
                    Array.Copy(buffer, newBuffer, buffer.Length);
                    newBuffer[read] = (byte)nextByte;
                    buffer = newBuffer;
                    read++;
                }
            }
            // Buffer is now too big. Shrink it.
            byte[] ret = new byte[read];
            Array.Copy(buffer, ret, read);
            return ret;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e, true, "ReadFully", @"C:\Users\builder\git\outlookplugin\Plugin\Zendafen Utility AddIn\ThisAddIn.cs", 2274);
				throw;
            }
        }
    }

    public static class SHA256
    {
        public static string FromString(string strData, int len)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(strData);
            System.Security.Cryptography.SHA256Managed hasher = new System.Security.Cryptography.SHA256Managed();
            string hex = "";

            byte[] hash = hasher.ComputeHash(bytes);
            // A len of zero or less keeps all 32 hash bytes. A positive len keeps that many bytes,
            // at two hex characters each, so len 4 yields 8 characters.
            for (int x = 0; (x < hash.Length && (len <= 0 || x < len)); x++)
            {
                hex += String.Format("{0:x2}", hash[x]);
            }
            return hex;
        }

        public static string FromString(string strData)
        {
            return FromString(strData, 0);
        }

    }



}
