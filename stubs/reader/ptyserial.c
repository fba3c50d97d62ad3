/* Stand-in shim for the USB reader device's serial line under Mono: Mono's SerialPort sets DTR/RTS
 * through set_signal in MonoPosixHelper, which a pty refuses ("Inappropriate ioctl for device").
 * This library answers set_signal itself and leaves the rest of MonoPosixHelper to its dependency.
 * Build: gcc -shared -fPIC -o libptyserial.so ptyserial.c -Wl,--no-as-needed /usr/lib/libMonoPosixHelper.so */
int set_signal(int fd, int signal, int value) { return 1; }
