// Stand-in for the postage meter: finds the handler of each PC command by its Cmd name. Handlers
// are methods of this partial class marked [Command("<Cmd>")] taking the message and returning
// the answer (or null); each area of commands lives in its own Meter.<Area>.cs file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace MeterStandIn
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class CommandAttribute : Attribute
    {
        public string Cmd;
        public CommandAttribute(string cmd) { Cmd = cmd; }
    }

    public partial class Meter
    {
        public readonly MeterState State;
        private readonly Dictionary<string, MethodInfo> handlers = new Dictionary<string, MethodInfo>();
        private Action<string> send;
        /// <summary>The connection whose command is being handled.</summary>
        protected Action<string> Requester;

        public Meter(MeterState state)
        {
            State = state;
            foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                foreach (CommandAttribute c in m.GetCustomAttributes(typeof(CommandAttribute), false))
                    handlers[c.Cmd] = m;
        }

        /// <summary>A new USB connection: later messages the meter sends on its own go there.</summary>
        public void Connected(Action<string> send)
        {
            this.send = send;
            lock (State)
                SetupStarting();
        }

        /// <summary>Sends a message the meter makes on its own (not an answer).</summary>
        protected void Send(string msg)
        {
            Action<string> s = send;
            if (s != null)
                s(msg);
        }

        /// <summary>Handles one PC message and sends its answer.</summary>
        public void Receive(string text, Action<string> reply)
        {
            string answer;
            lock (State)
            {
                try
                {
                    Requester = reply;
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(text);
                    XmlElement msg = doc.DocumentElement;
                    string cmd = Text(msg, "Cmd");
                    MethodInfo handler;
                    if (msg.Name != "PcHostToMeterMsg" || !handlers.TryGetValue(cmd, out handler))
                        answer = Reply("MessageError", new XElement("Desc", "Unknown command " + msg.Name + "/" + cmd));
                    else
                        answer = (string)handler.Invoke(this, new object[] { msg });
                }
                catch (Exception ex)
                {
                    if (ex is TargetInvocationException) ex = ex.InnerException;
                    answer = Reply("MessageError", new XElement("Desc", ex.Message));
                }
            }
            if (answer != null)
                reply(answer);
        }

        // Helpers for the handlers

        /// <summary>The answer &lt;MeterToPcHostMsg&gt;&lt;Cmd&gt;cmd&lt;/Cmd&gt;content..&lt;/MeterToPcHostMsg&gt;.</summary>
        protected static string Reply(string cmd, params object[] content)
        {
            return new XElement("MeterToPcHostMsg", new XElement("Cmd", cmd), content).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>Inner text of a child element of the PC's message, "" when missing.</summary>
        protected static string Text(XmlElement msg, string name)
        {
            XmlNode node = msg.SelectSingleNode(name);
            return node == null ? "" : node.InnerText;
        }

        /// <summary>An amount with the meter's decimal separator.</summary>
        protected string Money(decimal amount)
        {
            return amount.ToString("0.00", CultureInfo.InvariantCulture).Replace(".", State.DecimalSeparator);
        }
    }
}
