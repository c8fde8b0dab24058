/*
 * Holds an error reply as two read-only classes: ErrorDocument wraps one ErrorResp, which carries
 * a code, message and status, set only through constructors and read through lowercase properties.
 */
using System;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace FirestoreLib
{
    public static class ErrorResponseModule
    {
        [Serializable]
        public class ErrorDocument
        {
            /// <summary>
            /// Set once by the constructor and never changed afterwards.
            /// </summary>
            internal ErrorResp m_error;

            public ErrorResp error { get { return m_error; } }

            public ErrorDocument(ErrorResp error)
            {
                m_error = error;
            }
        }

        [Serializable]
        public class ErrorResp
        {
            /// <summary>
            /// The code is kept as a string, not parsed to a number.
            /// </summary>
            internal string m_code;
            internal string m_msg;
            internal string m_status;

            public string code { get { return m_code; } }
            public string message { get { return m_msg; } }
            public string status { get { return m_status; } }

            /// <summary>
            /// No argument is checked, so any of them may be null.
            /// </summary>
            public ErrorResp(string code, string message, string status)
            {
                m_code = code;
                m_msg = message;
                m_status = status;
            }
        }
    }
}
