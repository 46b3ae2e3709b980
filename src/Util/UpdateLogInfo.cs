/*
 * Appends coloured lines to a RichTextBox from any thread by marshalling each update onto the
 * form's UI thread with Invoke. The LogInfo overloads only choose a colour: black by default,
 * green or red from a bool, or an explicit colour. Each then sends the text through one delegate
 * to UpdateRtbLog, which adds a trailing CRLF. Invoke blocks the caller until the UI thread has
 * run the update.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace RenroNo.Util
{
    public class UpdateLogInfo
    {
        private delegate void UpdateLogInfoDelegate(string str, Color color);
        private UpdateLogInfoDelegate updateLogInfo;
        private RichTextBox rtb_LogInfo;
        private Form mainForm;

        public UpdateLogInfo(Form main, RichTextBox rtb_LogInfo)
        {
            this.mainForm = main;
            this.rtb_LogInfo = rtb_LogInfo;
            updateLogInfo = new UpdateLogInfoDelegate(UpdateRtbLog);
        }

        private void UpdateRtbLog(string str, Color color)
        {
            // Set at the end before appending so the appended text takes this colour, whatever the
            // user has selected.
            rtb_LogInfo.Select(rtb_LogInfo.TextLength, 0);
            rtb_LogInfo.SelectionColor = color;
            rtb_LogInfo.AppendText(str + "\r\n");
            // Scrolls to the new text only when the box lacks focus, so a user reading or
            // selecting in it is not moved.
            if (!rtb_LogInfo.Focused)
            {
                rtb_LogInfo.ScrollToCaret();
            }
        }

        public void LogInfo(string str)
        {
            mainForm.Invoke(updateLogInfo, str, Color.Black);
        }
        public void LogInfo(string str, bool b)
        {
            mainForm.Invoke(updateLogInfo, str, b ? Color.Green : Color.Red);
        }

        public void LogInfo(string str, Color color)
        {
            mainForm.Invoke(updateLogInfo, str, color);
        }
        public void LogInfoNewLine(string str)
        {
            // Adds its own CRLF before UpdateRtbLog adds another, leaving a blank line after the
            // text.
            mainForm.Invoke(updateLogInfo, str + "\r\n", Color.Black);
        }

        //Debug info
        public void DebugInfo(string str, Color color)
        {
        }

        public void Clear()
        {
          // Clearing also runs on the UI thread through an inline Action, as the control requires.
          mainForm.Invoke(new Action(() => { 
              rtb_LogInfo.Clear(); 
          }));
           
        }
    }
}
