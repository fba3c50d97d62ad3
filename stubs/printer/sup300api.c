/* Stand-in for the native SDK of the Suprint card printer (SUP300API.dll, built here as libSUP300API.so
 * for Mono): every function that src/RalreNo/D10ND_Encoder/Printer.cs imports answers SUP300_SUCCESS (0), but for
 * SUP300_Open while a handle is still open: like the printer, it is opened once at a time, and a second open answers
 * SUP300_DEVICE_NOT_FOUND (0x82, "already open") until SUP300_Close.
 * Card moves and SUP300_TextOut print one line each to standard output, and when the environment variable
 * PRINTER_LOG names a file, the same line is appended to it (tests read what was printed from there).
 *
 * Marshalling under Mono on Linux (x86-64): the calling convention of [DllImport] (Winapi / StdCall) is the
 * platform's only one; CharSet.Auto, LPTStr and plain string are UTF-8 char*; the StringBuilder of
 * SUP300_GetErrorString is a char buffer of its capacity (512); SUP300_LOGFONT (CharSet.Auto, ByValTStr 32)
 * is six int32 and char[32] (56 bytes), passed by value like SUP300_PANEL_DC in SUP300_CloseCanvas. */
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

typedef struct {
    int32_t nFontSize, nRotate, nWeight, nItalic, nUnderline, nStrikeOut;
    char szFaceName[32];
} SUP300_LOGFONT;

typedef struct {
    void *dmFrontPanelDC_YMC, *dmFrontPanelDC_Overlay, *dmFrontPanelDC_Black;
    void *dmBackPanelDC_YMC, *dmBackPanelDC_Overlay, *dmBackPanelDC_Black;
} SUP300_PANEL_DC;

static const char *positions[] = { "IC position", "RF position", "MS position", "print position", "flip-over station" };

static const char *pos(int32_t p) { return p >= 0 && p < 5 ? positions[p] : "unknown position"; }

/* one line to stdout and, when PRINTER_LOG is set, to that file */
static void say(const char *fmt, ...)
{
    va_list ap;
    const char *path = getenv("PRINTER_LOG");
    va_start(ap, fmt);
    printf("SUP300: ");
    vprintf(fmt, ap);
    printf("\n");
    fflush(stdout);
    va_end(ap);
    if (path && *path) {
        FILE *f = fopen(path, "a");
        if (f) {
            va_start(ap, fmt);
            fprintf(f, "SUP300: ");
            vfprintf(f, fmt, ap);
            fprintf(f, "\n");
            va_end(ap);
            fclose(f);
        }
    }
}

uint32_t SUP300_GetErrorString(int32_t iLanguage, uint32_t ErrorCode, char *RetMsg)
{
    snprintf(RetMsg, 256, ErrorCode == 0 ? "Success" : "SUP300 error 0x%08X", ErrorCode);
    return 0;
}

static int opened; /* a handle is open */

uint32_t SUP300_Open(void **hHandle, int32_t iControlType)
{
    if (opened) {
        say("Open: refused, the printer is already open");
        return 0x82;
    }
    opened = 1;
    *hHandle = (void *)1;
    return 0;
}

uint32_t SUP300_Close(void *hHandle)
{
    opened = 0;
    return 0;
}

static void fill_dc(SUP300_PANEL_DC *dc)
{
    dc->dmFrontPanelDC_YMC = (void *)0x101;
    dc->dmFrontPanelDC_Overlay = (void *)0x102;
    dc->dmFrontPanelDC_Black = (void *)0x103;
    dc->dmBackPanelDC_YMC = dc->dmBackPanelDC_Overlay = dc->dmBackPanelDC_Black = 0;
}

uint32_t SUP300_CreateCanvas(void *hHandle, int32_t nOrientation, SUP300_PANEL_DC *dc) { fill_dc(dc); return 0; }

uint32_t SUP300_CreateCanvas2(void *hHandle, int32_t nOrientation, int32_t nResolution, SUP300_PANEL_DC *dc) { fill_dc(dc); return 0; }

uint32_t SUP300_CloseCanvas(void *hHandle, SUP300_PANEL_DC dc) { return 0; }

uint32_t SUP300_SetRibbonType(void *hHandle, int32_t nRibbonType) { return 0; }

uint32_t SUP300_SetPrintingResolution(void *hHandle, int32_t nResolution) { return 0; }

uint32_t SUP300_HopperCardLoading(void *hHandle, int32_t nDestination)
{
    say("HopperCardLoading: card from the hopper to the %s", pos(nDestination));
    return 0;
}

uint32_t SUP300_MoveToDestination(void *hHandle, int32_t nDestination)
{
    say("MoveToDestination: card to the %s", pos(nDestination));
    return 0;
}

uint32_t SUP300_EjectToStacker(void *hHandle, int32_t nDestination, int32_t nLoadingOption)
{
    say("EjectToStacker: card ejected to the %s stacker", nDestination == 1 ? "rear" : "front");
    return 0;
}

uint32_t SUP300_CardEjectFromMultiHopper(void *hHandle, int32_t nEjectDestinationNumber)
{
    say("CardEjectFromMultiHopper: card ejected to %s", nEjectDestinationNumber == 0 ? "the rear stacker" : "an error bin");
    return 0;
}

uint32_t SUP300_ImageDownloadforPrinting(void *hHandle, int32_t nCardSide, int32_t nColorBuffer, int32_t *nStartPosition, int32_t *nEndPosition)
{
    *nStartPosition = 0;
    *nEndPosition = 1031;
    return 0;
}

uint32_t SUP300_SetImageArea(void *hHandle, int32_t nColorPanelType, int32_t nStartPosition, int32_t nEndPosition) { return 0; }

uint32_t SUP300_DoPrintBuffer(void *hHandle, int32_t nRibbonPanelType) { return 0; }

uint32_t SUP300_ImageOut(void *hHandle, void *hDC, int32_t nX, int32_t nY, int32_t nExtwidth, int32_t nExtheight,
                         const char *szImageFileName, float fRadians, int32_t nScaleMode, uint32_t dwRop, int32_t dwDithering)
{
    return 0;
}

uint32_t SUP300_QRencode(void *hHandle, void *hDC, int32_t nX, int32_t nY, int32_t nExtwidth, int32_t nExtheight,
                         const char *intext, uint32_t dwRop)
{
    return 0;
}

uint32_t SUP300_Barcode(void *hHandle, void *hDC, const char *codestr, int32_t iType, int32_t nX, int32_t nY,
                        int32_t nExtwidth, int32_t nExtheight, float im_Rotate, uint32_t dwRop)
{
    return 0;
}

uint32_t SUP300_TextOut(void *hHandle, void *hDC, int32_t x, int32_t y, const char *cStr, uint32_t TextColor,
                        SUP300_LOGFONT lf, uint32_t dwRop)
{
    say("TextOut x=%d y=%d font=%.32s size=%d weight=%d text=%s", x, y, lf.szFaceName, lf.nFontSize, lf.nWeight, cStr);
    return 0;
}
