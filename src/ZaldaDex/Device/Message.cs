using System.Text;

namespace QuasaRix.ZaldaDex.Device
{
    /// <summary>
    /// One exchange with the PLC: the request frame, the reply buffer of the expected length and
    /// the values parsed out of the reply.
    /// </summary>
    public class Message
    {
        public MSGS type;
        public byte[] msg;
        public int length;
        public int respLength;
        public byte[] response;
        public short outInt16;
        public int outInt32;
        public bool outDiscrete;

        /// <summary>
        /// Writes the request (request true) or the reply with its validation result to the
        /// communication log; STX and ETX are shown as &lt;STX&gt; and &lt;ETX&gt;.
        /// </summary>
        public void store(bool request, bool isOK)
        {
            AppConfiguration.Instance.storeFatekMsg(request
                ? string.Format("{0} -> {1}", type, frameText(msg, length))
                : string.Format("{0} <- {1} OK: {2}", type, frameText(response, respLength), isOK));
        }

        private static string frameText(byte[] frame, int count)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; frame != null && i < count && i < frame.Length; i++)
            {
                if (frame[i] == Fatek.StartCode)
                    text.Append("<STX>");
                else if (frame[i] == Fatek.EndCode)
                    text.Append("<ETX>");
                else
                    text.Append((char)frame[i]);
            }
            return text.ToString();
        }
    }
}
