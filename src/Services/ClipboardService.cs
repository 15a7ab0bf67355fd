/*
 * Copies plain text or URL strings to the Windows clipboard for the shared pasteboard interface.
 * Blank content is ignored and other pasteboard types raise LocalAccessDeniedException. The
 * clipboard write runs on its own thread, so a failure there is only logged and never reaches the
 * caller.
 */
using System;
using System.Windows;
using ch.cyberduck.core.exception;
using ch.iterate.mountainduck.service;
using org.apache.log4j;

namespace ch.iterate.mountainduck.windows.Services
{
    public class ClipboardService : PasteboardService
    {
        private const uint CLIPBRD_E_CANT_OPEN = 0x800401D0;

        public static Logger Logger { get; } = Logger.getLogger(typeof(ClipboardService).AssemblyQualifiedName);

        public void add(PasteboardService.Type type, string content)
        {
            if (string.IsNullOrWhiteSpace(content))
            {
                return;
            }
            if (type == PasteboardService.Type.@string || type == PasteboardService.Type.url)
            {
                var t = new System.Threading.Thread(() =>
                {
                    try
                    {
                        Clipboard.SetText(content);
                    }
                    catch (Exception ex)
                    {
                        Logger.error(String.Format("Failed to set clipboard to value {0}", content), ex);
                    }
                });
                // The clipboard needs a single-threaded apartment, and the calling thread may not
                // be one, so a fresh STA thread does the write and Join keeps add synchronous.
                t.SetApartmentState(System.Threading.ApartmentState.STA);
                t.Start();
                t.Join();
                return;
            }
            throw new LocalAccessDeniedException(string.Format("Unsupported pasteboard type {0}", type));
        }
    }
}
