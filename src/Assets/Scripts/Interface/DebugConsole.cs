/*
 * From Awake on, every log message is appended to one growing buffer, along with its stack trace
 * while StackTrace is set. Each Update copies the buffer into Output when Show is set and blanks
 * Output otherwise.
 */
using System.Text;
using Assets.Scripts.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Interface
{
    public class DebugConsole : Script
    {
        public bool Show;
        public bool StackTrace;
        public Text Output;
        private readonly StringBuilder _logs = new StringBuilder();

        public void Awake()
        {
            Application.logMessageReceived += (condition, stackTrace, type) =>
            {
                _logs.AppendLine(condition);
                if (StackTrace)
                    _logs.AppendLine(stackTrace);
            };
        }

        public void Update()
        {
            Output.text = Show ? GetLogs() : "";
        }

        public string GetLogs()
        {
            return _logs.ToString();
        }
    }
}
