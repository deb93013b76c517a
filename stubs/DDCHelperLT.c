/*
 * Stand-in for the native DDC helper library (DDCHelperLT.dll) and the monitors it talks to over
 * DDC/CI. The real library is Windows-only and the monitors are devices, so this one plays both:
 * InitDDCHelper reads the monitors from the text file named by DDCHELPER_MONITORS (see
 * monitors.txt beside this file). It exports only the functions that Form1 calls. Each returns 0
 * on success and nonzero on failure, except GetMonitorCapabilitesStrLen (the length) and
 * GetMonitorTechnologyType (the type).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAX_MONITORS 16
#define EDID_SIZE 128
#define EDID_MONITORNAME 6
#define NO_TECHNOLOGY 0xFFFFFFFFu

typedef struct
{
    unsigned char edid[EDID_SIZE];
    unsigned int edidLen;
    unsigned int technology;
    unsigned int minBrightness, curBrightness, maxBrightness;
    char *capabilities;
} Monitor;

static Monitor Monitors[MAX_MONITORS];
static unsigned int MonitorCount;
static unsigned int EnumPos;

/* A handle is the monitor's index plus one, so that 0 names no monitor. */
static Monitor *FindMonitor(unsigned int Device)
{
    if (Device == 0 || Device > MonitorCount)
        return NULL;
    return &Monitors[Device - 1];
}

static void ClearMonitors(void)
{
    for (unsigned int i = 0; i < MonitorCount; i++)
        free(Monitors[i].capabilities);
    memset(Monitors, 0, sizeof(Monitors));
    MonitorCount = 0;
    EnumPos = 0;
}

/* Reads hex byte pairs (spaces allowed) from text and appends them to the monitor's EDID. */
static void AppendEDID(Monitor *m, const char *text)
{
    unsigned int byte;
    int used;
    while (m->edidLen < EDID_SIZE && sscanf(text, " %2x%n", &byte, &used) == 1)
    {
        m->edid[m->edidLen++] = (unsigned char)byte;
        text += used;
    }
}

/*
 * The file holds one block a monitor, each started by a line "monitor", then the lines
 * "edid <hex bytes>" (repeated until 128 bytes are read), "technology <type>",
 * "brightness <min> <current> <max>" and "capabilities <string>". Lines starting with # are
 * comments.
 */
unsigned int InitDDCHelper(void)
{
    const char *path = getenv("DDCHELPER_MONITORS");
    char line[1024];
    Monitor *m = NULL;
    FILE *f;

    ClearMonitors();
    if (path == NULL || (f = fopen(path, "r")) == NULL)
        return 0;
    while (fgets(line, sizeof(line), f) != NULL)
    {
        line[strcspn(line, "\r\n")] = '\0';
        if (strcmp(line, "monitor") == 0)
            m = MonitorCount < MAX_MONITORS ? &Monitors[MonitorCount++] : NULL;
        else if (m == NULL || line[0] == '#')
            continue;
        else if (strncmp(line, "edid ", 5) == 0)
            AppendEDID(m, line + 5);
        else if (strncmp(line, "technology ", 11) == 0)
            m->technology = (unsigned int)strtoul(line + 11, NULL, 10);
        else if (strncmp(line, "brightness ", 11) == 0)
            sscanf(line + 11, "%u %u %u", &m->minBrightness, &m->curBrightness, &m->maxBrightness);
        else if (strncmp(line, "capabilities ", 13) == 0)
        {
            free(m->capabilities);
            m->capabilities = strdup(line + 13);
        }
    }
    fclose(f);
    return 0;
}

unsigned int EnumGetFirst(unsigned int *Display)
{
    EnumPos = 0;
    if (MonitorCount == 0)
        return 1;
    *Display = ++EnumPos;
    return 0;
}

unsigned int EnumGetNext(unsigned int *Display)
{
    if (EnumPos == 0 || EnumPos >= MonitorCount)
        return 1;
    *Display = ++EnumPos;
    return 0;
}

unsigned int ReadEDID(unsigned int Device, void *EDID)
{
    Monitor *m = FindMonitor(Device);
    if (m == NULL)
        return 1;
    memcpy(EDID, m->edid, EDID_SIZE);
    return 0;
}

/*
 * Reads an option from the 128 EDID bytes it is handed. Only the monitor name is known: the text of
 * the display descriptor with tag 0xFC, at most 13 characters ending at 0x0A, trailing spaces
 * dropped.
 */
unsigned int GetEDIDOption(const unsigned char *EDID, unsigned int OptionIndex, char *buffer, unsigned int MaxLen)
{
    static const unsigned char header[8] = {0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x00};

    if (MaxLen == 0)
        return 1;
    buffer[0] = '\0';
    if (OptionIndex != EDID_MONITORNAME)
        return 1;
    if (memcmp(EDID, header, sizeof(header)) != 0)
        return 1;
    for (int offset = 54; offset <= 108; offset += 18)
    {
        const unsigned char *d = EDID + offset;
        unsigned int len = 0;
        /* A display descriptor starts with three zero bytes, then its tag. */
        if (d[0] != 0 || d[1] != 0 || d[2] != 0 || d[3] != 0xFC)
            continue;
        while (len < 13 && d[5 + len] != 0x0A)
            len++;
        while (len > 0 && d[5 + len - 1] == ' ')
            len--;
        if (len > MaxLen - 1)
            len = MaxLen - 1;
        memcpy(buffer, d + 5, len);
        buffer[len] = '\0';
        return 0;
    }
    return 1;
}

unsigned int GetMonitorCapabilitesStrLen(unsigned int Device)
{
    Monitor *m = FindMonitor(Device);
    if (m == NULL || m->capabilities == NULL)
        return 0;
    return (unsigned int)strlen(m->capabilities);
}

unsigned int GetMonitorCapabilitesStr(unsigned int Device, char *buffer, unsigned int MaxLen)
{
    Monitor *m = FindMonitor(Device);
    const char *caps;
    if (m == NULL)
        return 1;
    caps = m->capabilities != NULL ? m->capabilities : "";
    if (strlen(caps) + 1 > MaxLen)
        return 1;
    strcpy(buffer, caps);
    return 0;
}

unsigned int GetMonitorTechnologyType(unsigned int Device)
{
    Monitor *m = FindMonitor(Device);
    /* A monitor that reports no type (0 in the file) answers with a code outside 1..9. */
    if (m == NULL || m->technology < 1 || m->technology > 9)
        return NO_TECHNOLOGY;
    return m->technology;
}

unsigned int GetMonitorBrightness(unsigned int Device, unsigned int *MinBrightness, unsigned int *CurBrightness, unsigned int *MaxBrightness)
{
    Monitor *m = FindMonitor(Device);
    if (m == NULL)
        return 1;
    *MinBrightness = m->minBrightness;
    *CurBrightness = m->curBrightness;
    *MaxBrightness = m->maxBrightness;
    return 0;
}

unsigned int SetMonitorBrightness(unsigned int Device, unsigned int NewBrightness)
{
    Monitor *m = FindMonitor(Device);
    if (m == NULL || NewBrightness < m->minBrightness || NewBrightness > m->maxBrightness)
        return 1;
    m->curBrightness = NewBrightness;
    return 0;
}
