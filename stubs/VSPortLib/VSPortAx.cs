/*
 * VSPortAx.cs - a stand-in for VSPortLib.VSPortAx, the virtual serial port library (an ActiveX control the
 * toolkit used on Windows) that cannot be had. It makes a virtual COM port that another program (Radar
 * Master, PACTware) opens, and lets the toolkit read what that program sends: a pseudo-terminal whose
 * other end is linked as the port name in the current folder (Mono opens a port name as a file name, as
 * `socat pty,link=COM9` does for the device stand-in). Only the members the toolkit uses.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace VSPortLib
{
    public class VSPortAx
    {
        private const int O_RDWR = 2, O_NOCTTY = 0x100, TCSANOW = 0, FIONREAD = 0x541B;
        private const short POLLHUP = 0x10;

        [StructLayout(LayoutKind.Sequential)]
        private struct pollfd { public int fd; public short events; public short revents; }

        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] private static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc")] private static extern int ioctl(int fd, ulong request, out int value);
        [DllImport("libc")] private static extern int poll(pollfd[] fds, ulong nfds, int timeout);
        [DllImport("libc")] private static extern IntPtr read(int fd, byte[] buf, UIntPtr count);
        [DllImport("libc")] private static extern int open(string path, int flags);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc")] private static extern int symlink(string target, string link);

        private int master = -1;
        private string link;

        // creates the port: portName (e.g. "COM20") in the current folder
        public VSPortAx(string portName)
        {
            master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new IOException("Cannot create the virtual port " + portName);
            byte[] termios = new byte[256];
            tcgetattr(master, termios);
            cfmakeraw(termios);                 // bytes pass unchanged both ways
            tcsetattr(master, TCSANOW, termios);
            string slave = Marshal.PtrToStringAnsi(ptsname(master));
            close(open(slave, O_RDWR | O_NOCTTY));  // once opened and closed, the end reports a hang-up until another program opens it
            link = Path.GetFullPath(portName);
            File.Delete(link);
            if (symlink(slave, link) != 0)
                throw new IOException("Cannot create the virtual port " + portName);
        }

        public bool IsCreated { get { return master >= 0; } }

        // whether another program has the port open (while none has, the pseudo-terminal reports a hang-up)
        public bool IsOpened
        {
            get
            {
                pollfd[] fds = { new pollfd { fd = master } };
                return master >= 0 && poll(fds, 1, 0) >= 0 && (fds[0].revents & POLLHUP) == 0;
            }
        }

        // the number of bytes the other program has sent and that are not read yet
        public int InCount
        {
            get
            {
                int count;
                return (master >= 0 && ioctl(master, FIONREAD, out count) == 0) ? count : 0;
            }
        }

        // reads up to count bytes; the result is a byte[] of the bytes read
        public object ReadArray(int count)
        {
            byte[] buffer = new byte[count];
            long n = (long)read(master, buffer, (UIntPtr)(uint)count);
            if (n < 0) n = 0;
            Array.Resize(ref buffer, (int)n);
            return buffer;
        }

        // removes the port
        public void Delete()
        {
            if (master >= 0)
            {
                close(master);
                master = -1;
                File.Delete(link);
            }
        }

        // the pseudo-terminal has no bus of virtual ports to reset: Delete has removed it
        public void ResetBus()
        {
        }
    }
}
