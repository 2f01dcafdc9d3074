/*
 * Stand-in for the vendor's device library (DeviceDLL.dll) and the Game Controller behind it,
 * for running and testing the updater without hardware.
 *
 * The controller's state lives in files in $DEVICEDLL_HOME (else the current directory) and is
 * read on each call:
 *   mode          app (default) | bootloader | none: how the controller is plugged
 *   firmware.hex  the Intel HEX firmware the library serves
 *   flash.bin     the controller's 64 KiB flash (missing = all erased, 0xFF)
 *
 * Build: gcc -shared -fPIC -o DeviceDLL.dll stubs/DeviceDLL.c
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define DEV_VID     "1532"
#define DEV_PIDS    "0F01,0F02"
#define DEV_PID     "0F02"
#define BL_VID      "1532"
#define BL_PID      "0F10"

#define FLASH_SIZE  0x10000
#define PAGE_SIZE   512

#define CMD_ENTER_BOOTLOADER    0x01
#define CMD_ERASE_PAGE          0x10
#define CMD_WRITE               0x11
#define CMD_CHECKSUM            0x12
#define CMD_RESET               0x13

enum { MODE_APP, MODE_BOOTLOADER, MODE_NONE };

// IDs handed over by the program
static int info_set;
static char kept_vid[16], kept_pids[64], kept_blvid[16], kept_blpid[16];
static char kept_pid[16];

static char fw_line[600];
static unsigned char flash[FLASH_SIZE];

// Path of a state file
static const char *state_path(const char *name)
{
    static char path[4096];
    const char *home = getenv("DEVICEDLL_HOME");

    if (home == NULL || home[0] == '\0')
        home = ".";
    snprintf(path, sizeof path, "%s/%s", home, name);
    return path;
}

static int read_mode(void)
{
    char text[32] = "";
    size_t n = 0;
    FILE *f = fopen(state_path("mode"), "r");

    if (f != NULL)
    {
        n = fread(text, 1, sizeof text - 1, f);
        fclose(f);
    }
    // trailing whitespace is tolerated
    while (n > 0 && (text[n - 1] == '\n' || text[n - 1] == '\r'
        || text[n - 1] == ' ' || text[n - 1] == '\t'))
        n--;
    text[n] = '\0';

    if (strcmp(text, "bootloader") == 0)
        return MODE_BOOTLOADER;
    if (strcmp(text, "none") == 0)
        return MODE_NONE;
    return MODE_APP;
}

static int write_mode(const char *mode)
{
    FILE *f = fopen(state_path("mode"), "w");

    if (f == NULL)
        return 0;
    fprintf(f, "%s\n", mode);
    fclose(f);
    return 1;
}

static void load_flash(void)
{
    FILE *f = fopen(state_path("flash.bin"), "rb");
    size_t n = 0;

    if (f != NULL)
    {
        n = fread(flash, 1, FLASH_SIZE, f);
        fclose(f);
    }
    memset(flash + n, 0xFF, FLASH_SIZE - n);
}

static int save_flash(void)
{
    FILE *f = fopen(state_path("flash.bin"), "wb");
    size_t n;

    if (f == NULL)
        return 0;
    n = fwrite(flash, 1, FLASH_SIZE, f);
    fclose(f);
    return n == FLASH_SIZE;
}

// Counts the lines of firmware.hex; copies line 'want' (without its ending) into 'out'
static unsigned int scan_firmware(unsigned int want, char *out, size_t size)
{
    FILE *f = fopen(state_path("firmware.hex"), "rb");
    unsigned int line = 0;
    size_t n = 0;
    int c, open = 0;

    if (out != NULL)
        out[0] = '\0';
    if (f == NULL)
        return 0;
    while ((c = getc(f)) != EOF)
    {
        if (c == '\n')
        {
            line++;
            open = 0;
            continue;
        }
        open = 1;
        if (c == '\r')
            continue;
        if (out != NULL && line == want && n + 1 < size)
            out[n++] = (char)c;
    }
    fclose(f);
    if (out != NULL)
        out[n] = '\0';
    return line + open;
}

static void keep(char *dst, size_t size, const char *src)
{
    snprintf(dst, size, "%s", src != NULL ? src : "");
}

static int pid_in_list(const char *list, const char *pid)
{
    char copy[64];
    char *entry;

    keep(copy, sizeof copy, list);
    for (entry = strtok(copy, ","); entry != NULL; entry = strtok(NULL, ","))
    {
        if (strcasecmp(entry, pid) == 0)
            return 1;
    }
    return 0;
}

// Transfers reach the controller only under IDs the program handed over
static int ids_kept(int mode)
{
    if (!info_set)
        return 0;
    if (mode == MODE_APP)
        return strcasecmp(kept_vid, DEV_VID) == 0 && pid_in_list(kept_pids, DEV_PID);
    if (mode == MODE_BOOTLOADER)
        return strcasecmp(kept_blvid, BL_VID) == 0 && strcasecmp(kept_blpid, BL_PID) == 0;
    return 0;
}

static int transfer(int in, unsigned char cmd, unsigned int index,
    unsigned short length, unsigned char *buf)
{
    int mode = read_mode();
    unsigned int sum = 0, i;

    if (!ids_kept(mode))
        return 0;

    if (mode == MODE_APP)
    {
        if (in || cmd != CMD_ENTER_BOOTLOADER)
            return 0;
        return write_mode("bootloader");
    }

    // bootloader mode
    switch (cmd)
    {
    case CMD_ERASE_PAGE:
        if (in || index >= FLASH_SIZE || index % PAGE_SIZE != 0)
            return 0;
        load_flash();
        memset(flash + index, 0xFF, PAGE_SIZE);
        return save_flash();

    case CMD_WRITE:
        if (in || buf == NULL || index > FLASH_SIZE || length > FLASH_SIZE - index)
            return 0;
        load_flash();
        // programming only clears bits
        for (i = 0; i < length; i++)
            flash[index + i] &= buf[i];
        return save_flash();

    case CMD_CHECKSUM:
        if (!in || buf == NULL || length != 4 || index > FLASH_SIZE)
            return 0;
        load_flash();
        for (i = 0; i < index; i++)
            sum += flash[i];
        buf[0] = (unsigned char)sum;
        buf[1] = (unsigned char)(sum >> 8);
        buf[2] = (unsigned char)(sum >> 16);
        buf[3] = (unsigned char)(sum >> 24);
        return 1;

    case CMD_RESET:
        if (in)
            return 0;
        return write_mode("app");
    }
    return 0;
}

const char *GetVID(void) { return DEV_VID; }
const char *GetPID(void) { return DEV_PIDS; }
const char *GetBLVID(void) { return BL_VID; }
const char *GetBLPID(void) { return BL_PID; }
const char *GetProductName(void) { return "0F02:Game Controller0F01:Game Controller Lite"; }
const char *GetDeviceName(void) { return "Game Controller"; }
const char *GetDevPIDBL(void) { return BL_PID; }
int GetDeviceType(void) { return 0; }

unsigned int GetFWNumLines(unsigned int devindex)
{
    if (devindex != 0)
        return 0;
    return scan_firmware(0, NULL, 0);
}

const char *GetFWLine(unsigned int line, unsigned int devindex)
{
    fw_line[0] = '\0';
    if (devindex == 0)
        scan_firmware(line, fw_line, sizeof fw_line);
    return fw_line;
}

int DevExist(const char *vid, const char *pid)
{
    int mode = read_mode();

    if (mode == MODE_APP)
        return strcasecmp(vid, DEV_VID) == 0 && strcasecmp(pid, DEV_PID) == 0;
    if (mode == MODE_BOOTLOADER)
        return strcasecmp(vid, BL_VID) == 0 && strcasecmp(pid, BL_PID) == 0;
    return 0;
}

void SetDeviceAndFirmwareInfo(const char *strVID, const char *strPID, const char *strBLVID,
    const char *strBLPID, const char *strVer, const char *strDeviceName,
    const char *strFirmwareFile, float fFirmwareVersion, float fProtocolVersion)
{
    keep(kept_vid, sizeof kept_vid, strVID);
    keep(kept_pids, sizeof kept_pids, strPID);
    keep(kept_blvid, sizeof kept_blvid, strBLVID);
    keep(kept_blpid, sizeof kept_blpid, strBLPID);
    info_set = 1;
}

void SetDevicePID(const char *pid)
{
    keep(kept_pid, sizeof kept_pid, pid);
}

int ControlIn(unsigned char cmd, unsigned short value, unsigned int index,
    unsigned short length, unsigned char *buf)
{
    return transfer(1, cmd, index, length, buf);
}

int ControlOut(unsigned char cmd, unsigned short value, unsigned int index,
    unsigned short length, unsigned char *buf)
{
    return transfer(0, cmd, index, length, buf);
}

int CloseDev(void)
{
    return 1;
}
