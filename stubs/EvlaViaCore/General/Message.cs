// Stand-in for the maker's EvlaViaCore.General.Message: message boxes on plain WinForms.
using System;
using System.Windows.Forms;

namespace EvlaViaCore.General
{
    public static class Message
    {
        public enum MessageType
        {
            OK,
            Information,
            Warning,
            Exclamation,
            Error,
            Stop,
            Question,
            OKCancel,
            AskYesNo
        }

        /// <summary>
        /// When set (only by a test), answers every message box instead of showing it.
        /// </summary>
        public static Func<string, MessageType, DialogResult> Answer;

        /// <summary>
        /// Shows the message; the question kinds answer OK for yes and Cancel for no.
        /// </summary>
        public static DialogResult ShowMessage(string pMessage, MessageType pType, string pCaption)
        {
            if (Answer != null) return Answer(pMessage, pType);
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.Information;
            switch (pType)
            {
                case MessageType.Warning:
                case MessageType.Exclamation:
                    icon = MessageBoxIcon.Warning;
                    break;
                case MessageType.Error:
                case MessageType.Stop:
                    icon = MessageBoxIcon.Error;
                    break;
                case MessageType.Question:
                case MessageType.AskYesNo:
                    buttons = MessageBoxButtons.YesNo;
                    icon = MessageBoxIcon.Question;
                    break;
                case MessageType.OKCancel:
                    buttons = MessageBoxButtons.OKCancel;
                    icon = MessageBoxIcon.Question;
                    break;
            }
            DialogResult result = MessageBox.Show(pMessage, pCaption ?? "", buttons, icon);
            if (result == DialogResult.Yes) return DialogResult.OK;
            if (result == DialogResult.No) return DialogResult.Cancel;
            return result;
        }
    }
}
