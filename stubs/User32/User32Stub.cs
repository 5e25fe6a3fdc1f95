// Stand-in for Windows' User32.DLL SendMessage under Mono: the managed half of libUser32.DLL.so.
// It answers the edit-control messages that the program and its library send, from the real
// control's state; any other message gets 0.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace User32Stub
{
    public static class SendMessageStub
    {
        private const uint EM_GETLINECOUNT = 0xba;
        private const uint EM_LINEINDEX = 0xbb;
        private const uint EM_GETTHUMB = 0xbe;

        public static int SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam)
        {
            TextBoxBase box = Control.FromHandle(hWnd) as TextBoxBase;
            if (box == null || msg < EM_GETLINECOUNT || msg > EM_GETTHUMB)
            {
                return 0;
            }
            // Mono wraps text set before the handle existed at a wrong width: wrap it again.
            box.WordWrap = !box.WordWrap;
            box.WordWrap = !box.WordWrap;
            switch (msg)
            {
                case EM_GETLINECOUNT:
                    // Mono's GetLineFromCharIndex(TextLength) is one too high, so lines are counted.
                    int count = 1;
                    while (box.GetFirstCharIndexFromLine(count) != -1)
                    {
                        count++;
                    }
                    return count;
                case EM_LINEINDEX:
                    return box.GetFirstCharIndexFromLine(wParam);
                case EM_GETTHUMB:
                    // The callers scroll to the end first, so the thumb stands where the text is
                    // taller than the box: the height of Mono's laid-out text less the box's.
                    if (!(box is RichTextBox))
                    {
                        return 0;
                    }
                    object document = typeof(TextBoxBase).GetField("document", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    int height = (int)document.GetType().GetProperty("Height", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(document, null);
                    return Math.Max(0, height - box.ClientSize.Height);
                default:
                    return 0;
            }
        }
    }
}
