/*
 * Stand-in for the device's native DLLs, built as one shared library that the start script
 * and the tests link as libCoredll.so and libI2c_Control.so, and also preload:
 *  - I2c_Control.dll: I2c_init answers 0 (ready); I2c_ReadData answers the battery percentage
 *    (code 0x0d) from CS02_BATTERY_PERCENT, default 80, and the AC adapter (code 0x11) from
 *    CS02_AC_ADAPTER: 1 answers 0xffff (connected), anything else 0 (default: not connected).
 *  - Coredll.dll: KernelIoControl with the reboot code ends the process, as the device's
 *    restart ends the program. DeleteObject frees a bitmap handle from Bitmap.GetHbitmap, which
 *    under mono is a libgdiplus image, so it hands it to libgdiplus's GdipDisposeImage.
 *  - the pty ioctl shim: mono's SerialPort fails to open a pseudo-terminal because the
 *    modem-control ioctls are refused there; on a pty they are answered with success.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stdlib.h>
#include <string.h>
#include <sys/ioctl.h>
#include <unistd.h>

#define IOCTL_HAL_REBOOT 0x0101003C

int I2c_init(int flg)
{
    (void)flg;
    return 0;
}

int I2c_ReadData(unsigned int addr, unsigned int length, unsigned char code)
{
    const char *value;
    (void)addr;
    (void)length;
    if (code == 0x0d) {
        value = getenv("CS02_BATTERY_PERCENT");
        return value ? atoi(value) : 80;
    }
    if (code == 0x11) {
        value = getenv("CS02_AC_ADAPTER");
        return (value && strcmp(value, "1") == 0) ? 0xffff : 0;
    }
    return -1;
}

int KernelIoControl(int code, void *in_buf, int in_size, void *out_buf, int out_size, int *returned)
{
    (void)in_buf;
    (void)in_size;
    (void)out_buf;
    (void)out_size;
    (void)returned;
    if (code == IOCTL_HAL_REBOOT) {
        _exit(0);
    }
    return 0;
}

int DeleteObject(void *handle)
{
    static int (*dispose_image)(void *);
    if (!dispose_image) {
        dispose_image = (int (*)(void *))dlsym(dlopen("libgdiplus.so.0", RTLD_LAZY), "GdipDisposeImage");
    }
    return dispose_image(handle) == 0;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl) {
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    }
    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && isatty(fd) &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET) {
            *(int *)arg = 0;
        }
        errno = 0;
        return 0;
    }
    return ret;
}
