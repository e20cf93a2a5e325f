/*
 * Stand-in, not part of the program: the LZ6 unit and its bulk USB driver (BulkUSB), with the
 * functions USBConnectionBase calls. There is one simulated unit. It lives in a state file whose
 * path the environment variable LZ6_UNIT_STATE names, and it is plugged while that file exists;
 * an empty file is a new unit. Each call reads or writes the file, so a run or a test sets the
 * unit's inputs by writing it and sees the unit's state by reading it.
 *
 * State file layout (multi-byte values little-endian; a shorter file reads as zeros):
 *      0  65 x uint32  EEPROM: words 0..63, the checksum word at 64
 *    260  1 byte       mode: 1 = bootloader, anything else = configuration mode
 *    261  11 bytes     status bytes as _read_status_info hands them over
 *    272  24 bytes     identity for _get_FC17_info, in USBConnectionBase.NFO's layout
 *    296  1 byte       lines asked to reread their motor data: bit n for index n
 *    512  256 KiB      flash from 0x08000000
 *
 * _SendCommand (codes of USB.Commands): WhichMode answers the mode (1 bootloader,
 * 2 configuration) in *data and as the result; JumpToLoader switches between the two modes;
 * CM_EraseEE clears the EEPROM; EraseFlash takes the page address in *data and sets its 1 KiB to
 * 0xFF; WriteFlash writes the word in *data at address; ReadFlash answers the word at address in
 * *data. Any other command fails (result 1).
 */
#include <stdio.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <fcntl.h>

#define EEPROM_OFFSET 0
#define MODE_OFFSET 260
#define STATUS_OFFSET 261
#define IDENTITY_OFFSET 272
#define REREAD_OFFSET 296
#define FLASH_OFFSET 512
#define FLASH_START 0x08000000u
#define FLASH_KB 256u
#define FLASH_PAGE 1024u

enum { CM_EraseEE = 185, WriteFlash = 211, ReadFlash = 213, EraseFlash = 215, JumpToLoader = 218, WhichMode = 220 };

static int opened = 0;

static const char *state_path(void)
{
    return getenv("LZ6_UNIT_STATE");
}

static int plugged(void)
{
    const char *p = state_path();
    return p != NULL && access(p, F_OK) == 0;
}

/* Reads len bytes at offset; what lies past the end of the file reads as zeros. */
static int state_read(long offset, void *buf, size_t len)
{
    int fd = plugged() ? open(state_path(), O_RDONLY) : -1;
    if (fd < 0)
        return -1;
    memset(buf, 0, len);
    ssize_t n = pread(fd, buf, len, offset);
    close(fd);
    return n < 0 ? -1 : 0;
}

static int state_write(long offset, const void *buf, size_t len)
{
    int fd = plugged() ? open(state_path(), O_WRONLY) : -1;
    if (fd < 0)
        return -1;
    ssize_t n = pwrite(fd, buf, len, offset);
    close(fd);
    return n == (ssize_t)len ? 0 : -1;
}

static uint8_t mode(void)
{
    uint8_t m = 0;
    state_read(MODE_OFFSET, &m, 1);
    return m == 1 ? 1 : 2;
}

static int flash_offset(uint32_t address, uint32_t len, long *offset)
{
    if (address < FLASH_START || address + len > FLASH_START + FLASH_KB * 1024u)
        return -1;
    *offset = FLASH_OFFSET + (long)(address - FLASH_START);
    return 0;
}

int USBBULK_Status(void)
{
    return opened && plugged() ? 1 : 0;
}

void *USBBULK_OpenEx(uint32_t devnr)
{
    opened = devnr == 0 && plugged();
    return opened ? (void *)1 : NULL;
}

uint32_t USBBULK_CloseEx(uint32_t devnr)
{
    opened = 0;
    return 0;
}

void USBBULK_SetTimeoutEx(uint32_t id, int timeout)
{
}

uint32_t _SendCommand(uint32_t devnr, uint8_t com, uint32_t address, uint32_t *data)
{
    long offset;
    uint8_t m;
    if (!USBBULK_Status())
        return 1;
    switch (com) {
    case WhichMode:
        *data = mode();
        return *data;
    case JumpToLoader:
        m = mode() == 1 ? 2 : 1;
        return state_write(MODE_OFFSET, &m, 1) ? 1 : 0;
    case CM_EraseEE: {
        uint8_t zero[65 * 4] = { 0 };
        return state_write(EEPROM_OFFSET, zero, sizeof zero) ? 1 : 0;
    }
    case EraseFlash: {
        uint8_t erased[FLASH_PAGE];
        if (*data % FLASH_PAGE || flash_offset(*data, FLASH_PAGE, &offset))
            return 1;
        memset(erased, 0xFF, sizeof erased);
        return state_write(offset, erased, sizeof erased) ? 1 : 0;
    }
    case WriteFlash:
        if (flash_offset(address, 4, &offset))
            return 1;
        return state_write(offset, data, 4) ? 1 : 0;
    case ReadFlash:
        if (flash_offset(address, 4, &offset))
            return 1;
        return state_read(offset, data, 4) ? 1 : 0;
    default:
        return 1;
    }
}

uint32_t _ReadEeprom(uint32_t devnr, uint8_t cmd, uint32_t adr, uint32_t *value)
{
    *value = 0;
    if (!USBBULK_Status() || adr > 64)
        return 1;
    return state_read(EEPROM_OFFSET + adr * 4, value, 4) ? 1 : 0;
}

uint32_t _WriteEeprom(uint32_t devnr, uint32_t value, uint32_t adr, uint8_t cmd)
{
    if (!USBBULK_Status() || adr > 64)
        return 1;
    return state_write(EEPROM_OFFSET + adr * 4, &value, 4) ? 1 : 0;
}

uint32_t _ModbusThread(uint8_t canid, uint8_t cmd)
{
    return USBBULK_Status() ? 0 : 1;
}

uint32_t _get_FC17_info(uint8_t id, void *nfo, uint8_t canid)
{
    if (!USBBULK_Status())
        return 1;
    return state_read(IDENTITY_OFFSET, nfo, 24) ? 1 : 0;
}

/* Flash size in KB in bytes 3 and 4, high byte first. */
uint32_t _get_cminfo(uint8_t *dat, uint8_t canid)
{
    if (!USBBULK_Status())
        return 1;
    dat[3] = FLASH_KB >> 8;
    dat[4] = FLASH_KB & 0xFF;
    return 0;
}

uint32_t _reread_motinfo(uint8_t idx, uint8_t canid)
{
    uint8_t lines;
    if (!USBBULK_Status() || idx > 7 || state_read(REREAD_OFFSET, &lines, 1))
        return 1;
    lines |= 1u << idx;
    return state_write(REREAD_OFFSET, &lines, 1) ? 1 : 0;
}

uint32_t _read_status_info(uint8_t *dat, uint8_t canid)
{
    if (!USBBULK_Status())
        return 1;
    return state_read(STATUS_OFFSET, dat, 11) ? 1 : 0;
}
