// Stand-in for the maker's message box (Talrelor.DALLENOR.DallenorMessageBox): asks through the
// WinForms MessageBox with the icon of its message type; the help topic is made current meanwhile.
// Tests answer it through Answer instead.
using System;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    public class DallenorMessageBox
    {
        public enum MessageType
        {
            Question,
            Information,
            Modal,
            WARNING,
            ERROR
        }

        /// <summary>Set by tests only: answers (text, caption) instead of asking the user.</summary>
        public static Func<string, string, DialogResult> Answer;

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageType type, string helpFile, string helpTopic)
        {
            if (Answer != null)
                return Answer(text, caption);
            string oldFile = null, oldTopic = null;
            F1HelpFilter.GetHelpID(ref oldFile, ref oldTopic);
            F1HelpFilter.SetHelpID(null, helpFile, helpTopic);
            try
            {
                return MessageBox.Show(text, caption, buttons, Icon(type));
            }
            finally
            {
                F1HelpFilter.SetPreviousHelpID(oldFile, oldTopic);
            }
        }

        /// <summary>Shows message number <paramref name="number"/> of the caller.</summary>
        public static DialogResult Show(int number, string text, string caption, MessageBoxButtons buttons, MessageType type)
        {
            if (Answer != null)
                return Answer(text, caption);
            return MessageBox.Show(text, caption, buttons, Icon(type));
        }

        static MessageBoxIcon Icon(MessageType type)
        {
            switch (type)
            {
                case MessageType.Question: return MessageBoxIcon.Question;
                case MessageType.WARNING: return MessageBoxIcon.Warning;
                case MessageType.ERROR: return MessageBoxIcon.Error;
                default: return MessageBoxIcon.Information;
            }
        }
    }
}
