/*
 * Writes text to one file in append mode. Open must succeed before anything is logged; writes made
 * while closed are dropped without error. Each write is flushed at once. Close releases the file,
 * so the same Logger can be opened again later.
 */
using System;
using System.IO;

namespace SyreMex
{
    // Appends a form's console traffic to <directory>\<fileName>
    public class Logger
    {
        private string path;
        private StreamWriter writer;

        public Logger(string fileName, string directory)
        {
            path = Path.Combine(directory, fileName);
        }

        public bool isOpen
        {
            get { return writer != null; }
        }

        public void Open()
        {
            try
            {
                // true appends to an existing file instead of overwriting it. AutoFlush pushes
                // every Write to disk at once, so a crash loses nothing already written.
                writer = new StreamWriter(path, true);
                writer.AutoFlush = true;
            }
            catch (Exception)
            {
                // Any failure to open leaves the logger closed, so isOpen is false and AppendToLog
                // does nothing.
                writer = null;
            }
        }

        public void AppendToLog(string text, bool timestamp = true)
        {
            if (writer == null)
                return;
            if (timestamp)
                writer.Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "  ");
            // No line break is added; the caller's text must carry its own.
            writer.Write(text);
        }

        public void Close()
        {
            if (writer != null)
                writer.Close();
            writer = null;
        }
    }
}
