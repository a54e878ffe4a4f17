// Stand-in for the maker's F1 help filter (Talrelor.DALLENOR.F1HelpFilter): keeps the help file
// and topic of the active window and shows that topic on request.
using System;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    public static class F1HelpFilter
    {
        const string DefaultFile = "acqflr.chm::";
        const string DefaultTopic = "";
        static string helpFile = DefaultFile;
        static string helpTopic = DefaultTopic;
        static Control helpControl;

        /// <summary>The help file and topic in force now.</summary>
        public static void GetHelpID(ref string file, ref string topic)
        {
            file = helpFile;
            topic = helpTopic;
        }

        /// <summary>Makes <paramref name="topic"/> of <paramref name="file"/> current for <paramref name="control"/>;
        /// an empty file keeps the current one.</summary>
        public static void SetHelpID(Control control, string file, string topic)
        {
            helpControl = control;
            if (!string.IsNullOrEmpty(file))
                helpFile = file;
            helpTopic = topic ?? DefaultTopic;
        }

        /// <summary>Restores a file and topic saved with GetHelpID.</summary>
        public static void SetPreviousHelpID(string file, string topic)
        {
            helpFile = string.IsNullOrEmpty(file) ? DefaultFile : file;
            helpTopic = topic ?? DefaultTopic;
        }

        public static void SetDefaultHelpID()
        {
            SetPreviousHelpID(DefaultFile, DefaultTopic);
        }

        /// <summary>Opens the current topic in the help viewer.</summary>
        public static void ShowContextHelp()
        {
            string file = helpFile.EndsWith("::") ? helpFile.Substring(0, helpFile.Length - 2) : helpFile;
            try
            {
                Help.ShowHelp(helpControl, file, HelpNavigator.Topic, helpTopic);
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e, "F1HelpFilter");
            }
        }
    }
}

namespace Talrelor.DALLENOR.Controls
{
    /// <summary>The same help filter, as the dialogs also name it under Talrelor.DALLENOR.Controls.</summary>
    public static class F1HelpFilter
    {
        public static void GetHelpID(ref string file, ref string topic)
        {
            Talrelor.DALLENOR.F1HelpFilter.GetHelpID(ref file, ref topic);
        }

        public static void SetHelpID(Control control, string file, string topic)
        {
            Talrelor.DALLENOR.F1HelpFilter.SetHelpID(control, file, topic);
        }

        public static void SetPreviousHelpID(string file, string topic)
        {
            Talrelor.DALLENOR.F1HelpFilter.SetPreviousHelpID(file, topic);
        }
    }
}
