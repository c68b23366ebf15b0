// Stand-in for the Firebase messaging client, which no registry serves here: the two events that
// src/ listens to, and ReceiveToken and Receive, which raise them as the messaging service would.
using System;
using System.Collections.Generic;

namespace Firebase.Messaging
{
    public class FirebaseMessage
    {
        public IDictionary<string, string> Data;
    }

    public class MessageReceivedEventArgs : EventArgs
    {
        public FirebaseMessage Message;
    }

    public class TokenReceivedEventArgs : EventArgs
    {
        public string Token;
    }

    public static class FirebaseMessaging
    {
        public static event EventHandler<MessageReceivedEventArgs> MessageReceived;
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived;

        public static void ReceiveToken(string token)
        {
            if (TokenReceived != null)
                TokenReceived(null, new TokenReceivedEventArgs { Token = token });
        }

        public static void Receive(IDictionary<string, string> data)
        {
            if (MessageReceived != null)
                MessageReceived(null, new MessageReceivedEventArgs { Message = new FirebaseMessage { Data = data } });
        }
    }
}
